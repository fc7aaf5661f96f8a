/*
 * On the first mouse drag, prepares a placed object to be handled: stops its tweens, moves it to
 * layer 11, reparents it, and applies optional one-time rotation, rotation-lock, resize and
 * collider changes through ScaleObject and Rigidbody. The activated flag blocks repeats until
 * SetActivated clears it; HammerValues arms the specific rotation fix and rotation lock and skips
 * resizing before a drag. Each optional change clears its own flag, so it runs once per component.
 */
using UnityEngine;
using DG.Tweening;

public class PickUpObject : MonoBehaviour
{
    [SerializeField]
    private float size;

    [SerializeField]
    private int checkSize;

    [SerializeField]
    private GameObject colObject;

    [SerializeField]
    private GameObject parentObj;

    [SerializeField]
    private bool setCantInteractFalse = true;

    [SerializeField]
    private bool activated;

    [SerializeField]
    private bool needsRotFix;

    [SerializeField]
    private bool needsSpecificRotFix;

    [SerializeField]
    private bool dontResize;

    [SerializeField]
    private bool needsRotLock;

    [SerializeField]
    private bool activateCollider;

    [SerializeField]
    private bool cantInteract;

    [SerializeField]
    private bool dontReparent;

    [SerializeField]
    private float xRot;
    [SerializeField]
    private float yRot;
    [SerializeField]
    private float zRot;

    void Start()
    {
        if (setCantInteractFalse)
        {
            cantInteract = false;
        }
    }

    void OnMouseDrag()
    {
        // Runs only while not yet activated, interaction is allowed, and ScaleObject permits
        // selection.
        if(activated == false && !cantInteract && !gameObject.GetComponent<ScaleObject>().GetCantSelect())
        {
            // Killing tweens first keeps a running tween from overriding the rotation and position
            // set below.
            gameObject.transform.DOKill();
            gameObject.layer = 11;

            if(!dontReparent)
            {
                // Without a parentObj set in the inspector, falls back to the object named
                // Objects.
                if (parentObj == null)
                {
                    gameObject.transform.parent = GameObject.Find("Objects").transform;
                }
                else
                {
                    gameObject.transform.parent = parentObj.transform;
                }
            }

            if (needsRotFix)
            {
                gameObject.transform.rotation = Quaternion.Euler(-90, gameObject.transform.rotation.eulerAngles.y, gameObject.transform.rotation.eulerAngles.z);
                needsRotFix = false;
            }
            if(needsSpecificRotFix)
            {
                // A zero-duration tween applies the local rotation xRot, yRot, zRot at once, then
                // rotation is frozen.
                gameObject.transform.DOLocalRotate(new Vector3(xRot, yRot, zRot), 0);
                gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                needsSpecificRotFix = false;
            }
            if(!dontResize)
            {
                gameObject.GetComponent<ScaleObject>().SetObjectSize(size);
                gameObject.GetComponent<ScaleObject>().SetCheckSize(checkSize);
                // Setting dontResize makes the resize a one-time step, like the other flags
                // cleared here.
                dontResize = true;
            }
            if(needsRotLock)
            {
                gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                needsRotLock = false;
            }
            if(activateCollider)
            {
                colObject.GetComponent<Collider>().isTrigger = false;
                activateCollider = false;
            }

            gameObject.GetComponent<ScaleObject>().isNotInsideObject();
            gameObject.GetComponent<ScaleObject>().canScaleSet();
            activated = true;
        }
    }

    /// <summary>
    /// Clears activated so the next drag repeats the guarded setup; one-shot steps stay done.
    /// </summary>
    public void SetActivated()
    {
        activated = false;
    }

    public float GetSize()
    {
        return size;
    }

    public int GetCheckSize()
    {
        return checkSize;
    }

    public bool GetActivated()
    {
        return activated;
    }

    public void SetCantInteract(bool newValue)
    {
        cantInteract = newValue;
    }

    public void HammerValues()
    {
        needsSpecificRotFix = true;
        needsRotLock = true;
        dontResize = true;
    }
}
