/*
 * Points the GameManager's shared AudioSource at this object's clip and plays it at Start; when
 * changeOnEnable is set, it restarts the clip on the first Update after each enable.
 */
using UnityEngine;

public class Ambience : MonoBehaviour
{
    [SerializeField] AudioClip clip;
    AudioSource source;
    GameObject managerObject;
    GameManagerWorld manager;
    [SerializeField] bool changeOnEnable;
    bool activated;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.Find("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        source = managerObject.GetComponent<AudioSource>();
        source.clip = clip;
        source.Play();
    }

    // Update is called once per frame
    void Update()
    {
        // activated starts false, so with changeOnEnable the clip also restarts on the first
        // Update, right after Start played it.
        if (changeOnEnable && activated == false)
        {
            OnEnableChange();
            activated = true;
        }
    }

    public void OnEnableChange()
    {
        source.clip = clip;
        source.Play();
    }

    private void OnEnable()
    {
        // OnEnable re-arms Update instead of playing directly, because on the first enable Start
        // has not yet cached source.
        if (changeOnEnable)
        {
            activated = false;
        }
    }
}
