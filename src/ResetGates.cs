/*
 * Each frame, while the portal's GetCantScale() returns false and the ship's GetCanFly() returns
 * true, it cancels the ship's tweens. It then puts the ship at this object's position and sets its
 * scale back to 1 at once. This keeps the ship parked here until one of those conditions changes.
 */
using UnityEngine;
using DG.Tweening;

public class ResetGates : MonoBehaviour
{
   [SerializeField]
    private GameObject portal;
    [SerializeField]
    private GameObject ship;
    private GameManagerWorld manager;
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
        if (portal.GetComponent<ScaleObject>().GetCantScale() == false && ship.GetComponent<Spaceship>().GetCanFly() == true)
        {
            ship.transform.DOKill();
            ship.transform.position = this.gameObject.transform.position;
            ship.transform.DOScale(new Vector3(1f,1f,1f), 0f);
        }
    }
}
