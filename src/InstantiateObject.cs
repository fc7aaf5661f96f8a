/*
 * Spawns one copy of gObject at this object's position and rotation on start.
 */
using UnityEngine;

public class InstantiateObject : MonoBehaviour
{
    [SerializeField] private GameObject gObject;

    private void Start()
    {
        Instantiate(gObject, transform.position, transform.rotation);
    }
}
