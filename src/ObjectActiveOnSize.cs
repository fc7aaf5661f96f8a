/*
 * On each physics step, reads this object's ScaleObject size and shows one group while hiding the
 * other two: smallObjects at size 0, mediumObjects at 1, bigObjects at 2. Null array entries are
 * skipped. Sizes outside 0–2 change nothing.
 */
using UnityEngine;

public class ObjectActiveOnSize : MonoBehaviour
{
    /// <summary>
    /// These are public and serialized, so other code can reassign them; the loops tolerate null
    /// entries but not a null array.
    /// </summary>
    [SerializeField] public GameObject[] smallObjects;
    [SerializeField] public GameObject[] mediumObjects;
    [SerializeField] public GameObject[] bigObjects;
    /// <summary>
    /// When set, reaching size 2 changes nothing, so whichever group was shown at size 0 or 1 stays
    /// active.
    /// </summary>
    [SerializeField] private bool leaveSummer;

    void FixedUpdate()
    {
        // The size is read again for each check, but each check compares it to a different value,
        // so for a given size at most one block does any work.
        if(gameObject.GetComponent<ScaleObject>().GetSize() == 0)
        {
            foreach(GameObject go in smallObjects)
            {
                if (go != null)
                {
                    go.SetActive(true);
                }
            }

            foreach (GameObject go in mediumObjects)
            {
                if (go != null)
                {
                    go.SetActive(false);
                }
            }

            foreach (GameObject go in bigObjects)
            {
                if (go != null)
                {
                    go.SetActive(false);
                }
            }
        }

        if (gameObject.GetComponent<ScaleObject>().GetSize() == 1)
        {
            foreach (GameObject go in smallObjects)
            {
                if (go != null)
                {
                    go.SetActive(false);
                }
            }

            foreach (GameObject go in mediumObjects)
            {
                if (go != null)
                {
                    go.SetActive(true);
                }
            }

            foreach (GameObject go in bigObjects)
            {
                if (go != null)
                {
                    go.SetActive(false);
                }
            }
        }

        // With leaveSummer false, e.g. growing from 1 to 2 hides mediumObjects and shows
        // bigObjects in the same step.
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !leaveSummer)
        {
            foreach (GameObject go in smallObjects)
            {
                if (go != null)
                {
                    go.SetActive(false);
                }
            }

            foreach (GameObject go in mediumObjects)
            {
                if (go != null)
                {
                    go.SetActive(false);
                }
            }

            foreach (GameObject go in bigObjects)
            {
                if (go != null)
                {
                    go.SetActive(true);
                }
            }
        }
    }
}
