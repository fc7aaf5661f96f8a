/*
 * When this object's collider is clicked, activates the assigned pippin icons object and tells the
 * manager to add a background pippin.
 */
using UnityEngine;

public class UnlockBackgrounds : MonoBehaviour
{
    private GameManagerWorld manager;
    private GameObject managerObject;

    [SerializeField] private GameObject pippinIcons;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    private void OnMouseDown()
    {
        // Runs on every click, so repeated clicks call AddBackgroundPippin again each time.
        pippinIcons.SetActive(true);
        manager.AddBackgroundPippin();
    }
}
