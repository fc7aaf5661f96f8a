/*
 * Runs a two-step train start. First, the battery must stay in this trigger at size 1 and not
 * held. It is then locked against scaling, selecting, picking up and physics, snapped to this
 * object's position and rotation, and canGo becomes true. After that, the first frame the traffic
 * light's size is 0, the light is locked the same way. The train's BatRotation is then enabled,
 * the bell plays and the train sound object is activated.
 */
using UnityEngine;
using DG.Tweening;

public class Train : MonoBehaviour
{
    [SerializeField]
    private GameObject battery;
    [SerializeField]
    private GameObject train;
    [SerializeField]
    private GameObject trafficLight;
    [SerializeField]
    private GameObject trainSound;
    [SerializeField]
    private AudioClip bellSound;
    [SerializeField]
    private AudioClip correctSound;

    private bool done;
    private bool canGo;

    // Update is called once per frame
    void Update()
    {
        // While canGo is false, shrinking the light does nothing, so the battery has to be placed
        // first.
        if (trafficLight.GetComponent<ScaleObject>().GetSize() == 0 && done == false && canGo == true)
        {
            trafficLight.GetComponent<ScaleObject>().cantScaleSet();
            trafficLight.GetComponent<ScaleObject>().CantSelectSet();
            trafficLight.GetComponent<ScaleObject>().CanNotPickUpSet();
            trafficLight.GetComponent<Rigidbody>().isKinematic = true;
            train.GetComponent<BatRotation>().enabled = true;
            battery.GetComponent<AudioSource>().PlayOneShot(bellSound, 0.05f);
            trainSound.SetActive(true);
            done = true;
        }
    }
    void OnTriggerStay(Collider col)
    {
        if ((col.gameObject == battery) && (battery.GetComponent<ScaleObject>().GetSize() == 1) && (battery.GetComponent<ScaleObject>().isPickedUp() == false) && canGo == false)
        {
            battery.GetComponent<ScaleObject>().cantScaleSet();
            battery.GetComponent<ScaleObject>().CantSelectSet();
            battery.GetComponent<ScaleObject>().CanNotPickUpSet();
            battery.GetComponent<Rigidbody>().isKinematic = true;
            battery.transform.position = this.gameObject.transform.position;
            battery.transform.rotation = this.gameObject.transform.rotation;
            battery.GetComponent<AudioSource>().PlayOneShot(correctSound, 0.7f);
            canGo = true;
        }
    }
    /// <summary>
    /// Reports whether the battery has been seated.
    /// </summary>
    public bool GetCanGo()
    {
        return canGo;
    }
}
