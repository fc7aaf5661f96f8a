/*
 * Completes a hole when an object named "GolfBall" is inside its trigger. The ball is destroyed,
 * two sounds play, the flag tweens along local Z, the pole shakes and confetti plays. The
 * activated flag makes this happen only once per hole. A secretStarter hole then reports one
 * completed golf level to GameManagerWorld and calls ButtonLevelSelect on the canvas SaveGame. An
 * ordinary hole instead calls SetCantSpawn on the optional spawner beforehand, pops up and
 * launches the pillar, and then calls SetSpawned. Start must run first, because it finds the
 * manager by the "GameManager" tag.
 */
using DG.Tweening;
using UnityEngine;

public class GolfHole : MonoBehaviour
{
    private GameManagerWorld manager;
    private GameObject managerObject;

    [SerializeField] private GameObject pillar, flag, flagPole, canvas;
    [SerializeField] private float tweenValue, tweenSpeed;

    [SerializeField] private GameObject spawner;

    private AudioSource source;

    [SerializeField] private AudioClip completeSound, correctSound;
    [SerializeField] ParticleSystem confetti;

    private bool activated;
    [SerializeField] bool secretStarter;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();

        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    /// <summary>
    /// OnTriggerStay runs on each physics step while the ball is inside, so a ball already resting
    /// in the trigger still counts.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.name == "GolfBall" && activated == false && secretStarter == true)
        {
            Destroy(col.gameObject);

            source.PlayOneShot(completeSound, 0.5f);
            source.PlayOneShot(correctSound, 0.7f);

            flag.transform.DOLocalMoveZ(tweenValue, tweenSpeed);

            flagPole.transform.DOShakeRotation(1f, 30f, 10, 30f, true);

            confetti.Play();

            manager.SetCompletedGolfCounter(1);
            manager.SetGolfLevels(true);

            canvas.GetComponent<SaveGame>().ButtonLevelSelect();

            activated = true;
        }
        else if (col.gameObject.name == "GolfBall" && activated == false && secretStarter == false)
        {
            // spawner is optional, and the Unity object check skips both spawner calls when it is
            // unassigned.
            if(spawner)
            {
                spawner.GetComponent<BallSpawner>().SetCantSpawn();
            }

            Destroy(col.gameObject);

            source.PlayOneShot(completeSound, 0.5f);
            source.PlayOneShot(correctSound, 0.7f);

            flag.transform.DOLocalMoveZ(tweenValue, tweenSpeed);

            flagPole.transform.DOShakeRotation(1f, 30f, 10, 30f, true);

            pillar.SetActive(true);
            pillar.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.5f).SetEase(Ease.OutBack);

            // The force uses the default ForceMode.Force, so it is applied once, mostly upward
            // with some push along +X.
            pillar.GetComponent<Rigidbody>().AddForce(4000f, 10000f, 0f);

            confetti.Play();

            if (spawner)
            {
                spawner.GetComponent<BallSpawner>().SetSpawned();
            }

            activated = true;
        }
    }
}
