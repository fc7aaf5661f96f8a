/*
 * Drives a trailer title sequence by hand. F1 to F4 each pop in the next piece of text or imagery
 * with a short OutBack scale tween and a sound, so the presenter controls the pace.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class TrailerIntro : MonoBehaviour
{
    public GameObject sizeable;
    public GameObject otherText;
    public GameObject puzzle;
    public GameObject explore;
    public GameObject resize;
    AudioSource source;
    public AudioClip clip;
    
    // Start is called before the first frame update
    void Start()
    {
        // Start must run before Update uses source, and this object needs an AudioSource.
        source = gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {
        //Text for intro is typed, when pressed move on the next text is on screen.
        if (Input.GetKeyDown(KeyCode.F1))
        {
            sizeable.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.OutBack);
            source.PlayOneShot(clip, 0.7f);
        }

        if (Input.GetKeyDown(KeyCode.F2))
        {
            otherText.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.OutBack);
            puzzle.SetActive(true);
            source.PlayOneShot(clip, 0.7f);
        }

        // F2 to F4 grow otherText to scale 1, 2 and 3 and swap puzzle, explore and resize. Each
        // key is checked on its own, so pressing keys out of order or twice just replays that
        // step.
        if (Input.GetKeyDown(KeyCode.F3))
        {
            otherText.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f).SetEase(Ease.OutBack);
            puzzle.SetActive(false);
            explore.SetActive(true);
            source.PlayOneShot(clip, 0.7f);
        }

        if (Input.GetKeyDown(KeyCode.F4))
        {
            otherText.transform.DOScale(new Vector3(3f, 3f, 3f), 0.2f).SetEase(Ease.OutBack);
            explore.SetActive(false);
            resize.SetActive(true);
            source.PlayOneShot(clip, 0.7f);
        }

    }
}
