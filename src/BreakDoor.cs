/*
 * The first frame the axe's ScaleObject reports size 2, swaps the intact door for the broken one
 * and hands the padlock to physics. `done` makes it happen once, so shrinking the axe later does
 * not restore the door.
 */
using UnityEngine;

public class BreakDoor : MonoBehaviour
{
    [SerializeField]
    GameObject brokenDoor;
    [SerializeField]
    GameObject normalDoor;
    [SerializeField]
    GameObject padlock;
    [SerializeField]
    GameObject axe;
    private bool done;

    // Update is called once per frame
    void Update()
    {
        if (axe.GetComponent<ScaleObject>().GetSize() == 2 && done == false)
        {
            normalDoor.SetActive(false);
            brokenDoor.SetActive(true);
            padlock.GetComponent<Rigidbody>().isKinematic = false;
            done = true;
        }
    }
}
