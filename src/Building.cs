/*
 * Drives a rover toward a point once this scalable building has been dropped onto its target and
 * grown. OnTriggerEnter snaps the building onto an object named BuildingTarget and sets locked.
 * Update then reads the ScaleObject size every frame. A sender building starts a five-second rover
 * move at size 2 and kills it when shrunk to size 1 or below. A ufoSender building starts the move
 * only once.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Building : MonoBehaviour
{
    [SerializeField]
    GameObject rover;
    [SerializeField] 
    GameObject roverPoint;
    [SerializeField] 
    GameObject particles;
    [SerializeField] 
    AudioClip correctSound;

    [SerializeField] 
    bool sender;
    
    [SerializeField] 
    bool ufoSender;

    /// <summary>
    /// Set when the ufoSender path starts the rover, so that move is never started again.
    /// </summary>
    private bool activated;
    private bool locked;
    /// <summary>
    /// Keeps the sender path from restarting the 5-second DOMove on every frame while the size
    /// stays 2. Cleared on shrink, so growing again restarts it.
    /// </summary>
    private bool sending;
    
    
    void Update()
    {
        // A sender building starts the rover move when it reaches size 2 and stops it when
        // shrunk.
        if (sender)
        {
            if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && locked && !sending)
            {
                particles.SetActive(true);
                rover.transform.DOMove(roverPoint.transform.position, 5);
                sending = true;
            }
            else if (gameObject.GetComponent<ScaleObject>().GetSize() <= 1 && locked)
            {
                particles.SetActive(false);
                // The rover stays wherever the killed tween left it. A later size 2 starts a new
                // 5-second move from that spot.
                rover.transform.DOKill();
                sending = false;
            }
        }

        if (!sender && ufoSender)
        {
            if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !activated && locked)
            {
                particles.SetActive(true);
                rover.transform.DOMove(roverPoint.transform.position, 5);
                activated = true;
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // A building the player still holds is not snapped. It locks only once released inside the
        // target.
        if (col.gameObject.name == "BuildingTarget" && !gameObject.GetComponent<ScaleObject>().isPickedUp())
        {
            gameObject.transform.position = col.gameObject.transform.position;
            gameObject.GetComponent<ScaleObject>().SetObjectStatic(true);
            gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            // With the target's collider off, the target raises no more trigger events after this
            // lock.
            col.gameObject.GetComponent<Collider>().enabled = false;
            col.gameObject.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 0.3f);
            gameObject.GetComponent<AudioSource>().PlayOneShot(correctSound, 0.7f);
            locked = true;
        }
    }
}
