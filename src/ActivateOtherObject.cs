using UnityEngine;

public class ActivateOtherObject : MonoBehaviour
{
    [Header("Normal Parameters")]
    public int activateCounter = 0;
    //Counts how many activations there have been
    [SerializeField] private int neededToActivate;
    //Tells if it is ready to be activated
    [SerializeField] private GameObject gObject;
    //Objects that is going to be activated
    [SerializeField] private AudioClip plusClip;
    [SerializeField] private AudioClip completeClip;
    AudioSource source;

    [Header("Special parameters")]
    [SerializeField] private GameObject unblockObject;
    //Any other blocking object
    [SerializeField] private bool needsActivasion;
    //Checks if object at start is inactive
    [SerializeField] private bool replace;
    //Tells if the gObject is gonna replace the object itself

    bool activated;

    GameObject managerObject;
    GameManagerWorld manager;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        source = GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // Exact equality is checked once per physics step. With neededToActivate 3, a counter that
        // reaches 4 before the step never fires. A target of 0 fires on the first step.
        if(activateCounter == neededToActivate && !activated && !needsActivasion)
        {
            gObject.GetComponent<SecretActivate>().activateReveal();
            source.PlayOneShot(completeClip, 0.7f);
            activated = true;

            // A blocking object is reset only if it is currently revealed.
            if (unblockObject)
            {
                if (unblockObject.GetComponent<SecretActivate>().isRevealed())
                {
                    unblockObject.GetComponent<SecretActivate>().reset();
                }
            }
        }else if (activateCounter == neededToActivate && !activated && needsActivasion && replace)
        {
            // gObject is activated before activateReveal is called on it. This object then
            // disables itself, which also stops FixedUpdate.
            gObject.SetActive(true);
            source.PlayOneShot(completeClip, 0.7f);
            gObject.GetComponent<SecretActivate>().activateReveal();
            activated = true;

            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// There is no upper cap, and the plus sound plays on every call, even past the target.
    /// </summary>
    public void CounterPlus()
    {
        activateCounter++;
        source.PlayOneShot(plusClip, 0.7f);
    }

    public void CounterMin()
    {
        // The counter floors at 0, and no sound plays.
        if(activateCounter > 0)
        {
            activateCounter--;
        }
    }
}
