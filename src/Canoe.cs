/*
 * Plays the flip clip once through the attached AudioSource at volume 0.7 whenever CanoeSound is
 * called.
 */
using UnityEngine;

public class Canoe : MonoBehaviour
{
    [SerializeField]
    private AudioClip canoeFlipSound;
    public void CanoeSound()
    {
        this.gameObject.GetComponent<AudioSource>().PlayOneShot(canoeFlipSound, 0.7f);
    }
}
