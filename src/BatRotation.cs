/*
 * Spins the object about its local Y axis, or its Z axis when otherRot is set, at rotAmount
 * degrees per second. SetRotAmount changes the speed, and SetCantRotate stops the spin for good.
 */
using UnityEngine;

public class BatRotation : MonoBehaviour
{
    [SerializeField] float rotAmount;
    [SerializeField] bool otherRot;

    bool cantRotate;

    // Update is called once per frame
    void Update()
    {
        if (cantRotate == false)
        {
            if (otherRot == false)
            {
                // Multiplying by Time.deltaTime makes rotAmount a rate in degrees per second,
                // whatever the frame rate.
                transform.Rotate(new Vector3(0, rotAmount * Time.deltaTime, 0));
            }
            else
            {
                transform.Rotate(new Vector3(0, 0, rotAmount * Time.deltaTime));
            }
        }
    }

    public void SetRotAmount(float newValue)
    {
        rotAmount = newValue;
    }

    public void SetCantRotate()
    {
        cantRotate = true;
    }
}
