/*
 * Each frame compares the sibling ScaleObject's size with requiredSize and calls isInsideObject or
 * isNotInsideObject only when that match changes.
 */
using UnityEngine;

public class InsideObjectOnSize : MonoBehaviour
{
    [SerializeField]
    private int requiredSize;

    /// <summary>
    /// Records whether isInsideObject was called last, so neither call repeats every frame.
    /// </summary>
    private bool activated;

    private void Update()
    {
        if (gameObject.GetComponent<ScaleObject>().GetSize() == requiredSize && activated == false)
        {
            gameObject.GetComponent<ScaleObject>().isInsideObject();
            activated = true;
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() != requiredSize && activated == true)
        {
            gameObject.GetComponent<ScaleObject>().isNotInsideObject();
            activated = false;
        }
    }
}
