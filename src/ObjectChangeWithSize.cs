/*
 * Every frame, shows one of up to three form objects to match this object's ScaleObject size (0, 1
 * or 2) and hides the other two. Unassigned forms are skipped. At size 2 with form3 set, lockOnBig
 * blocks further scaling, selection and pickup, and stopChanging freezes the current form. Other
 * components can swap forms or freeze the object through the public methods.
 */
using UnityEngine;

public class ObjectChangeWithSize : MonoBehaviour
{
    GameObject gObject;
    bool setShape;
    /// <summary>
    /// Once set, cantChange is never cleared, and it blocks every branch in Update.
    /// </summary>
    bool cantChange;

    [Header("Basic Parameters")]
    [SerializeField] private GameObject form1;
    [SerializeField] private GameObject form2;
    [SerializeField] private GameObject form3;

    [Header("Special Parameters")]
    [SerializeField] private bool hasInside;
    [SerializeField] private bool lockOnBig;
    [SerializeField] private bool stopChanging;

    // Start is called before the first frame update
    void Start()
    {
        gObject = gameObject;
    }

    private void Update()
    {
        if (gObject.GetComponent<ScaleObject>().GetSize() == 0 && !cantChange)
        {
            if (form1)
            {
                form1.SetActive(true);
            }
            
            if (form2)
            {
                form2.SetActive(false);
            }

            if(form3)
            {
                form3.SetActive(false);
            }
        }
        else if (gObject.GetComponent<ScaleObject>().GetSize() == 1 && !cantChange)
        {
            if (form1)
            {
                form1.SetActive(false);
            }

            if (form2)
            {
                form2.SetActive(true);
            }

            if (form3)
            {
                form3.SetActive(false);
            }
        }
        else if (gObject.GetComponent<ScaleObject>().GetSize() == 2 && !cantChange)
        {
            if (form1)
            {
                form1.SetActive(false);
            }

            if (form2)
            {
                form2.SetActive(false);
            }

            // The lock and stop flags are applied only when form3 exists, so a size-2 object with
            // no form3 stays changeable.
            if (form3)
            {
                form3.SetActive(true);

                // Runs on every frame the object stays at size 2, unless stopChanging has already
                // set cantChange.
                if(lockOnBig)
                {
                    gameObject.GetComponent<ScaleObject>().cantScaleSet();
                    gameObject.GetComponent<ScaleObject>().CantSelectSet();
                    gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
                }

                if (stopChanging)
                {
                    cantChange = true;
                }
            }
        }
    }

    /// <summary>
    /// hasInside is only reported here; this component does not act on it itself.
    /// </summary>
    public bool ObjectHasInside()
    {
        return hasInside;
    }

    /// <summary>
    /// The new form shows on the next Update that matches size 0. The replaced form object keeps
    /// whatever active state it had.
    /// </summary>
    public void ChangeForm1(GameObject newForm)
    {
        form1 = newForm;
    }

    public void ChangeForm2(GameObject newForm)
    {
        form2 = newForm;
    }

    public void ChangeForm3(GameObject newForm)
    {
        form3 = newForm;
    }

    /// <summary>
    /// Freezes the forms currently showing; RapunzelHair calls this when the hair is cut.
    /// </summary>
    public void SetCantChange()
    {
        cantChange = true;
    }
}
