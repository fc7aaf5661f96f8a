/*
 * Acts as a socket for the module. A collider whose parent is the module must stay in this trigger
 * while the module is size 2 and not held. The module is then snapped here and locked against
 * scaling, selecting and physics. The socket shrinks away and the satellite's Radar counts one
 * completion.
 */
using UnityEngine;
using DG.Tweening;
public class ModulePoints : MonoBehaviour
{
    [SerializeField]
    private GameObject module;
    [SerializeField]
    private GameObject sattelite;
    [SerializeField]
    private AudioClip correctSound;
    private bool activated;

    void OnTriggerStay(Collider col)
    {
        // The null check on parent guards root colliders. `activated` limits each socket to one
        // count.
        if ((col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == module) && module.GetComponent<ScaleObject>().isPickedUp() == false && module.GetComponent<ScaleObject>().GetSize() == 2 && activated == false)
        {
            module.GetComponent<AudioSource>().PlayOneShot(correctSound, 0.7f);
            module.transform.position = this.gameObject.transform.position;
            module.GetComponent<ScaleObject>().cantScaleSet();
            module.GetComponent<ScaleObject>().CantSelectSet();
            module.GetComponent<ScaleObject>().SetObjectStatic(true);
            module.GetComponent<Rigidbody>().isKinematic = true;
            this.gameObject.transform.DOScale(new Vector3(0.0001f,0.0001f,0.0001f), 0.3f);
            sattelite.GetComponent<Radar>().AddComplete();
            activated = true;
        }
    }
}
