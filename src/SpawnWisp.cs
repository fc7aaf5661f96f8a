/*
 * On its first frame, spawns one wisp rotated -90 degrees on X and pushes it straight up.
 */
using UnityEngine;

public class SpawnWisp : MonoBehaviour
{
    [SerializeField] private GameObject wisp;
    private bool spawned = false;

    void Update()
    {
        if (!spawned)
        {
            GameObject spawnedWisp = Instantiate(wisp, transform.position, Quaternion.Euler(-90, 0, 0));
            spawnedWisp.GetComponent<Rigidbody>().AddForce(new Vector3(0, 1000, 0));
            // Stays true, so later frames spawn nothing more.
            spawned = true;
        }
    }
}
