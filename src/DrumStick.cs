/*
 * Swings the drum stick every 5 seconds. When the FixedUpdate timer runs out, a -60 degree Y punch
 * rotation starts and the timer resets to 5, so the first swing comes on the first step.
 */
using DG.Tweening;
using UnityEngine;

public class DrumStick : MonoBehaviour
{
    private float timer;
    
    void FixedUpdate()
    {
        if (timer >= 0)
        {
            timer -= Time.deltaTime;
        }

        if (timer <= 0)
        {
            gameObject.transform.DOPunchRotation(new Vector3(0, -60, 0), 1, 5, 1);
            timer = 5;
        }
       
    }
}
