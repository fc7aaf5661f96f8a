/*
 * Ends a warp. StopWarping clears the Animator's "Warp" bool. Then, for the plane number last
 * given by SetPlaneNumber, it shows that plane and hides the other two, and sets the scene's
 * ambient light and the ground material. It also lets the Spaceship fly again through SetFlying
 * and re-enables item dragging on the GameManagerWorld. Spaceship sets the plane number during its
 * warp trigger.
 */
using UnityEngine;

public class Warp : MonoBehaviour
{
    private GameManagerWorld manager;
    GameObject managerObj;
    [SerializeField]
    private GameObject plane0;
    [SerializeField]
    private GameObject plane1;
    [SerializeField]
    private GameObject plane2;
    [SerializeField]
    private GameObject ship;
    [SerializeField]
    private GameObject ground;
    [SerializeField]
    private Material groundMat1;
    [SerializeField]
    private Material groundMat2;
    [SerializeField]
    private Material groundMat3;

    /// <summary>
    /// Defaults to 0. A value other than 0, 1 or 2 makes StopWarping clear the Animator bool and
    /// change nothing else.
    /// </summary>
    private int planeNumber;

    // Start is called before the first frame update
    void Start()
    {
        managerObj = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObj.GetComponent<GameManagerWorld>();
    }

    public void StopWarping()
    {
        this.gameObject.GetComponent<Animator>().SetBool("Warp", false);
        if (planeNumber == 0)
        {
            plane0.SetActive(true);
            plane1.SetActive(false);
            plane2.SetActive(false);
            RenderSettings.ambientLight = new Color32(114, 134, 255, 255);
            ground.GetComponent<Renderer>().material = groundMat1;
            // SetFlying runs before the manager calls, so the portals are unlocked before dragging
            // comes back.
            ship.GetComponent<Spaceship>().SetFlying();
            manager.ResetActiveObject();
            manager.setCanDragItems(true);
        }
        if (planeNumber == 1)
        {
            plane0.SetActive(false);
            plane1.SetActive(true);
            plane2.SetActive(false);
            RenderSettings.ambientLight = new Color32(255, 195, 181, 255);
            ground.GetComponent<Renderer>().material = groundMat2;
            ship.GetComponent<Spaceship>().SetFlying();
            manager.ResetActiveObject();
            manager.setCanDragItems(true);
        }
        if (planeNumber == 2)
        {
            plane0.SetActive(false);
            plane1.SetActive(false);
            plane2.SetActive(true);
            RenderSettings.ambientLight = new Color32(231, 183, 255, 255);
            ground.GetComponent<Renderer>().material = groundMat3;
            ship.GetComponent<Spaceship>().SetFlying();
            manager.ResetActiveObject();
            manager.setCanDragItems(true);
        }
    }
    public void SetPlaneNumber(int newValue)
    {
        planeNumber = newValue;
    }
}
