/*
 * Switches the GameManager object's AudioSource between nightClip at size 2 and dayClip at size 1
 * or less. It also moves this object to layer 14 once it is picked up. The night and day flags
 * form a two-state latch, so each clip starts only on a change, not every frame.
 */
using UnityEngine;
using Trail;

public class Campfire : MonoBehaviour
{
    private bool night;
    private bool day;
    private GameObject managerObject;
    private GameManagerWorld manager;

    private AudioSource source;

    [SerializeField]
    private AudioClip dayClip;

    [SerializeField]
    private AudioClip nightClip;



    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            if (!night)
            {
                // The manager is looked up by name on each switch. A scene with no object named
                // GameManager would throw here.
                managerObject = GameObject.Find("GameManager");
                manager = managerObject.GetComponent<GameManagerWorld>();
                source = managerObject.GetComponent<AudioSource>();
                source.clip = nightClip;
                source.Play();
                day = false;
                night = true;
            }


        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() <= 1)
        {
            if (!day)
            {
                managerObject = GameObject.Find("GameManager");
                manager = managerObject.GetComponent<GameManagerWorld>();
                source = managerObject.GetComponent<AudioSource>();
                source.clip = dayClip;
                source.Play();
                night = false;
                day = true;
            }
        }

        if(gameObject.GetComponent<ScaleObject>().isPickedUp())
        {
            // The layer is only ever set here and never restored.
            gameObject.layer = 14;
        }

        
        
    }
}
