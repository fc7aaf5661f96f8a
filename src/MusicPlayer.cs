/*
 * Keeps an AudioSource playing music. For background 6 or the Christmas seasonal name it plays a
 * fixed opening clip once; otherwise it starts a random track whenever the source falls silent and
 * music isn't switched off.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    [SerializeField]
    private AudioClip startMusic;
    [SerializeField]
    private AudioClip[] musicTracks;
    private GameManagerWorld manager;
    private GameObject managerObject;
    private bool played;
    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    public AudioClip GetRandomTrack()
    {
        // The int overload excludes the maximum, so indexes 0 to Length - 1 can come up; the array
        // needs at least one clip.
        return musicTracks[Random.Range(0, musicTracks.Length)];
    }

    void FixedUpdate()
    {
        // played is only set here, so this branch runs at most once; otherwise control falls
        // through to the random-track branch.
        if(!played && manager.GetBackground() == 6 || !played && manager.GetSeasonalName() == "Christmas")
        {
            gameObject.GetComponent<AudioSource>().clip = startMusic;
            gameObject.GetComponent<AudioSource>().Play();
            played = true;
        }
        else if(!gameObject.GetComponent<AudioSource>().isPlaying && !manager.GetMusicOff())
        {
            gameObject.GetComponent<AudioSource>().clip = GetRandomTrack();
            gameObject.GetComponent<AudioSource>().Play();
        }
    }

    public void NextTrack()
    {
        gameObject.GetComponent<AudioSource>().clip = GetRandomTrack();
        gameObject.GetComponent<AudioSource>().Play();
    }
}
