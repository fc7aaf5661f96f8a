/*
 * Shows or hides a set of objects once, depending on whether the manager's tortoise list has
 * reached the required count read at Start.
 */
using UnityEngine;

public class AllTortoisesSecrets : MonoBehaviour
{
    [SerializeField] GameObject[] objects;
    int requiredTortoises;
    GameManagerWorld manager;
    GameObject managerObject;
    bool activated;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        requiredTortoises = manager.GetNeededTortoises();
    }

    // Update is called once per frame
    void Update()
    {

        // The first frame decides the outcome because either branch sets activated. For example,
        // with 5 required and 3 present every object is hidden, and later gains never show them.
        // With an empty array, activated stays false and the check repeats every frame.
        if (manager.GetTortoises().Count >= requiredTortoises && activated == false)
        {
            foreach (GameObject g in objects)
            {
                g.SetActive(true);
                activated = true;
            }
        }
        else if (manager.GetTortoises().Count != requiredTortoises && activated == false)
        {
            foreach (GameObject g in objects)
            {
                g.SetActive(false);
                activated = true;
            }
        }
    }
}
