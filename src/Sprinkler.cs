/*
 * Counts connected tubes reported through PlusTube, and fires a one-time effect when the count is
 * reached. A sprinkler needs 3 tubes: it plays water, grows the corn and shrinks a pillar into
 * view. A drainage pipe needs 5 tubes: it plays a suck sound and stretches the water block.
 */
using DG.Tweening;
using UnityEngine;

public class Sprinkler : MonoBehaviour
{

    /// <summary>
    /// Only PlusTube changes this, one step at a time.
    /// </summary>
    int tubeCounter;
    AudioSource source;

    [SerializeField] private ParticleSystem water;
    [SerializeField] private AudioClip waterSound;
    [SerializeField] private AudioClip suckSound;
    [SerializeField] private GameObject corn;
    [SerializeField] private GameObject pillar;
    [SerializeField] private GameObject waterBlock;

    bool activated;
    [SerializeField] bool drainagePipe;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // The test is an exact match, so the effect fires only on a frame where the count equals
        // the target. activated keeps the effect from repeating.
        if(tubeCounter == 3 && !activated && !drainagePipe)
        {
            water.Play();
            source.PlayOneShot(waterSound, 0.7f);
            corn.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 5f);

            pillar.SetActive(true);
            pillar.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 5f);
            activated = true;
        } else if (tubeCounter == 5 && !activated && drainagePipe)
        {
            source.PlayOneShot(suckSound, 0.5f);
            waterBlock.transform.DOScale(new Vector3(6f, 6f, 2.3f), 4f);
            activated = true;
        }
    }

    public void PlusTube()
    {
        tubeCounter += 1;
    }

    /// <summary>
    /// Lets other scripts find out whether the effect has fired.
    /// </summary>
    public bool GetActivated()
    {
        return activated;
    }
}
