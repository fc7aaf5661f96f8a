/*
 * Ties this object's layer and a pillar's physics to the sun's ScaleObject size every frame. At
 * size 0, the object moves to layer 12 and the pillar is frozen. At size 1 or more, the object
 * moves to layer 10 and the pillar is freed.
 */
using UnityEngine;

public class UnfreezeWater : MonoBehaviour
{
    [SerializeField] private GameObject sun;
    [SerializeField] private GameObject pillar;

    // Update is called once per frame
    void Update()
    {
        if (sun.GetComponent<ScaleObject>().GetSize() == 0)
        {
            gameObject.layer = 12;

            // A pillar already activated through PickUpObject is left alone in both branches,
            // though the layer change still applies.
            if (!pillar.GetComponent<PickUpObject>().GetActivated())
            {
                pillar.GetComponent<Rigidbody>().isKinematic = true;
                // FreezeAll on top of isKinematic also locks position and rotation. These calls
                // repeat on every frame while the sun stays at size 0.
                pillar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                pillar.GetComponent<ScaleObject>().cantScaleSet();
                pillar.GetComponent<ScaleObject>().CantSelectSet();
                pillar.GetComponent<ScaleObject>().CanNotPickUpSet();
                pillar.GetComponent<PickUpObject>().SetCantInteract(true);
            }
        }
        else if (sun.GetComponent<ScaleObject>().GetSize() >= 1)
        {
            gameObject.layer = 10;
            if (!pillar.GetComponent<PickUpObject>().GetActivated())
            {
                pillar.GetComponent<Rigidbody>().isKinematic = false;
                // Setting None clears every constraint, including any the pillar had before it was
                // frozen.
                pillar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                pillar.GetComponent<ScaleObject>().canScaleSet();
                pillar.GetComponent<ScaleObject>().CanSelect();
                pillar.GetComponent<ScaleObject>().CanPickUpSet();
                pillar.GetComponent<PickUpObject>().SetCantInteract(false);
            }
        }
    }
}
