/*
 * Rewards placing one particular object, at one exact size, inside this trigger. The object is
 * fixed in place, two sounds and confetti play, the GameManager records the secret and turns on
 * secret levels, and the canvas's SaveGame switches to level select. DoAddSecret gives the same
 * reward without any object check. Start must run first to cache the manager and the audio source.
 */
using UnityEngine;

public class AddSecretLevel : MonoBehaviour
{
    GameManagerWorld manager;
    GameObject managerObject;
    [SerializeField] Canvas canvas;
    [SerializeField] GameObject secretObject;
    [SerializeField] int neededSize;
    [SerializeField] int secret;
    AudioSource source;
    [SerializeField] AudioClip correctSound;
    [SerializeField] AudioClip toeterSound;
    [SerializeField] ParticleSystem confetti;
    public bool activated;
    [SerializeField] int achNumber;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        source = gameObject.GetComponent<AudioSource>();
    }

    void OnTriggerStay(Collider col)
    {
        // Either the object itself or a child collider whose direct parent is the object counts.
        // The size must equal neededSize exactly, and the reward fires only while activated is
        // false.
        if (col.gameObject == (secretObject) && secretObject.GetComponent<ScaleObject>().GetSize() == neededSize & activated == false || col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == (secretObject) && secretObject.GetComponent<ScaleObject>().GetSize() == neededSize && activated == false)
        {
            // Moving the object to this trigger's position and making its Rigidbody kinematic
            // holds it in place.
            secretObject.transform.position = gameObject.transform.position;
            secretObject.GetComponent<Rigidbody>().isKinematic = true;
            secretObject.GetComponent<ScaleObject>().cantScaleSet();
            secretObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            source.PlayOneShot(correctSound, 0.7f);
            source.PlayOneShot(toeterSound, 0.7f);
            confetti.Play();
            manager.ResetComplete();
                manager.AddSecret(secret);
            manager.SetSecretLevels(true);
            canvas.GetComponent<SaveGame>().ButtonLevelSelect();
            UnlockAch();
            // This is set last so later OnTriggerStay frames skip the reward; because it is
            // public, clearing it elsewhere re-arms the trigger.
            activated = true;
        }
    }

    public void UnlockAch()
    {
        // Only achNumber 1 maps to an achievement; any other value unlocks nothing.
        if (achNumber == 1)
        {
            managerObject.GetComponent<SteamAchievements>().Ach5();
        }
    }

    /// <summary>
    /// This runs the same reward sequence as the trigger path, but it does not move the object or
    /// set activated, so each call repeats it.
    /// </summary>
    public void DoAddSecret()
    {
        source.PlayOneShot(correctSound, 0.7f);
        source.PlayOneShot(toeterSound, 0.7f);
        confetti.Play();
        manager.ResetComplete();
        manager.AddSecret(secret);
        manager.SetSecretLevels(true);
        canvas.GetComponent<SaveGame>().ButtonLevelSelect();
        UnlockAch();
    }
}
