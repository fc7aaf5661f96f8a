using UnityEngine;

/// <summary>
/// A note block. NotBlockPoint calls SetLockedIn when the block settles in its slot; the block then
/// plays its own note, once.
/// </summary>
public class Noteblock : MonoBehaviour
{
    [SerializeField] private AudioClip note;

    private bool lockedIn;

    public void SetLockedIn()
    {
        if (!lockedIn)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(note, 0.7f);
            lockedIn = true;
        }
    }
}
