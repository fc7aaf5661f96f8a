/*
 * Lets the UFO abduct this cow. While the UFO is held at size 2, staying in its beam tweens the
 * cow toward a point and shrinks it, and touching the object named CowPoint replaces the cow with
 * a pillar spawned at the UFO. Releasing the UFO, or any trigger exit, tweens the cow back to the
 * ground at full scale. A timer and an exit flag limit the moo to one play per entry.
 */
using UnityEngine;
using DG.Tweening;

public class Cow : MonoBehaviour
{
    [SerializeField] private GameObject beam;
    [SerializeField] private GameObject ufo;
    [SerializeField] private GameObject transformPoint;
    /// <summary>
    /// Cleared when the moo plays and set again whenever the cow is sent back to the ground, so the
    /// next moo needs a fresh return first.
    /// </summary>
    bool exit = true;
    [SerializeField] private GameObject pillar;
    [SerializeField] private GameObject groundPoint;
    AudioSource source;
    [SerializeField] private AudioClip cowSound;
    float timer;

    bool activated;

    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step. The timer starts at 0 and never
        // rises above 1.5, so it always counts down; after a moo sets it to 1.5, it needs 1.5
        // seconds to drop to 0 again.
        if (timer <= 1.5f)
        {
            timer -= Time.deltaTime;
        }
        // This runs every physics step while the UFO is not held, restarting the return tweens
        // each time.
        if (!ufo.GetComponent<ScaleObject>().isPickedUp())
        {
            gameObject.transform.DOKill();
            gameObject.transform.DOMove(groundPoint.transform.position, 0.5f);
            gameObject.transform.DOScale(new Vector3 (1f,1f,1f),0.5f).SetEase(Ease.OutBack);
            exit = true;
        }
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject == beam)
        {
            if (ufo.GetComponent<ScaleObject>().GetSize() == 2)
            {
                if (ufo.GetComponent<ScaleObject>().isPickedUp())
                {
                    gameObject.transform.DOKill();
                  
                }
            }

        }
    }
    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject == beam)
        {
            if (ufo.GetComponent<ScaleObject>().GetSize() == 2)
            {
                if (ufo.GetComponent<ScaleObject>().isPickedUp())
                {
                    // These tweens restart on every stay callback, so the 2 second move keeps
                    // retargeting toward transformPoint while the cow stays in the beam.
                    gameObject.transform.DOMove(transformPoint.transform.position, 2f);
                    gameObject.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 2f);
                    if (timer <= 0f && exit)
                    {
                        source.PlayOneShot(cowSound, 0.7f);
                        timer = 1.5f;
                        exit = false;
                    }
                }
            }

        }

        // activated stops a second pillar from spawning during the 0.1 seconds before Destroy
        // takes effect.
        if (col.gameObject.name == "CowPoint")
        {
            if (!activated)
            {
                if (ufo.GetComponent<ScaleObject>().isPickedUp())
                {
                    Instantiate(pillar, ufo.transform.position, pillar.transform.rotation);
                    Destroy(gameObject, 0.1f);
                    activated = true;
                }
            }
        }
    }
    private void OnTriggerExit(Collider col)
    {
        // This reset runs for any collider that leaves the trigger, not only the beam.
        gameObject.transform.DOKill();
        gameObject.transform.DOMove(groundPoint.transform.position, 0.5f);
        gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);
        exit = true;
    }
}
