/*
 * Spins the windmill blades about their local Y axis, at a speed picked from three Inspector
 * values by the clouds' ScaleObject size 0, 1 or 2.
 */
using UnityEngine;

public class FarmWindmill : MonoBehaviour
{
    [SerializeField] private GameObject clouds;
    [SerializeField] private GameObject blades;
    [SerializeField] private float bladesRotAmountWind_Low;
    [SerializeField] private float bladesRotAmountWind_Mid;
    [SerializeField] private float bladesRotAmountWind_High;

    // Update is called once per frame
    void Update()
    {
        if (clouds.GetComponent<ScaleObject>().GetSize() == 0)
        {
            // The value is in degrees per second and is scaled by frame time. For example, a value
            // of 90 turns the blades 90 degrees each second at any frame rate. Sizes other than 0
            // to 2 leave the blades still.
            blades.transform.Rotate(0, -bladesRotAmountWind_Low * Time.deltaTime, 0);
        }
        else if (clouds.GetComponent<ScaleObject>().GetSize() == 1)
        {
            blades.transform.Rotate(0, -bladesRotAmountWind_Mid * Time.deltaTime, 0);
        }
        else if (clouds.GetComponent<ScaleObject>().GetSize() == 2)
        {
            blades.transform.Rotate(0, -bladesRotAmountWind_High * Time.deltaTime, 0);
        }
    }
}
