/*
 * Drives a day/dusk/night cycle from this object's ScaleObject size (0, 1, 2) and a winter/normal
 * season from the sun's size. Particles follow the sun's size. A cold/warm latch swaps the
 * manager's music, the moon's interaction and the pillar lock only when the season flips. A second
 * latch of day, dusk and night flags rebuilds lighting and hides or raises the sun and moon only
 * on the frame the cycle size changes. All of this is polled in Update.
 */
using UnityEngine;
using DG.Tweening;

public class PharosCampfire : MonoBehaviour
{
    [SerializeField] private GameObject moon;
    [SerializeField] private GameObject sun;
    [SerializeField] private GameObject dayLight;
    [SerializeField] private GameObject nightLight;
    [SerializeField] private GameObject duskLight;
    [SerializeField] private GameObject lighthouse;
    [SerializeField] private GameObject lighthouseWalls;
    [SerializeField] private AudioClip normal;
    [SerializeField] private AudioClip winter;
    [SerializeField] private GameObject winterParticles;
    [SerializeField] private GameObject fallParticles;
    [SerializeField] private GameObject summerParticles;
    [SerializeField] private GameObject pillar;

    /// <summary>
    /// Each cycle branch below sets its own flag and clears the other two. The branch then stays
    /// quiet until the size changes, and can fire again when the size comes back.
    /// </summary>
    private bool day = false;
    private bool night = false;
    private bool dusk = false;
    /// <summary>
    /// warm and cold both start false, so the first Update at any sun size of 0 or above runs one
    /// season branch and starts the music.
    /// </summary>
    private bool warm = false;
    private bool cold = false;

    GameObject managerObject;
    GameManagerWorld manager;

