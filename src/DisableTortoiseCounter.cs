using UnityEngine;

public class DisableTortoiseCounter : MonoBehaviour
{
    GameManagerWorld manager;
    GameObject managerObject;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    // Update is called once per frame
    void Update()
    {
        // Hides this object once exactly one secret is unlocked; after deactivation Update stops
        // running.
        if (manager.GetUnlockedSecrets() == 1)
        {
            gameObject.SetActive(false);
        }
    }
}
