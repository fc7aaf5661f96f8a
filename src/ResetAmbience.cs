/*
 * Restarts the GameManager's AudioSource with the mine ambience each time doorSound becomes
 * inactive in the hierarchy. `done` allows one restart per inactive spell. It is cleared when
 * doorSound becomes active again, so the next deactivation plays the ambience again.
 */
using UnityEngine;

public class ResetAmbience : MonoBehaviour
{
    [SerializeField]
    private GameObject doorSound;
    [SerializeField]
    private AudioClip mineAmbience;

    private GameManagerWorld manager;
    GameObject managerObject;
    private bool done;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    // Update is called once per frame
    void Update()
    {
        if (doorSound.activeInHierarchy == false && done == false)
        {
            managerObject.GetComponent<AudioSource>().clip = mineAmbience;
            managerObject.GetComponent<AudioSource>().Play();
            done = true;
        }
        if (done == true && doorSound.activeInHierarchy == true)
        {
            done = false;
        }
    }
}
