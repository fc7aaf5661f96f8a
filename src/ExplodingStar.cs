/*
 * Turns a star into a black hole once the player shrinks it to ScaleObject size 0. In a single
 * Update it silences the ambient object, plays the explosion sound and particles, shakes the
 * camera and locks the star against further scaling and selection. It then collapses the star and
 * grows the black hole to blackHoleSize. With secretLevelUnlocker set, the same sequence runs but
 * calls AddSecretLevel.DoAddSecret instead of growing blackHoleParticles.
 */
using UnityEngine;
using DG.Tweening;

public class ExplodingStar : MonoBehaviour
{
    [SerializeField]
    private GameObject blackHole;

    [SerializeField]
    private GameObject particles;

    [SerializeField]
    private GameObject cam;

    [SerializeField]
    private GameObject ambient;

    [SerializeField]
    private ParticleSystem explosion;

    [SerializeField]
    private AudioClip explosionClip;

    [SerializeField]
    private GameObject blackHoleParticles;

    /// <summary>
    /// Uniform scale the black hole tweens to over one second; for example, 3 gives a scale of (3,
    /// 3, 3).
    /// </summary>
    [SerializeField]
    private float blackHoleSize;

    [SerializeField]
    private bool secretLevelUnlocker;

    /// <summary>
    /// Set after the sequence, so it plays only once even though size stays 0 on later frames.
    /// </summary>
    private bool activated;

    private GameManagerWorld manager;

    private GameObject managerObject;

    private void Start()
    {
        // The scene needs an object tagged GameManager with a GameManagerWorld component,
        // otherwise Start throws.
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    void Update()
    {
        //Als size 0 dan stopt ambient sound, particles, camera shake etc. Pakkend filmpje
        if (!secretLevelUnlocker && this.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && !activated)
        {
            ambient.SetActive(false);
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(explosionClip, 0.7f);
            explosion.Play();
            // Shakes for 1 second with strength 1, vibrato 10 and randomness 90, fading out at the
            // end.
            cam.transform.DOShakePosition(1, 1, 10, 90, fadeOut: true);
            this.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            this.gameObject.GetComponent<ScaleObject>().CantSelectSet();
            this.gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 1f).SetEase(Ease.OutBack);
            blackHole.SetActive(true);
            blackHole.transform.DOScale(new Vector3(blackHoleSize, blackHoleSize, blackHoleSize), 1f);
            particles.SetActive(true);
            blackHoleParticles.transform.DOScale(new Vector3(1, 1, 1), 8f);

            activated = true;
        }

        else if (secretLevelUnlocker && this.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && !activated)
        {
            ambient.SetActive(false);
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(explosionClip, 0.7f);
            explosion.Play();
            cam.transform.DOShakePosition(1, 1, 10, 90, fadeOut: true);
            this.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            this.gameObject.GetComponent<ScaleObject>().CantSelectSet();
            this.gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 1f).SetEase(Ease.OutBack);
            blackHole.SetActive(true);
            blackHole.transform.DOScale(new Vector3(blackHoleSize, blackHoleSize, blackHoleSize), 1f);
            particles.SetActive(true);
            this.gameObject.GetComponent<AddSecretLevel>().DoAddSecret();

            activated = true;
        }
    }
}
