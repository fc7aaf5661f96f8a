/*
 * Acts as a socket for one of two tube pieces. A tube that rests here unheld at size 1 or smaller
 * is snapped to the socket. At exactly size 1, the tube is locked in place, the socket disables
 * itself, and the sprinkler's tube count goes up once.
 */
using UnityEngine;
using DG.Tweening;

public class TubeTrigger : MonoBehaviour
{

    /// <summary>
    /// tube and tube2 are child colliders. Their parents carry the ScaleObject and Rigidbody that
    /// this script reads and changes.
    /// </summary>
    [SerializeField] private GameObject tube;
    [SerializeField] private GameObject tube2;
    /// <summary>
    /// This marker shrinks away once a tube connects.
    /// </summary>
    [SerializeField] private GameObject target;
    [SerializeField] private float rotValue;
    [SerializeField] private bool fixRot;
    AudioSource source;

    [SerializeField] private AudioClip correctSound;

    [SerializeField] private GameObject sprinkler;

    /// <summary>
    /// This guards the one-time connection, so a single socket adds only 1 to the sprinkler count.
    /// </summary>
    bool connected;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject == tube)
        {
            // Size 2 tubes are ignored. Size 0 tubes are snapped to the socket each frame but
            // never connect.
            if (tube.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() <= 1)
            {
                if (!tube.transform.parent.gameObject.GetComponent<ScaleObject>().isPickedUp())
                {
                        // The tube snaps only after release, so the player can still carry it away
                        // until it connects.
                        tube.transform.parent.gameObject.transform.position = gameObject.transform.position;

                        if (tube.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && connected == false)
                        {
                            target.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.3f);
                            // Locking scale, selection and pickup, and making the body kinematic,
                            // keeps the connected tube fixed at size 1 in the socket.
                            tube.transform.parent.gameObject.GetComponent<ScaleObject>().cantScaleSet();
                            tube.transform.parent.gameObject.GetComponent<ScaleObject>().CantSelectSet();
                            tube.transform.parent.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
                            tube.transform.parent.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                            // Turning off this collider ends further stay callbacks for the
                            // socket.
                            gameObject.GetComponent<Collider>().enabled = false;
                            source.PlayOneShot(correctSound, 0.7f);
                            // Each connecting socket adds 1. The sprinkler fires when its count
                            // reaches 3, or 5 for a drainage pipe.
                            sprinkler.GetComponent<Sprinkler>().PlusTube();
                            connected = true;

                        }
                    
                }
            }
        }
        else if (col.gameObject == tube2)
        {
            // This is the same sequence as for the first tube, so either piece can fill this
            // socket.
            if (tube2.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() <= 1)
            {
                if (!tube2.transform.parent.gameObject.GetComponent<ScaleObject>().isPickedUp())
                {
                        tube2.transform.parent.gameObject.transform.position = gameObject.transform.position;

                        if (tube2.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && connected == false)
                        {
                            target.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.3f);
                            tube2.transform.parent.gameObject.GetComponent<ScaleObject>().cantScaleSet();
                            tube2.transform.parent.gameObject.GetComponent<ScaleObject>().CantSelectSet();
                            tube2.transform.parent.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
                            tube2.transform.parent.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                            gameObject.GetComponent<Collider>().enabled = false;
                            source.PlayOneShot(correctSound, 0.7f);
                            sprinkler.GetComponent<Sprinkler>().PlusTube();
                            connected = true;
                        }
                    
                }
            }
        }
    }
}
