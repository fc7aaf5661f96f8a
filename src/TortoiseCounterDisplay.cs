/*
 * Each frame, shows how many entries the manager's tortoise list holds, writing the count into the
 * assigned TextMeshPro text.
 */
using UnityEngine;
using TMPro;

public class TortoiseCounterDisplay : MonoBehaviour
{
    private GameManagerWorld manager;
    private GameObject managerObject;

    [SerializeField] private TextMeshProUGUI counter;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    void Update()
    {
        // Uses the list's current Count, so the display follows additions and removals from the
        // next frame on.
        counter.SetText(manager.GetTortoises().Count.ToString());
    }

}
