using UnityEngine;

public class ResetActiveObj : MonoBehaviour
{
    private GameManagerWorld manager;
    GameObject managerObject;
    private bool activated;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged "GameManager" that carries GameManagerWorld.
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    // Update is called once per frame
    void Update()
    {
        // Clears the manager's active object on the first frame after each enable.
        if (activated == false)
        {
            manager.ResetActiveObject();
            manager.SetActiveObject(null);
            activated = true;
        }
    }
    void OnEnable()
    {
        // Re-arms the one-shot, so every re-enable clears it again.
        activated = false;
    }
}
