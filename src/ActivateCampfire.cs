/*
 * Lights a fire object once: the first frame this object reaches size 2, or, with multiCamp set,
 * the first frame both it and tent2 are size 2. Update polls the ScaleObject sizes every frame
 * and, on that trigger, enables the fire, tweens it up to fireSize and plays the spawn sound.
 */
using UnityEngine;
using DG.Tweening;

public class ActivateCampfire : MonoBehaviour
{
    [SerializeField]
    private GameObject fire;

    [SerializeField]
    private GameObject tent2;

    [SerializeField]
    private float fireSize = 1.5f;

    private AudioSource source;

    [SerializeField]
    private AudioClip spawnSound;
    
    /// <summary>
    /// Set on activation and never cleared, so the fire stays lit even if the objects shrink again.
    /// </summary>
    private bool activated;

    [SerializeField]
    private bool multiCamp;

    // Start is called before the first frame update
    void Start()
    {
        // Cached here for Update's PlayOneShot; without an AudioSource, activation would throw.
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!multiCamp)
        {
            if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
            {
                fire.SetActive(true);
                fire.transform.DOScale(new Vector3(fireSize, fireSize, fireSize), 0.3f).SetEase(Ease.OutBack);
                source.PlayOneShot(spawnSound, 0.7f);

                activated = true;
            }
        }
        else
        {
            if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && tent2.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
            {
                fire.SetActive(true);
                fire.transform.DOScale(new Vector3(fireSize, fireSize, fireSize), 0.3f).SetEase(Ease.OutBack);
                source.PlayOneShot(spawnSound, 0.7f);

                activated = true;
            }
        }
       
    }
}
