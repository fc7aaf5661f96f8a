/*
 * Clicking the cat once plays smoke and laugh sounds together, starts the smoke particles, shrinks
 * it almost to nothing over 0.3 seconds and triggers an achievement through the GameManager
 * object.
 */
using UnityEngine;
using DG.Tweening;

public class Cat : MonoBehaviour
{
    private GameManagerWorld manager;
    private GameObject managerObject;
    [SerializeField] private AudioClip laughSound;
    [SerializeField] private AudioClip smokeSound;
    [SerializeField] private ParticleSystem smoke;
    private bool done;
    // Start is called before the first frame update
    void Start()
    {
        // The click later reaches the achievement through this tagged object, so it must exist
        // when Start runs.
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    private void OnMouseDown()
    {
        // The done flag makes the whole effect happen only on the first click.
        if (!done)
        {
            //play 2 sounds
            gameObject.GetComponent<AudioSource>().PlayOneShot(smokeSound, 0.7f);
            gameObject.GetComponent<AudioSource>().PlayOneShot(laughSound, 0.7f);

            smoke.Play();

            //dotween shrink Cat
            gameObject.transform.DOScale(new Vector3(0.0001f, 0.0001f, 0.0001f), 0.3f);

            managerObject.GetComponent<SteamAchievements>().Ach10();
            done = true;
        }
    }
}
