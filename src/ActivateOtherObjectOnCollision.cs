/*
 * Reacts to physics contacts from one object, matched by its name. A trigger entry by that object
 * at the required ScaleObject size shows activateObject. A solid collision by it shows
 * activateObject and hides deactivateObject. Both paths play triggerClip.
 */
using UnityEngine;

public class ActivateOtherObjectOnCollision : MonoBehaviour
{
    [SerializeField] private string objectName;
    [SerializeField] private int requiredSize;
    [SerializeField] private GameObject activateObject;
    [SerializeField] private GameObject deactivateObject;
    [SerializeField] private AudioClip triggerClip;
    AudioSource source;

    GameObject managerObject;
    GameManagerWorld manager;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        source = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider col)
    {
        // The name is compared first, so GetComponent<ScaleObject> is only read for the named
        // object, which must carry a ScaleObject.
        if(col.gameObject.name == objectName && col.gameObject.GetComponent<ScaleObject>().GetSize() == requiredSize)
        {
            source.PlayOneShot(triggerClip, 0.7f);
            activateObject.SetActive(true);
        }
    }

    private void OnCollisionEnter(Collision col)
    { 
        // This path runs only when deactivateObject is assigned, and it does not check size.
        if(col.gameObject.name == objectName && deactivateObject)
        {
            source.PlayOneShot(triggerClip, 0.7f);
            activateObject.SetActive(true);
            deactivateObject.SetActive(false);
        }
    }
}
