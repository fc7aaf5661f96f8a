using UnityEngine;

/// <summary>
/// Sits on the object named "SpawnLocation". It spawns a golf ball here whenever none is out: at
/// the start, and again after the ball reports it is gone through SetSpawned. Once the hole is
/// done, SetCantSpawn stops it for good.
/// </summary>
public class BallSpawner : MonoBehaviour
{
    [SerializeField] private GameObject golfBall;
    [SerializeField] private string ballName = "GolfBall";

    private bool spawned;
    private bool cantSpawn;

    // Start is called before the first frame update
    void Start()
    {
        // A ball already placed in the scene names itself in its Awake, so it counts as out.
        if (GameObject.Find(ballName))
        {
            spawned = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!spawned && !cantSpawn)
        {
            Instantiate(golfBall, gameObject.transform.position, gameObject.transform.rotation);
            spawned = true;
        }
    }

    /// <summary>
    /// The ball is gone, so the next one spawns on the next frame unless spawning has stopped.
    /// </summary>
    public void SetSpawned()
    {
        spawned = false;
    }

    /// <summary>
    /// The hole is done. GolfHole calls this before SetSpawned, so no ball comes after it.
    /// </summary>
    public void SetCantSpawn()
    {
        cantSpawn = true;
    }
}
