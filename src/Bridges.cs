/*
 * Locks a scalable bridge into place once it is dropped into this trigger at the right size. While
 * any direct child collider of the bridge stays inside the trigger and the bridge is not being
 * held, the bridge is snapped to this object's position. Only when its ScaleObject size equals
 * neededSize is it locked: scaling, selecting and picking up are disabled, the rigidbody is
 * frozen, the icon is hidden, a sound plays and the bridge moves to layer 21. The activated flag
 * makes the lock happen once and is exposed through GetActivated.
 */
using UnityEngine;

public class Bridges : MonoBehaviour
{
    [SerializeField] private GameObject bridge;
    [SerializeField] private int neededSize;
    [SerializeField] private GameObject icon;
    [SerializeField] AudioClip correctSound;

    [SerializeField] private float rotValueX;
    [SerializeField] private float rotValueY;
    [SerializeField] private float rotValueZ;
    [SerializeField] private bool fixRot;

    private AudioSource source;

    private bool activated;
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }
    private void OnTriggerStay(Collider col)
    {
        // Only colliders on direct children of the bridge count; a collider on the bridge root
        // itself has no matching parent and is ignored.
        if(col.gameObject.transform.parent != null
            && col.gameObject.transform.parent.gameObject == bridge
            && bridge.GetComponent<ScaleObject>().isPickedUp() == false && activated == false)
        {
            // Snapping happens on every physics step the conditions hold, so a bridge of the wrong
            // size is still pulled to this spot but stays scalable and can be picked up again.
            bridge.transform.position = gameObject.transform.position;
            if (bridge.GetComponent<ScaleObject>().GetSize() == neededSize)
            {
                bridge.GetComponent<ScaleObject>().cantScaleSet();
                bridge.GetComponent<ScaleObject>().CantSelectSet();
                bridge.GetComponent<ScaleObject>().CanNotPickUpSet();
                bridge.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                bridge.GetComponent<Rigidbody>().isKinematic = true;
                icon.SetActive(false);
                source.PlayOneShot(correctSound, 0.7f);
                bridge.layer = 21;
                // The true argument includes inactive children, and the result also contains the
                // bridge's own transform.
                foreach (Transform child in bridge.GetComponentsInChildren<Transform>(true))
                {
                    child.gameObject.layer = 21;
                }
                activated = true;
            }
        }
    }
    public bool GetActivated()
    {
        return activated;
    }
}
