/*
 * Pins this circle each physics step to the object tagged RestPoint unless following is turned on
 * through the two public toggles.
 */
using UnityEngine;

public class TargetCirkle : MonoBehaviour
{

    private bool followMouse;
    private GameObject targetCircleRestPoint;
    // Start is called before the first frame update
    void Start()
    {
        targetCircleRestPoint = GameObject.FindGameObjectWithTag("RestPoint");
    }

    void FixedUpdate()
    {
        if (!followMouse)
        {
            // While following, this script leaves the position untouched.
            gameObject.transform.position = targetCircleRestPoint.transform.position;
        }
    }

    public void trueFollowMouse()
    {
        followMouse = true;
    }

    public void falseFollowMouse()
    {
        followMouse = false;
    }
}
