/*
 * Plays a gong note whose clip and volume depend on the gong's ScaleObject size when the assigned
 * drumStick enters its trigger. A size-2 hit also wakes a dragon. Each accepted hit sets sound,
 * which blocks further hits until FixedUpdate has run gongTimer down to 0. It also restarts the
 * punch rotation and sets gongTimer to 2.1. A size-2 hit shakes the camera and sets
 * activateDragon. Update later turns that flag into a swap from the sleeping dragon object to the
 * awake one.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DragonGong : MonoBehaviour
{
    [SerializeField]
    AudioClip gongNoise;
    [SerializeField]
    AudioClip loudGong;
    [SerializeField]
    bool big;
    [SerializeField] 
    bool med;
    [SerializeField] 
    bool small;

    bool activated;
    bool sound;
    
    [SerializeField] 
    GameObject gong;

    [SerializeField] 
    GameObject dragonAwake;
    [SerializeField] 
    GameObject dragonAsleep;
    [SerializeField] 
    GameObject cam;
    [SerializeField] 
    GameObject drumStick;

    /// <summary>
    /// Set to 2.1 on an accepted hit. While it is positive, sound stays true, so one swing sounds
    /// only once.
    /// </summary>
    private float gongTimer;

    bool activateDragon;
    
    void FixedUpdate()
    {
        if (gongTimer >= 0)
        {
            gongTimer -= Time.deltaTime;
        }
        
        if (gongTimer <= 0)
        {
            sound = false;
        }
    }

    void Update()
    {
        // Example: a size-2 hit sets gongTimer to 2.1, so this swap happens about 0.6 seconds
        // later, when the timer falls to 1.5.
        if (activateDragon && gongTimer <= 1.5f)
        {
            dragonAsleep.SetActive(false);
            dragonAwake.SetActive(true);
            activateDragon = false;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject == drumStick)
        {
            if (gameObject.GetComponent<ScaleObject>().GetSize() == 0 && !sound)
            {
                gameObject.GetComponent<AudioSource>().Stop();
                // Volume rises with size: 0.2 here, 0.5 at size 1, then the louder clip at 0.8 for
                // size 2.
                gameObject.GetComponent<AudioSource>().PlayOneShot(gongNoise, 0.2f); 
                
                if (gongTimer <= 0)
                {
                    gong.transform.DOPunchRotation(new Vector3(5, 0, 0), 2, 2, 1);
                    gongTimer = 2.1f;
                }
                sound = true;
            }
            else if (gameObject.GetComponent<ScaleObject>().GetSize() == 1 && !sound)
            {
                gameObject.GetComponent<AudioSource>().Stop();
                gameObject.GetComponent<AudioSource>().PlayOneShot(gongNoise, 0.5f); 
            
                if (gongTimer <= 0)
                {
                    gong.transform.DOPunchRotation(new Vector3(5, 0, 0), 2, 2, 1);
                    gongTimer = 2.1f;
                }
                sound = true;
            }
            else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !sound)
            {
                gameObject.GetComponent<AudioSource>().Stop();
                gameObject.GetComponent<AudioSource>().PlayOneShot(loudGong, 0.8f); 
            
                if (gongTimer <= 0)
                {
                    gong.transform.DOPunchRotation(new Vector3(5, 0, 0), 2, 2, 1);
                    cam.transform.DOShakePosition(2, 1, 10, 90, false, true);
                    gongTimer = 2.1f;
                }

                if (!activated)
                {
                    activateDragon = true;
                }
                sound = true;
            }
        }
    }
}
