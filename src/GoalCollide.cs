/*
 * When goalObject enters this trigger, it is parented under this object and its scaling is
 * disabled. From the next physics step on, goalObject is hidden and scaleObject is frozen and
 * animated.
 */
using UnityEngine;

public class GoalCollide : MonoBehaviour
{
    [SerializeField] private GameObject goalObject;
    [SerializeField] private GameObject scaleObject;

    bool collided;

    private void FixedUpdate()
    {
        // collided is never cleared, so these three calls repeat on every physics step.
        if (collided)
        {
            goalObject.SetActive(false);
            scaleObject.GetComponent<ScaleObject>().enabled = false;
            scaleObject.GetComponent<Animator>().SetBool("collided", true);
        }
    }
    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject == goalObject)
        {
            goalObject.GetComponent<Transform>().SetParent(gameObject.transform);
            goalObject.GetComponent<ScaleObject>().enabled = false;
            collided = true;
        }
    }
}
