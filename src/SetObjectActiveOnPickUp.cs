/*
 * Turns on a linked object the first time this object's ScaleObject reports it is picked up.
 */
using UnityEngine;

public class SetObjectActiveOnPickUp : MonoBehaviour
{
    bool activated = false;
    [SerializeField] private GameObject activateObject;

    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<ScaleObject>().isPickedUp() && !activated)
        {
            activateObject.SetActive(true);
            // Latched so the object is enabled only once, even if later disabled elsewhere.
            activated = true;
        }
    }
}
