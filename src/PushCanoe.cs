/*
 * Sets the canoe Animator's "Flip" bool when this object reaches size 2. Dropping below 2 clears
 * `done`, so growing to 2 again sets it again.
 */
using UnityEngine;

public class PushCanoe : MonoBehaviour
{
    [SerializeField]
    private GameObject canoe;

    private bool done;

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && done == false)
        {
            canoe.GetComponent<Animator>().SetBool("Flip", true);
            done = true;
        }
        if (this.gameObject.GetComponent<ScaleObject>().GetSize() < 2 && done == true)
        {
            done = false;
        }
    }
}
