/*
 * Keeps this statue on point at every physics step until it is first picked up. After that it
 * stops following for good and activates col. Setting doesntFollow in the inspector turns off the
 * following from the start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Movestatue : MonoBehaviour
{
    [SerializeField]
    GameObject point;
    [SerializeField] 
    GameObject col;

    bool dontfollow;

    [SerializeField] 
    bool doesntFollow;

    void FixedUpdate()
    {
        if (gameObject.GetComponent<ScaleObject>().isPickedUp())
        {
            dontfollow = true;
            col.SetActive(true);
        }
        
        if (!dontfollow && !doesntFollow)
        {
            gameObject.transform.position = point.transform.position;
        }
    }
}
