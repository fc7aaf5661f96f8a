using UnityEngine;
using DG.Tweening;

/// <summary>
/// A small object dropped into the hole is swapped for its big counterpart, which appears in the
/// other world.
/// </summary>
public class ThrowDownObject : MonoBehaviour
{
    [SerializeField] private GameObject bigObject;
    [SerializeField] private GameObject rabbitHole;
    [SerializeField] private GameObject rabbitHolePoint;
    private bool activated;
    private void OnTriggerStay(Collider col)
    {
        //if object is down

        if (col.gameObject == rabbitHole && gameObject.GetComponent<ScaleObject>().GetSize() == 0 && !gameObject.GetComponent<ScaleObject>().isPickedUp() && !activated)
        {
            //doKill
            gameObject.transform.DOKill();
            //Make visibly big
            gameObject.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f);
            //Snap To Center of the hole
            gameObject.transform.position = rabbitHolePoint.transform.position;
            //Can not scale
            gameObject.GetComponent<ScaleObject>().cantScaleSet();
            //Can not pick up or select
            gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            gameObject.GetComponent<ScaleObject>().CantSelectSet();
            //to p2 layer
            gameObject.layer = 11;
            // Includes inactive children (the true argument), so the whole hierarchy moves to
            // layer 11.
            foreach (Transform child in gameObject.GetComponentsInChildren<Transform>(true))
            {
                child.gameObject.layer = 11;
            }
            //setactive big object
            bigObject.SetActive(true);
            //Destroy this object after 5 secs
            Destroy(this.gameObject, 5f);
            // The object is kept for 5 seconds so the scale-up can play before it is destroyed.
            activated = true;
        }
    }
}
