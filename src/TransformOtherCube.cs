/*
 * Teleports the player to the destination and swaps the active camera when the player enters this
 * trigger.
 */
using UnityEngine;

public class TransformOtherCube : MonoBehaviour
{
    [SerializeField] private GameObject destination;
    private GameObject player;
    private Player p;

    [SerializeField] private GameObject activateCamera;
    [SerializeField] private GameObject disableCamera;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        p = player.GetComponent<Player>();
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Moves the object found by tag in Start, not the collider's own object.
            player.transform.position = destination.transform.position;
            // Enabling before disabling means one shared camera in both fields ends up off.
            activateCamera.SetActive(true);
            disableCamera.SetActive(false);
        }
    }
}