    // Start is called before the first frame update
    void Start()
    {
        // Found by name rather than tag, so the manager object must be named exactly GameManager.
        managerObject = GameObject.Find("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    // Update is called once per frame
    void Update()
    {

        // Particles for sizes 1 and 2 are set on every frame. Winter particles at size 0 are set
        // only when the cold branch below first runs.
        if (sun.GetComponent<ScaleObject>().GetSize() == 1)
        {
            winterParticles.SetActive(false);
            fallParticles.SetActive(true);
            summerParticles.SetActive(false);
        }else if (sun.GetComponent<ScaleObject>().GetSize() == 2)
        {
            winterParticles.SetActive(false);
            fallParticles.SetActive(false);
            summerParticles.SetActive(true);
        }

        // The cold latch keeps the winter clip from restarting each frame, since AudioSource.Play
        // starts playback from the beginning.
        if (sun.GetComponent<ScaleObject>().GetSize() == 0 && !cold)
        {
            manager.GetComponent<AudioSource>().clip = winter;
            manager.GetComponent<AudioSource>().Play();
            winterParticles.SetActive(true);
            fallParticles.SetActive(false);
            summerParticles.SetActive(false);
            moon.GetComponent<TwoObjectInteraction>().SetCantInteract(true);

            // A pillar already activated through PickUpObject is left untouched. Otherwise it is
            // fully frozen: no scaling, selection, pickup or interaction, and a kinematic body.
            if (!pillar.GetComponent<PickUpObject>().GetActivated())
            {
                pillar.GetComponent<ScaleObject>().cantScaleSet();
                pillar.GetComponent<ScaleObject>().CantSelectSet();
                pillar.GetComponent<ScaleObject>().CanNotPickUpSet();
                pillar.GetComponent<Rigidbody>().isKinematic = true;
                pillar.GetComponent<PickUpObject>().SetCantInteract(true);
            }
            warm = false;
            cold = true;
        }
        else if (sun.GetComponent<ScaleObject>().GetSize() >= 1 && !warm)
        {
            manager.GetComponent<AudioSource>().clip = normal;
            manager.GetComponent<AudioSource>().Play();
            moon.GetComponent<TwoObjectInteraction>().SetCantInteract(false);

            // Mirrors the freeze above, restoring the pillar only if it has not been activated.
            if (!pillar.GetComponent<PickUpObject>().GetActivated())
            {
                pillar.GetComponent<ScaleObject>().canScaleSet();
                pillar.GetComponent<ScaleObject>().CanSelect();
                pillar.GetComponent<ScaleObject>().CanPickUpSet();
                pillar.GetComponent<Rigidbody>().isKinematic = false;
                pillar.GetComponent<PickUpObject>().SetCantInteract(false);
            }
            cold = false;
            warm = true;
        }


        // Cycle size 0 is day. The moon is shrunk, dropped to y 2 and locked. The sun is raised to
        // y 12 and restored to the scale of its own size.
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 0 && day == false)
        {
            // Killing running tweens first stops an earlier move or scale from competing with the
            // new ones when the cycle changes quickly.
            sun.transform.DOKill();
            moon.transform.DOKill();
            // Day and dusk share this ambient colour; night sets a different one.
            RenderSettings.ambientLight = new Color32(231, 183, 255, 255);
            dayLight.SetActive(true);
            duskLight.SetActive(false);
            nightLight.SetActive(false);

            // A near-zero scale hides the moon while leaving the GameObject active.
            moon.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            moon.transform.DOMoveY(2f, 0.1f);
            moon.GetComponent<ScaleObject>().cantScaleSet();
            moon.GetComponent<ScaleObject>().CantSelectSet();

            // The sun returns at the scale of its remembered size; for example, a sun at size 2
            // before dusk comes back big. A size outside 0–2 would be raised but neither rescaled
            // nor unlocked.
            if(sun.GetComponent<ScaleObject>().GetSize() == 0)
            {
                sun.transform.DOMoveY(12, 0.3f);
                sun.GetComponent<ScaleObject>().DoScaleSmall();
                sun.GetComponent<ScaleObject>().canScaleSet();
                sun.GetComponent<ScaleObject>().CanSelect();
            }
            else if (sun.GetComponent<ScaleObject>().GetSize() == 1)
            {
                sun.transform.DOMoveY(12, 0.3f);
                sun.GetComponent<ScaleObject>().DoScaleNormal();
                sun.GetComponent<ScaleObject>().canScaleSet();
                sun.GetComponent<ScaleObject>().CanSelect();
            }
            else if (sun.GetComponent<ScaleObject>().GetSize() == 2)
            {
                sun.transform.DOMoveY(12, 0.3f);
                sun.GetComponent<ScaleObject>().DoScaleBig();
                sun.GetComponent<ScaleObject>().canScaleSet();
                sun.GetComponent<ScaleObject>().CanSelect();
            }

            dusk = false;
            night = false;
            day = true;
        }else if (gameObject.GetComponent<ScaleObject>().GetSize() == 1 && dusk == false)
        {
            sun.transform.DOKill();
            moon.transform.DOKill();
            RenderSettings.ambientLight = new Color32(231, 183, 255, 255);
            duskLight.SetActive(true);
            dayLight.SetActive(false);
            nightLight.SetActive(false);

            moon.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            moon.transform.DOMoveY(2f, 0.1f);
            moon.GetComponent<ScaleObject>().cantScaleSet();
            moon.GetComponent<ScaleObject>().CantSelectSet();

            sun.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            sun.transform.DOMoveY(2f, 0.1f);
            sun.GetComponent<ScaleObject>().cantScaleSet();
            sun.GetComponent<ScaleObject>().CantSelectSet();

            night = false;
            day = false;
            dusk = true;
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && night == false)
        {
            sun.transform.DOKill();
            moon.transform.DOKill();
            RenderSettings.ambientLight = new Color32(114, 134, 255, 255);
            nightLight.SetActive(true);
            duskLight.SetActive(false);
            dayLight.SetActive(false);

            sun.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.1f);
            sun.transform.DOMoveY(2f, 0.1f);
            sun.GetComponent<ScaleObject>().cantScaleSet();
            sun.GetComponent<ScaleObject>().CantSelectSet();

            // The moon is restored to its own remembered size, in the same way as the sun at day.
            if (moon.GetComponent<ScaleObject>().GetSize() == 0)
            {
                moon.transform.DOMoveY(12, 0.3f);
                moon.GetComponent<ScaleObject>().DoScaleSmall();
                moon.GetComponent<ScaleObject>().canScaleSet();
                moon.GetComponent<ScaleObject>().CanSelect();
            }
            else if (moon.GetComponent<ScaleObject>().GetSize() == 1)
            {
                moon.transform.DOMoveY(12, 0.3f);
                moon.GetComponent<ScaleObject>().DoScaleNormal();
                moon.GetComponent<ScaleObject>().canScaleSet();
                moon.GetComponent<ScaleObject>().CanSelect();
            }
            else if (moon.GetComponent<ScaleObject>().GetSize() == 2)
            {
                moon.transform.DOMoveY(12, 0.3f);
                moon.GetComponent<ScaleObject>().DoScaleBig();
                moon.GetComponent<ScaleObject>().canScaleSet();
                moon.GetComponent<ScaleObject>().CanSelect();
            }

            dusk = false;
            day = false;
            night = true;
        }
    }
}
