/*
 * When obj enters this trigger at size 2 and is not held, it is launched with force (0, 30000,
 * 10000). This object then shrinks to scale 0.001, the hit clip plays and the ship's
 * SetCanFly(true) allows portal flights. `activated` limits this to one hit.
 */
using UnityEngine;
using DG.Tweening;

public class Worm : MonoBehaviour
{
    [SerializeField]
    private GameObject ship;
    [SerializeField]
    private GameObject obj;
    [SerializeField]
    private AudioClip alienHit;

    private bool activated;

    void OnTriggerEnter(Collider col)
    {
        if ((col.gameObject == obj) && (obj.GetComponent<ScaleObject>().GetSize() == 2) && (obj.GetComponent<ScaleObject>().isPickedUp() == false) && activated == false)
        {
            obj.GetComponent<Rigidbody>().AddForce(new Vector3(0, 30000, 10000));
            this.gameObject.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.5f);
            ship.GetComponent<Spaceship>().SetCanFly(true);
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(alienHit, 0.7f); 
            activated = true; 
        }
    }
}
