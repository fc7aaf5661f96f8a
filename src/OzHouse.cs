/*
 * Caches the GameManagerWorld component from the object tagged GameManager at start. It checks
 * whether the entering collider is tornadoPoint, and that branch takes no action.
 */
using UnityEngine;

public class OzHouse : MonoBehaviour
{
    [SerializeField] private GameObject tornadoPoint;
    GameObject managerObject;
    GameManagerWorld manager;
    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject == tornadoPoint)
        {
        }
    }
}
