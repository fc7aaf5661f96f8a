/*
 * Works as a battery-powered lift. When the battery rests in this trigger at neededSize and is not
 * held, it is snapped to the trigger and frozen. The other rooms are hidden, the room is shown,
 * the light switches to the lit material and the door tweens down. Each frame, Update checks
 * whether the seated battery has been resized or picked up. If so, it undoes the effects: sound
 * off, unlit material, physics on again, and the door tweened back to local Y 0. The `inside` flag
 * keeps each side from firing again every frame.
 */
using UnityEngine;
using DG.Tweening;

public class BlockDoor : MonoBehaviour
{
    [SerializeField]
    GameObject door;
    [SerializeField]
    GameObject battery;
    [SerializeField]
    GameObject room;
    [SerializeField]
    GameObject[] otherRooms;
    [SerializeField]
    GameObject light;
    [SerializeField]
    Material unlit;
    [SerializeField]
    Material lit;
    [SerializeField]
    GameObject liftSoundObj;
    /// <summary>
    /// Compared for an exact match with ScaleObject.GetSize().
    /// </summary>
    [SerializeField]
    int neededSize;

    private bool outside = true;
    private bool inside;

    // Update is called once per frame
    void Update()
    {
        if (battery.GetComponent<ScaleObject>().GetSize() != neededSize && inside == true)
        {
            liftSoundObj.SetActive(false);
            light.GetComponent<Renderer>().material = unlit;
            battery.GetComponent<Rigidbody>().isKinematic = false;
            // The running lowering tween is killed first, so it cannot fight the raise that
            // follows.
            door.transform.DOKill(false);
            door.transform.DOLocalMoveY(0, 0.5f, false);
            outside = true;
            inside = false;
        }
        if (inside == true && battery.GetComponent<ScaleObject>().isPickedUp())
        {
            liftSoundObj.SetActive(false);
            light.GetComponent<Renderer>().material = unlit;
            battery.GetComponent<Rigidbody>().isKinematic = false;
            door.transform.DOKill(false);
            door.transform.DOLocalMoveY(0, 0.5f, false);
            inside = false;
        }
    }
    void OnTriggerStay(Collider col)
    {
        if ((col.gameObject == battery) && (battery.GetComponent<ScaleObject>().GetSize() == neededSize) && (battery.GetComponent<ScaleObject>().isPickedUp() == false) && inside == false)
        {
            liftSoundObj.SetActive(true);
            foreach(GameObject obj in otherRooms)
            {
                obj.SetActive(false);
            }
            // room is optional; an unassigned field is skipped.
            if (room)
            {
                room.SetActive(true);
            }
            light.GetComponent<Renderer>().material = lit;
            battery.transform.position = this.gameObject.transform.position;
            // The battery is moved into place first, then made kinematic, so gravity no longer
            // moves it out of the trigger.
            battery.GetComponent<Rigidbody>().isKinematic = true;
            door.transform.DOKill(false);
            door.transform.DOLocalMoveY(-2.2f, 3f, false);
            inside = true;
        }
    }
}
