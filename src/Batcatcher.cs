/*
 * Swaps an incoming object named "Bat" for the stored bat: on trigger entry it destroys the
 * incoming one, enables the stored one, spawns a pillar copy at the spawn point and shakes the
 * thorns.
 */
using UnityEngine;
using DG.Tweening;

public class Batcatcher : MonoBehaviour
{
    [SerializeField] private GameObject bat, pillar, pillarSpawnLocation, thorns;

    private bool activated;

    private void Update()
    {
        if(activated == false)
        {
            // Layer 14 is reapplied every frame, but only until the first catch sets activated.
            gameObject.layer = 14;
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == "Bat")
        {
            Destroy(col.gameObject);

            bat.SetActive(true);
            Instantiate(pillar, pillarSpawnLocation.transform.position, pillar.transform.rotation);

            thorns.transform.DOPunchRotation(new Vector3(0f, 20f, 0f), 0.3f, 10, 90f);

            activated = true;
        }
    }
}
