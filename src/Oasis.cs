/*
 * Follows the tree's size each physics step: at size 0 it starts a 15-second scale tween of this
 * object toward (2, 2, 0), plays evaporation particles and a sizzle, and the first time also shows
 * the clouds with a pop-in tween. At size 1 or 2 the tween is killed and the particles stop, so
 * evaporation pauses and later resumes from the current scale. Once the z scale drops below 2.5
 * the object is destroyed.
 */
using UnityEngine;
using DG.Tweening;

public class Oasis : MonoBehaviour
{
    [SerializeField] private GameObject tree;
    [SerializeField] private GameObject clouds;
    [SerializeField] private ParticleSystem evaporationHigh;

    private AudioSource source;
    [SerializeField] private AudioClip sizzlingWater;
    private bool cloudsFormed;
    private bool activated;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // activated keeps the tween and sound from restarting every step while the size stays 0;
        // growing the tree clears it, so a later shrink starts them again.
        if (tree.GetComponent<ScaleObject>().GetSize() == 0 && !activated)
        {
            gameObject.transform.DOScale(new Vector3(2f, 2f, 0f), 15f);
            evaporationHigh.Play();

            source.PlayOneShot(sizzlingWater, 0.3f);

            if (!cloudsFormed)
            {
                clouds.SetActive(true);
                clouds.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.5f).SetEase(Ease.OutBack);
                cloudsFormed = true;
            }

            activated = true;
        }
        else if (tree.GetComponent<ScaleObject>().GetSize() == 1)
        {
            DOTween.Kill(gameObject.transform);
            evaporationHigh.Stop();
            activated = false;
        }
        else if (tree.GetComponent<ScaleObject>().GetSize() == 2)
        {
            DOTween.Kill(gameObject.transform);
            evaporationHigh.Stop();
            activated = false;
        }

        // Because the tween drives z toward 0, the oasis is removed partway through the 15 seconds
        // if the tree stays at size 0 long enough for z to pass 2.5.
        if(gameObject.transform.localScale.z < 2.5)
        {
            Destroy(gameObject);
        }
    }
}
