/*
 * Runs a wind-horn puzzle. First the whole horn, at ScaleObject size 2, must be dropped onto
 * target1 or target2. That inflates the cushion and sets active and targetNumber, and FixedUpdate
 * then pins the horn to that target until it is shrunk or leaves. When the weight settles on the
 * trigger and is not held, OnTriggerStay locks horn and weight, snaps the weight in and reacts to
 * the weight's size: size 2 blows a gust that removes the house at that target and shows its
 * debris, while sizes 1 and 0 only creak. FixedUpdate then bounces the weight off after about one
 * second and unlocks everything after 1.5 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class Windhorn : MonoBehaviour
{
    [SerializeField]
    private GameObject weight;

    [SerializeField]
    private GameObject cushion;

    [SerializeField]
    private GameObject house;

    [SerializeField]
    private GameObject house2;

    [SerializeField]
    private GameObject[] haybales;

    [SerializeField]
    private GameObject[] woodBlocks;

    [SerializeField]
    private GameObject wholeObject;

    [SerializeField]
    private GameObject target1;

    [SerializeField]
    private GameObject target2;

    /// <summary>
    /// AudioSource on the weight; every sound in this class plays through it.
    /// </summary>
    private AudioSource source;

    /// <summary>
    /// 0 until the horn has been placed, then 1 or 2 for the target it sits on. It chooses which
    /// house and debris a size 2 weight affects.
    /// </summary>
    private int targetNumber;

    [SerializeField]
    private AudioClip bounceBackSound;

    [SerializeField]
    private ParticleSystem hayBlown;

    [SerializeField]
    private ParticleSystem woodBlown;

    [SerializeField]
    private ParticleSystem windBlown;

    [SerializeField]
    private AudioClip hornSound;

    [SerializeField]
    private AudioClip creakSound;

    [SerializeField]
    private AudioClip clothSound;


    [SerializeField]
    private AudioClip correctSound;

    [SerializeField]
    private GameObject cam;

    /// <summary>
    /// Counted down from 1.5 after a landing. The bounce fires at 0.5, about one second after
    /// landing, and the unlock fires at 0.
    /// </summary>
    private float timer;

    /// <summary>
    /// active means the horn sits inflated on a target. bouncingBack means a landing is waiting for
    /// its bounce. activated means a landing is in progress, which blocks another one.
    /// </summary>
    private bool active;
    private bool bouncingBack;

    private bool activated;

    /// <summary>
    /// Each house is removed at most once. Later size 2 landings on the same target still blow wind
    /// but skip the house and its particles.
    /// </summary>
    private bool houseGone;
    private bool houseGone2;

    void Start()
    {
        // Start must set source before FixedUpdate or a trigger plays a sound.
        source = weight.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // Counts down only while timer is non-negative, so after each landing timer rests just
        // below 0.
        if (timer >= 0)
        {
            timer -= Time.deltaTime;
        }

        // Once timer passes 0.5, the weight is launched up and back by a fixed force and the
        // cushion reinflates. activated is cleared so another landing is possible.
        if (timer <= 0.5 && bouncingBack)
        {
            source.PlayOneShot(bounceBackSound, 0.7f);
            weight.GetComponent<Rigidbody>().AddForce(0, 25000, -5000);
            cushion.transform.DOScaleZ(0.8f, 0.4f);
            activated = false;
            bouncingBack = false;
        }

        // Runs on every step while timer is at or below 0, not just once. It re-allows scaling,
        // selecting and picking up of horn and weight and turns this trigger back on, undoing the
        // locks made at landing.
        if (timer <= 0f)
        {
            wholeObject.GetComponent<ScaleObject>().canScaleSet();
            wholeObject.GetComponent<ScaleObject>().CanSelect();
            wholeObject.GetComponent<ScaleObject>().CanPickUpSet();
            this.gameObject.GetComponent<Collider>().enabled = true;
            weight.GetComponent<ScaleObject>().canScaleSet();
            weight.GetComponent<ScaleObject>().CanSelect();
            weight.GetComponent<ScaleObject>().CanPickUpSet();
        }


        // Shrinking the horn below size 2 while it sits on a target deflates the cushion and
        // releases the horn from the target.
        if (active && wholeObject.GetComponent<ScaleObject>().GetSize() != 2)
        {
            source.PlayOneShot(clothSound, 0.7f);
            cushion.transform.DOScaleZ(0.3f, 0.2f);
            active = false;
        }

        // Holds the horn at its target's position on each physics step while active.
        if (active && targetNumber == 1)
        {
            wholeObject.transform.position = target1.transform.position;
        }
        else if (active && targetNumber == 2)
        {
            wholeObject.transform.position = target2.transform.position;
        }
    }

    void OnTriggerStay(Collider col)
    {
        //Als gewicht op blaas9 landt wordt andere bal gesized, en raakt blaas enorm veel wind, wordt hay bales gemoved etc
        if (col.gameObject.transform.parent == null)
        {
            return;
        }
        // Six weight branches follow, for sizes 2, 1 and 0 at target 1 or 2. Each needs the horn
        // active, no landing in progress and the weight not held. Each locks horn and weight,
        // snaps the weight onto this trigger, disables the trigger so it cannot fire again and
        // sets timer to 1.5.
        if (col.gameObject.transform.parent.gameObject == weight && weight.GetComponent<ScaleObject>().GetSize() == 2 && !activated && active && targetNumber == 1 && !weight.GetComponent<ScaleObject>().isPickedUp())
        {
            wholeObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            wholeObject.GetComponent<ScaleObject>().CantSelectSet();
            wholeObject.GetComponent<ScaleObject>().cantScaleSet();
            windBlown.Play();
            if (houseGone == false)
            {
                hayBlown.Play();
                house.transform.DOScale(new Vector3(0.0001f, 0.0001f, 0.0001f), 1f);
                houseGone = true;
            }
            cam.transform.DOShakePosition(1, 1, 10, 90, fadeOut: true);
            source.PlayOneShot(creakSound, 0.5f);
            source.PlayOneShot(hornSound, 0.4f);
            cushion.transform.DOScaleZ(0.3f, 0.6f);
            weight.GetComponent<ScaleObject>().cantScaleSet();
            weight.GetComponent<ScaleObject>().CantSelectSet();
            weight.GetComponent<ScaleObject>().CanNotPickUpSet();
            weight.transform.position = this.gameObject.transform.position;
            this.gameObject.GetComponent<Collider>().enabled = false;
            timer = 1.5f;

            //hay bales
            foreach (GameObject listObject in haybales)
            {
                listObject.SetActive(true);
                listObject.transform.DOScale(new Vector3(3, 3, 3), 0.5f);
            }

            bouncingBack = true;
            activated = true;
        }
        else if (col.gameObject.transform.parent.gameObject == weight && weight.GetComponent<ScaleObject>().GetSize() == 2 && !activated && active && targetNumber == 2 && !weight.GetComponent<ScaleObject>().isPickedUp())
        {
            wholeObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            wholeObject.GetComponent<ScaleObject>().CantSelectSet();
            wholeObject.GetComponent<ScaleObject>().cantScaleSet();
            windBlown.Play();
            if (houseGone2 == false)
            {
                woodBlown.Play();
                house2.transform.DOScale(new Vector3(0.0001f, 0.0001f, 0.0001f), 1f);

                houseGone2 = true;
            }
            cam.transform.DOShakePosition(1, 1, 10, 90, fadeOut: true);
            source.PlayOneShot(creakSound, 0.5f);
            source.PlayOneShot(hornSound, 0.4f);
            cushion.transform.DOScaleZ(0.3f, 0.6f);
            weight.GetComponent<ScaleObject>().cantScaleSet();
            weight.GetComponent<ScaleObject>().CantSelectSet();
            weight.GetComponent<ScaleObject>().CanNotPickUpSet();
            weight.transform.position = this.gameObject.transform.position;
            this.gameObject.GetComponent<Collider>().enabled = false;
            timer = 1.5f;

            // Target 2 grows woodBlocks to scale 1 in place of the hay bales.
            foreach (GameObject listObject in woodBlocks)
            {
                listObject.SetActive(true);
                listObject.transform.DOScale(new Vector3(1, 1, 1), 0.5f);
            }

            bouncingBack = true;
            activated = true;
        }
        else if (col.gameObject.transform.parent.gameObject == weight && weight.GetComponent<ScaleObject>().GetSize() == 1 && !activated && active && targetNumber == 1 && !weight.GetComponent<ScaleObject>().isPickedUp())
        {
            wholeObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            wholeObject.GetComponent<ScaleObject>().CantSelectSet();
            wholeObject.GetComponent<ScaleObject>().cantScaleSet();
            source.PlayOneShot(creakSound, 0.2f);
            cushion.transform.DOScaleZ(0.7f, 0.6f);
            weight.GetComponent<ScaleObject>().cantScaleSet();
            weight.GetComponent<ScaleObject>().CantSelectSet();
            weight.GetComponent<ScaleObject>().CanNotPickUpSet();
            weight.transform.position = this.gameObject.transform.position;
            this.gameObject.GetComponent<Collider>().enabled = false;
            timer = 1.5f;
            bouncingBack = true;
            activated = true;
        }
        else if (col.gameObject.transform.parent.gameObject == weight && weight.GetComponent<ScaleObject>().GetSize() == 1 && !activated && active && targetNumber == 2 && !weight.GetComponent<ScaleObject>().isPickedUp())
        {
            wholeObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            wholeObject.GetComponent<ScaleObject>().CantSelectSet();
            wholeObject.GetComponent<ScaleObject>().cantScaleSet();
            source.PlayOneShot(creakSound, 0.2f);
            cushion.transform.DOScaleZ(0.7f, 0.6f);
            weight.GetComponent<ScaleObject>().cantScaleSet();
            weight.GetComponent<ScaleObject>().CantSelectSet();
            weight.GetComponent<ScaleObject>().CanNotPickUpSet();
            weight.transform.position = this.gameObject.transform.position;
            this.gameObject.GetComponent<Collider>().enabled = false;
            timer = 1.5f;
            bouncingBack = true;
            activated = true;
        }
        else if (col.gameObject.transform.parent.gameObject == weight && weight.GetComponent<ScaleObject>().GetSize() == 0 && !activated && active && targetNumber == 1 && !weight.GetComponent<ScaleObject>().isPickedUp())
        {
            wholeObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            wholeObject.GetComponent<ScaleObject>().CantSelectSet();
            wholeObject.GetComponent<ScaleObject>().cantScaleSet();
            source.PlayOneShot(creakSound, 0.1f);
            cushion.transform.DOScaleZ(0.75f, 0.6f);
            weight.GetComponent<ScaleObject>().cantScaleSet();
            weight.GetComponent<ScaleObject>().CantSelectSet();
            weight.GetComponent<ScaleObject>().CanNotPickUpSet();
            weight.transform.position = this.gameObject.transform.position;
            this.gameObject.GetComponent<Collider>().enabled = false;
            timer = 1.5f;
            bouncingBack = true;
            activated = true;
        }
        else if (col.gameObject.transform.parent.gameObject == weight && weight.GetComponent<ScaleObject>().GetSize() == 0 && !activated && active && targetNumber == 2 && !weight.GetComponent<ScaleObject>().isPickedUp())
        {
            wholeObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            wholeObject.GetComponent<ScaleObject>().CantSelectSet();
            wholeObject.GetComponent<ScaleObject>().cantScaleSet();
            source.PlayOneShot(creakSound, 0.1f);
            cushion.transform.DOScaleZ(0.75f, 0.6f);
            weight.GetComponent<ScaleObject>().cantScaleSet();
            weight.GetComponent<ScaleObject>().CantSelectSet();
            weight.GetComponent<ScaleObject>().CanNotPickUpSet();
            weight.transform.position = this.gameObject.transform.position;
            this.gameObject.GetComponent<Collider>().enabled = false;
            timer = 1.5f;
            bouncingBack = true;
            activated = true;
        }

        // Placing the horn on a target counts only at size 2 and only while the horn is not
        // already active. The horn snaps to the target, the cushion inflates to 0.8 on Z and
        // targetNumber records which target was used.
        if (col.gameObject == target1 && !active && wholeObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            source.PlayOneShot(clothSound, 0.7f);
            source.PlayOneShot(correctSound, 0.7f);
            targetNumber = 1;
            wholeObject.transform.position = col.gameObject.transform.position;
            cushion.transform.DOScaleZ(0.8f, 0.2f);
            active = true;
        }
        else if (col.gameObject == target2 && !active && wholeObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            source.PlayOneShot(clothSound, 0.7f);
            source.PlayOneShot(correctSound, 0.7f);
            targetNumber = 2;
            wholeObject.transform.position = col.gameObject.transform.position;
            cushion.transform.DOScaleZ(0.8f, 0.2f);
            active = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        //Als gewicht niet meer op blaas 9 is dan gaat blaas weer plat
        if ((col.gameObject == target1 && active) || (col.gameObject == target2 && active))
        {
            source.PlayOneShot(clothSound, 0.7f);
            cushion.transform.DOScaleZ(0.3f, 0.3f);
            active = false;
        }
    }
}
