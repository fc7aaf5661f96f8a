/*
 * Launches the can once its ScaleObject reaches size 2. On that step it plays a sound, locks
 * scaling, picking up and selecting, and moves the object and all its children to layer 18. Each
 * later physics step pushes it along +Z with the spray playing until the 4-second timer runs out;
 * from then on it stops the spray and restores the three interactions. active is never cleared, so
 * the launch happens once.
 */
using UnityEngine;

public class FlyingCan : MonoBehaviour
{
    private AudioSource source;
    [SerializeField] private AudioClip sodaCanSound;
    [SerializeField] private ParticleSystem sodaSpray;

    private bool active;
    private bool stop;
    private float timer;

    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // timer starts at 0 and keeps falling below zero while idle, so the countdown runs every
        // step and is only meaningful after launch sets it to 4.
        if(timer <= 4)
        {
            timer -= Time.deltaTime;
        }

        // Once set, stop holds, so this branch repeats the restore calls on every step after the
        // timer expires.
        if(timer <= 0 && active)
        {
            sodaSpray.Stop();
            stop = true;
            gameObject.GetComponent<ScaleObject>().canScaleSet();
            gameObject.GetComponent<ScaleObject>().CanPickUpSet();
            gameObject.GetComponent<ScaleObject>().CanSelect();
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        }

        // This is an if/else chain, so no force is applied on the launch step itself.
        if(gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !active)
        {
            timer = 4;
            source.PlayOneShot(sodaCanSound, 0.7f);
            gameObject.GetComponent<ScaleObject>().CantSelectSet();
            gameObject.GetComponent<ScaleObject>().cantScaleSet();
            gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
            gameObject.layer = 18;

            // Passing true also includes inactive children, so every child moves to layer 18.
            foreach (Transform tr in gameObject.GetComponentsInChildren<Transform>(true))
            {
                tr.gameObject.layer = 18;
            }

            active = true;
        }
        else if(active && !stop)
        {
            // Applied each physics step with the default force mode, so the push lasts as long as
            // stop is false, about 4 seconds.
            gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, 1500));
            sodaSpray.Play();
        }
    }
}
