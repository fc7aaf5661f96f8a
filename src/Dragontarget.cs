/*
 * Locks a Dragonstatue onto this target when the statue's child collider stays in the trigger
 * while the statue is size 1 and not held. It then turns off its own collider and the statue's
 * scaling, pickup and selection. It tells the DragonMountain to count the placement and pins the
 * statue to this target's position on every physics step.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Dragontarget : MonoBehaviour
{
    [SerializeField] 
    DragonMountain mountain;
    
    GameObject statue;

    private bool active;
    
    void FixedUpdate()
    {
        if (active)
        {
            statue.transform.position = gameObject.transform.position;
        }
    }
    
    void OnTriggerStay(Collider col)
    {
        // The statue's collider sits on a child, so colliders without a parent are skipped.
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject.name == "Dragonstatue" && col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && !col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().isPickedUp())
        {
            statue = col.gameObject.transform.parent.gameObject;
            active = true;
            // With this trigger disabled, OnTriggerStay stops firing, so the same statue is not
            // counted again on later steps.
            gameObject.GetComponent<Collider>().enabled = false;
            col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().CantSelectSet();
            mountain.PlusAmount();
        }
    }
}
