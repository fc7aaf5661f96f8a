/*
 * Lets a held UFO lift this meteor. While the UFO is held at size 2 and the meteor stays in
 * ufoPoint's trigger, the meteor becomes kinematic, loses its constraints and tweens to
 * floatPoint. Whenever the UFO is not held, Update makes the meteor non-kinematic and kills its
 * tweens.
 */
using DG.Tweening;
using UnityEngine;

public class MeteorUFO : MonoBehaviour
{
    [SerializeField] 
    GameObject ufoPoint;
    [SerializeField] 
    GameObject UFO;
    [SerializeField] 
    GameObject floatPoint;

    void Update()
    {
        if (!UFO.GetComponent<ScaleObject>().isPickedUp())
        {
            gameObject.GetComponent<Rigidbody>().isKinematic = false;
            gameObject.transform.DOKill();
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject == ufoPoint && UFO.GetComponent<ScaleObject>().GetSize() == 2 && UFO.GetComponent<ScaleObject>().isPickedUp())
        {
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            gameObject.transform.DOMove(floatPoint.transform.position, 0.5f);
        }
    }

    void OnTriggerExit(Collider other)
    {
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
    }
}
