using UnityEngine;
using UnityEngine.SceneManagement;

public class StartUpScript : MonoBehaviour
{
    private GameObject manager;

    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.FindGameObjectWithTag("GameManager");
    }


    /// <summary>
    /// Loads the main menu on the first physics step, so this scene serves only as a start-up stop.
    /// </summary>
    void FixedUpdate()
    {
        SceneManager.LoadScene("Main Menu");
    }
}
