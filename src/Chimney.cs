/*
 * Plugs a chimney with a cork and then opens a door. OnTriggerStay accepts the cork only at
 * ScaleObject size 2 and only when it is not held; it then locks the cork in place and starts a
 * one-second timer. FixedUpdate counts that timer down and plays the door and pillar animation
 * once.
 */
using UnityEngine;
using DG.Tweening;

public class Chimney : MonoBehaviour
{
    [SerializeField]
    private GameObject cork;

    [SerializeField]
    private GameObject corkPoint;

    [SerializeField]
    private GameObject door;

    [SerializeField]
    private GameObject smoke1;

    [SerializeField]
    private ParticleSystem smoke2;

    [SerializeField]
    private GameObject pillar;

    [SerializeField]
    private AudioClip doorCreak;

    [SerializeField]
    private AudioClip corkSound;

    /// <summary>
    /// Seconds left before the door opens. It is set to 1 when the cork is plugged in and is only
    /// counted down while activated.
    /// </summary>
    private float timer;

    private bool activated;
    private bool done;

    void FixedUpdate()
    {
        //Wenn activated dan opent deze dor na 1s
        if (timer <= 1f && activated)
        {
            timer -= Time.deltaTime;
        }

        // done stops the door sequence from replaying, because timer keeps falling below 0 on
        // every later step.
        if (timer <= 0 && activated && !done)
        {
            cork.GetComponent<AudioSource>().PlayOneShot(doorCreak, 0.7f);
            door.transform.DOLocalRotate(new Vector3(0, 60, 0), 0.3f);
            pillar.SetActive(true);
            pillar.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.4f);

            done = true;
        }
    }

    void OnTriggerStay(Collider col)
    {
        //Als het stop met schaal 3 dan plakt het in schoorsteen
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == cork && cork.GetComponent<ScaleObject>().GetSize() == 2 && !cork.GetComponent<ScaleObject>().isPickedUp() && !activated == true)
        {
            cork.GetComponent<ScaleObject>().cantScaleSet();
            cork.GetComponent<ScaleObject>().CanNotPickUpSet();
            cork.GetComponent<ScaleObject>().CantSelectSet();
            cork.GetComponent<AudioSource>().PlayOneShot(corkSound, 0.7f);

            // Snaps the cork to corkPoint and freezes its Rigidbody, so physics cannot push it
            // back out.
            cork.transform.position = corkPoint.transform.position;
            cork.GetComponent<Rigidbody>().isKinematic = true;
            cork.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
            smoke1.SetActive(false);
            smoke2.Play();
            //deurt opent na 1s
            timer = 1f;
            activated = true;
        }
    }
}
