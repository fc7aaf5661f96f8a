/*
 * Parents the assigned golf ball to parentObj, or to this object when none is set, for as long as
 * the ball stays inside the trigger.
 */
using UnityEngine;

public class StayOnLayer : MonoBehaviour
{
    [SerializeField] GameObject golfball, parentObj;

    /// <summary>
    /// Re-parenting on every stay call, not only on entry, puts the ball back if other code such as
    /// GolfBall's trigger exit moved it to another parent meanwhile.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject == golfball)
        {
            if (parentObj)
            {
                golfball.transform.parent = parentObj.transform;
            }
            else
            {
                golfball.transform.parent = gameObject.transform;
            }
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject == golfball)
        {
            // On exit the ball goes to parentObj, or to "Objects" when it was parented here.
            if (parentObj)
            {
                golfball.transform.parent = parentObj.transform;
            }
            else
            {
                golfball.transform.parent = GameObject.Find("Objects").transform;
            }
        }
    }
}
