/*
 * Spins this child of the UFO while its parent's ScaleObject is held and fades its audio toward
 * 0.4. Once it has been held, releasing it keeps a slower spin going and fades the audio to 0.1.
 */
using DG.Tweening;
using UnityEngine;

public class UFORot : MonoBehaviour
{
    [SerializeField] private float rotAmount;
    AudioSource source;

    /// <summary>
    /// This is set on the first pickup, and can also be set from the Inspector. Until it is set, a
    /// released UFO stays still.
    /// </summary>
    [SerializeField] bool active;
    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

        if(transform.parent.gameObject.GetComponent<ScaleObject>().isPickedUp())
        {
            transform.Rotate(0,0,rotAmount * Time.deltaTime);
            source.DOFade(0.4f, 1.5f);
            active = true;
        }
        else
        {
            if (active)
            {
                source.DOFade(0.1f, 1.5f);
                // The idle spin uses a fixed 100 degrees per second, not rotAmount.
                transform.Rotate(0, 0, 100 * Time.deltaTime);
            }
        }
        
    }
}
