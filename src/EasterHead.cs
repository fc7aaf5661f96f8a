/*
 * Plays a note and a wind particle burst once each time this object's ScaleObject size moves to a
 * new level: size 0 gives the high note, 1 the mid note and 2 the low note. The three flags record
 * which level last played, so holding one size does not repeat the sound every frame. After
 * SetCanBlow is called, no further notes play.
 */
using UnityEngine;
using DG.Tweening;

public class EasterHead : MonoBehaviour
{
    [SerializeField] private AudioClip highNote;
    [SerializeField] private AudioClip midNote;
    [SerializeField] private AudioClip lowNote;

    [SerializeField] private ParticleSystem wind;
    private AudioSource source;
    /// <summary>
    /// These flags are serialized, so a flag ticked in the Inspector suppresses the first sound for
    /// that size until another size has played.
    /// </summary>
    [SerializeField] private bool high;
    [SerializeField] private bool mid;
    [SerializeField] private bool low;

    bool canBlow = true;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (canBlow)
        {
            if (gameObject.GetComponent<ScaleObject>().GetSize() == 0 && !high)
            {
                source.PlayOneShot(highNote, 0.8f);
                wind.Play();

                // Clearing the other two flags re-arms them, so returning to an earlier size plays
                // its note again; sizes 0, 1, 0 play high, mid, high.
                mid = false;
                low = false;

                high = true;
            }
            else if (gameObject.GetComponent<ScaleObject>().GetSize() == 1 && !mid)
            {
                source.PlayOneShot(midNote, 0.8f);
                wind.Play();

                high = false;
                low = false;

                mid = true;
            }
            else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !low)
            {
                source.PlayOneShot(lowNote, 0.8f);
                wind.Play();

                high = false;
                mid = false;

                low = true;
            }
        }
    }

    /// <summary>
    /// One-way switch: nothing in this class sets canBlow back to true.
    /// </summary>
    public void SetCanBlow ()
    {
        canBlow = false;
    }
}
