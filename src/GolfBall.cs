/*
 * Runs one spawned golf ball from pop-in to removal. Awake tweens it up to normalSize, renames it,
 * plays the spawn sound and finds the spawner, layer and "Objects" objects by name; Awake throws
 * if the spawner object is absent. Touching the bottom layer, hitting layer 9 with destroyOnHit
 * set, or a RespawnBall call shrinks it over 0.5 s, calls SetSpawned and destroys it. The marked
 * flag stops the collision paths from repeating this.
 */
using DG.Tweening;
using UnityEngine;

public class GolfBall : MonoBehaviour
{
    private BallSpawner spawner;
    private GameObject spawnerObject;
    private AudioSource source;

    [SerializeField] private string spawnerName = "SpawnLocation";
    [SerializeField] private AudioClip golfBallSound, spawnSound;
    [SerializeField] private bool destroyOnHit;
    [SerializeField] private string objectName;
    [SerializeField] private float normalSize;
    [SerializeField] private bool secretGolfBall;

    private GameObject objects, layer;
    [SerializeField] private string layerName;

    bool marked;

    void Awake()
    {
        gameObject.transform.DOScale(new Vector3(normalSize, normalSize, normalSize), 0.3f).SetEase(Ease.OutBack);

        // GolfHole only reacts to an object named "GolfBall", so objectName decides whether a hole
        // accepts this ball.
        gameObject.name = objectName;

        spawnerObject = GameObject.Find(spawnerName);
        spawner = spawnerObject.GetComponent<BallSpawner>();

        source = gameObject.GetComponent<AudioSource>();
        source.PlayOneShot(spawnSound, 0.7f);

        layer = GameObject.Find(layerName);

        objects = GameObject.Find("Objects");
    }

    private void OnCollisionEnter(Collision col)
    {
        // Either the name or the tag "BottomLayer" counts, and each only while the ball is
        // unmarked.
        if (col.gameObject.name == "BottomLayer" && marked == false || col.gameObject.tag == "BottomLayer" && marked == false)
        {
            gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.5f);

            spawner.SetSpawned();
            Destroy(gameObject, 0.5f);

            marked = true;
        }

        if (destroyOnHit == true && col.gameObject.layer == 9 && marked == false)
        {
            gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.5f);

            spawner.SetSpawned();
            Destroy(gameObject, 0.5f);

            marked = true;
        }

        if (col.gameObject.layer == 12 || col.gameObject.layer == 9)
        {
            source.PlayOneShot(golfBallSound, 0.7f);
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if(col.gameObject == layer)
        {
            gameObject.transform.parent = objects.transform;
        }
    }

    public void RespawnBall()
    {
        gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.5f);

        spawner.SetSpawned();
        Destroy(gameObject, 0.5f);
        // Disabling the collider stops further collisions and triggers during the 0.5 s before the
        // object is destroyed.
        gameObject.GetComponent<Collider>().enabled = false;

        marked = true;
    }
}
