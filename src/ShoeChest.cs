/*
 * Runs the shoe-in-chest puzzle. Before the shoe is placed, Update opens the chest and shows the
 * shoes while the campfire is at size 2, and closes it and hides them at size 0 or 1. When shoe1
 * at size 0 enters the trigger, OnTriggerStay locks it at shoePoint and starts a 1.5-second
 * sequence. In that sequence FixedUpdate closes the chest, plays the magic effect, then reopens it
 * with the pillar. The transitioning flag keeps Update from changing the chest while that sequence
 * runs.
 */
using DG.Tweening;
using UnityEngine;

public class ShoeChest : MonoBehaviour
{
    [SerializeField] private GameObject shoe1;
    [SerializeField] private GameObject shoe2;
    [SerializeField] private GameObject pillar;
    [SerializeField] private GameObject campfire;

    [SerializeField] private GameObject openChest;
    [SerializeField] private GameObject closedChest;

    [SerializeField] private GameObject shoePoint;

    [SerializeField] private AudioClip correctSound;
    [SerializeField] private AudioClip closeChestSound;
    [SerializeField] private AudioClip magicSound;
    [SerializeField] private ParticleSystem magicParticle;

    /// <summary>
    /// Set only by the shoe trigger and never cleared, so after it turns true Update shows the
    /// pillar instead of the shoes.
    /// </summary>
    private bool pillarActive;
    private bool closed;
    private bool transitioning;
    private bool done;

    /// <summary>
    /// Starts at 0 and keeps falling while idle, so the magic branch also needs closed to be true.
    /// </summary>
    private float timer;

    private void FixedUpdate()
    {
        // closed is never cleared, so the chest closes with its sound only once, on the step after
        // the shoe is placed.
        if(pillarActive == true && closed == false)
        {
            openChest.SetActive(false);
            closedChest.SetActive(true);
            gameObject.GetComponent<AudioSource>().PlayOneShot(closeChestSound, 0.7f);

            shoe1.SetActive(false);
            shoe2.SetActive(false);
            closed = true;
        }

        // With a 0.02 s fixed step, timer goes from 1.5 down to 1 after about 25 steps, so the
        // magic plays roughly half a second after the shoe lands.
        if(timer <= 1 && done == false && closed == true)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(magicSound, 0.7f);
            magicParticle.Play();
            done = true;
        }

        // The decrement comes after the magic check, so that check sees the value left by the
        // previous step.
        if (timer <= 1.5f)
        {
            timer -= Time.deltaTime;
        }

        // About 75 steps after the shoe lands, timer reaches 0; the chest reopens with the pillar
        // and control returns to Update.
        if (closed == true && transitioning == true && timer <= 0)
        {
            openChest.SetActive(true);
            closedChest.SetActive(false);

            pillar.SetActive(true);

            transitioning = false;
        }
    }

    private void Update()
    {
        // While transitioning, Update leaves the chest alone so the closed state set by
        // FixedUpdate holds.
        if (transitioning == false)
        {
            if (campfire.GetComponent<ScaleObject>().GetSize() == 2)
            {
                openChest.SetActive(true);
                closedChest.SetActive(false);
                if (pillarActive == false)
                {
                    shoe1.SetActive(true);
                    shoe2.SetActive(true);
                }
                else if (pillarActive == true && pillar.GetComponent<PickUpObject>().GetActivated() == false)
                {
                    pillar.SetActive(true);
                }
            }
            else if (campfire.GetComponent<ScaleObject>().GetSize() <= 1)
            {
                openChest.SetActive(false);
                closedChest.SetActive(true);
                if (pillarActive == false)
                {
                    shoe1.SetActive(false);
                    shoe2.SetActive(false);
                }
                else if (pillarActive == true && pillar.GetComponent<PickUpObject>().GetActivated() == false)
                {
                    pillar.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Runs every physics step while overlapping; the pillarActive check makes the placement happen
    /// only once.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        // The entering collider's parent is compared with shoe1; colliders without a parent are
        // skipped.
        if(col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == shoe1 && shoe1.GetComponent<ScaleObject>().GetSize() == 0 && campfire.GetComponent<ScaleObject>().GetSize() == 2 && pillarActive == false)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(correctSound, 0.7f);
            shoe1.GetComponent<ScaleObject>().cantScaleSet();
            shoe1.GetComponent<ScaleObject>().CanNotPickUpSet();
            shoe1.GetComponent<ScaleObject>().CantSelectSet();
            // Kinematic so physics no longer moves the shoe from shoePoint.
            shoe1.GetComponent<Rigidbody>().isKinematic = true;
            shoe1.transform.position = shoePoint.transform.position;
            // Starts the 1.5-second sequence that FixedUpdate counts down.
            timer = 1.5f;
            transitioning = true;
            pillarActive = true;
        }
    }
}
