/*
 * A snap point for a note block: while the note block's collider stays in this trigger at size 1
 * and is not held, the block is moved onto this point, barred from scaling and selection, made
 * kinematic with position and rotation frozen, and a correct sound plays. It then marks the block
 * as locked in and adds one to the temple's counter. After that, FixedUpdate keeps the block
 * pinned to the point every physics step.
 */
using UnityEngine;
using DG.Tweening;

public class NotBlockPoint : MonoBehaviour
{
    [SerializeField] private GameObject noteblock;
    [SerializeField] private GameObject noteBlockScript;

    [SerializeField] private AudioClip correctSound;

    [SerializeField] private GameObject noteBlock1;
    [SerializeField] private GameObject temple;

    private bool activated;

    void FixedUpdate()
    {
        if (activated)
        {
            noteblock.transform.position = gameObject.transform.position;
        }
    }

    private void OnTriggerStay(Collider col)
    {
        // The collider is matched against noteBlockScript, while size, hold state and rigidbody
        // are read from noteblock, so both fields must be set and may refer to different objects.
        if(col.gameObject == noteBlockScript && noteblock.GetComponent<ScaleObject>().GetSize() == 1 && !activated && !noteblock.GetComponent<ScaleObject>().isPickedUp())
        {
            noteblock.transform.position = gameObject.transform.position;
            noteblock.GetComponent<ScaleObject>().cantScaleSet();
            noteblock.GetComponent<ScaleObject>().CantSelectSet();
            noteblock.GetComponent<Rigidbody>().isKinematic = true;
            noteblock.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

            gameObject.GetComponent<AudioSource>().PlayOneShot(correctSound, 0.7f);

            noteBlockScript.GetComponent<Noteblock>().SetLockedIn();
            temple.GetComponent<SmallMusicTemple>().AddCounter();

            // Setting activated last makes this block run once per point, so each point adds at
            // most one to the temple counter.
            activated = true;
        }
    }
}
