/*
 * Drives a crocodile and a pillar from the size of a fishing line, once the boat has entered this
 * trigger. After arming, each frame a line size of 1 or less closes the crocodile through the
 * Animator "Open" bool and hides the pillar, while size 2 opens it and, after a 0.2 s delay held
 * in timer, scales the pillar in with a sound. Any other size leaves everything as it is. The open
 * and closed flags make each transition run once per change, and pillarScale is cleared for good
 * once the pillar is picked up, after which neither method touches it again.
 */
using UnityEngine;
using DG.Tweening;

public class Crocodile : MonoBehaviour
{
    [SerializeField] GameObject crocodile;
    [SerializeField] GameObject boat;
    [SerializeField] GameObject fishingLine;
    [SerializeField] GameObject pillar;

    private bool active, opening, pillarScale, open, closed;
    private float timer;

    private AudioSource source;

    [SerializeField] private AudioClip crocodileSound;
    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Counts down only while opening; for example timer starts at 0.2 and, at 0.02 s per
        // frame, reaches 0 after 10 frames, letting PillarActive run.
        if(timer >= 0 && opening == true)
        {
            timer -= Time.deltaTime;
        }
        if(pillar.GetComponent<ScaleObject>().isPickedUp())
        {
            pillarScale = false;
        }
        if(active == true && fishingLine.GetComponent<ScaleObject>().GetSize() <= 1)
        {
            opening = false;
            // Re-arms the delay so the next opening again waits 0.2 s before the pillar appears.
            timer = 0.2f;
            crocodile.GetComponent<Animator>().SetBool("Open", false);
            PillarDeactivate();
        }
        else if(active == true && fishingLine.GetComponent<ScaleObject>().GetSize() == 2)
        {
            opening = true;
            crocodile.GetComponent<Animator>().SetBool("Open", true);
            if(timer <= 0)
            {
                PillarActive();
            }
        }
    }
    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject == boat)
        {
            timer = 0.2f;
            active = true;
            pillarScale = true;
        }
    }
    public void PillarActive()
    {
        if(pillarScale == true && open == false)
        {
            source.PlayOneShot(crocodileSound, 0.4f);
            // Stops any running scale tween so the grow does not fight a leftover shrink.
            pillar.transform.DOKill();
            pillar.SetActive(true);
            pillar.transform.DOScale(new Vector3(0.2856118f, 0.1524804f, -0.1978861f), 0.3f);
            closed = false;
            open = true;
        }
    }
    public void PillarDeactivate()
    {
        if(pillarScale == true && closed == false)
        {
            pillar.transform.DOKill();
            pillar.SetActive(false);
            // A zero-length tween sets the pillar to near-zero scale, so the next PillarActive
            // grows it from almost nothing.
            pillar.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0);
            open = false;
            closed = true;
        }
    }
}
