/*
 * Switches the tent between open and closed from the campfire size each physics step, until the
 * crate is moved to layer 11.
 */
using UnityEngine;

public class TentOpen : MonoBehaviour
{
    [SerializeField] private GameObject campfire;

    [SerializeField] private GameObject openTent;

    [SerializeField] private GameObject closedTent;

    [SerializeField] private GameObject crate;

    private bool noCrate;

    void FixedUpdate()
    {
        // Latches: while the crate stays on layer 11 this sets noCrate again each step, so
        // SetNoCrate(false) lasts only until the next check.
        if (crate.layer == 11)
        {
            noCrate = true;
        }

        // Sizes 1 and up give the closed tent and size 0 the open one; once noCrate is true
        // neither branch runs and the tent keeps its last form.
        if (campfire.GetComponent<ScaleObject>().GetSize() >= 1 && noCrate == false)
        {
            gameObject.GetComponent<ObjectChangeWithSize>().ChangeForm3(closedTent);
            
            openTent.SetActive(false);
        }
        else if (campfire.GetComponent<ScaleObject>().GetSize() == 0 && noCrate == false)
        {
            gameObject.GetComponent<ObjectChangeWithSize>().ChangeForm3(openTent);

            closedTent.SetActive(false);
        }
    }

    /// <summary>
    /// Lets other scripts read whether the crate condition has been met.
    /// </summary>
    public bool GetNoCrate()
    {
        return noCrate;
    }

    public void SetNoCrate(bool newValue)
    {
        noCrate = newValue;
    }
}
