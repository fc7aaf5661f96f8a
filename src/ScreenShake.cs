/*
 * Shakes this object's position when the horn reaches size 2, at most once per time the horn is at
 * that size.
 */
using DG.Tweening;
using UnityEngine;

public class ScreenShake : MonoBehaviour
{
    [SerializeField] private GameObject horn;

    private float shakeTimer;

    private bool activated;

    void FixedUpdate()
    {
        if(shakeTimer <= 3)
        {
            shakeTimer -= Time.deltaTime;
        }
        
        // A shake needs the horn at size 2, the 3-second timer run down, and activated cleared by
        // an earlier step at a smaller size.
        if(horn.GetComponent<ScaleObject>().GetSize() == 2 && shakeTimer <= 0 && !activated)
        {
            // Shakes for 2 seconds with strength 1, 10 vibrations, randomness 90 and no snapping.
            gameObject.transform.DOShakePosition(2f, 1f, 10, 90, false);
            shakeTimer = 3;
            activated = true;
        }
        else if(horn.GetComponent<ScaleObject>().GetSize() < 2)
        {
            activated = false;
        }
    }
}
