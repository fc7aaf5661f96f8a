/*
 * A socket for the scarab cone: while a collider whose parent is named "ScarabCone" stays in the
 * trigger, that parent is pulled onto this position, and once it reaches size 2 the lid slides to
 * local z 3 with a correct sound. Shrinking the cone below 2 or taking it out slides the lid back
 * to z 0 and re-arms the sound.
 */
using UnityEngine;
using DG.Tweening;

public class ScarabCones : MonoBehaviour
{
    [SerializeField] private GameObject lid;

    [SerializeField] private AudioClip correctSound;
    private AudioSource source;

    private bool activated;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    private void OnTriggerStay(Collider col)
    {
        // A cone's collider sits on a child, so colliders without a parent are skipped.
        if(col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject.name == "ScarabCone")
        {
            // Snapping happens on every trigger step the cone is inside, whatever its size.
            col.gameObject.transform.parent.gameObject.transform.position = gameObject.transform.position;

            // Example: a cone at size 2 opens the lid and sets activated; while it stays at 2 the
            // else branch finds the size not below 2 and changes nothing; dropping to size 1
            // closes the lid and clears activated.
            if (col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
            {
                lid.transform.DOLocalMoveZ(3f, 1f, false);
                source.PlayOneShot(correctSound, 0.7f);
                activated = true;
            }
            else
            {
                if (col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() < 2)
                {
                    lid.transform.DOLocalMoveZ(0f, 1f, false);
                    activated = false;
                }
            }
        }
    }

    /// <summary>
    /// A cone leaving closes the lid.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.transform.parent != null && other.gameObject.transform.parent.gameObject.name == "ScarabCone")
        {
            lid.transform.DOLocalMoveZ(0f, 1f, false);
            activated = false;
        }
    }
}
