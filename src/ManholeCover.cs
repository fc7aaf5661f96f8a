/*
 * Opens the manhole once it reaches size 0: it locks scaling and selecting, and turns the cover's
 * collider into a trigger.
 */
using UnityEngine;

public class ManholeCover : MonoBehaviour
{
    [SerializeField] private GameObject coverObj;

    // Update is called once per frame
    void Update()
    {
        if(gameObject.GetComponent<ScaleObject>().GetSize() == 0)
        {
            gameObject.GetComponent<ScaleObject>().cantScaleSet();
            gameObject.GetComponent<ScaleObject>().CantSelectSet();
            // A trigger collider no longer blocks other bodies, so objects pass through the cover.
            coverObj.GetComponent<Collider>().isTrigger = true;
        }
    }
}
