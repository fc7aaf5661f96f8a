/*
 * Moves the ship through one of up to three portals. While canFly is true, Update takes the first
 * portal found at size 2 and locks it against scaling and selecting. The ship then tweens toward
 * that portal, turns to face a transform point, and the manager stops item dragging. Touching the
 * portal's trigger starts the warp: the ship heads to the transform point while shrinking, and the
 * warp sound plays. The light's Animator and Warp component are also told which plane to show.
 * Warp.StopWarping later calls SetFlying, which reopens the portals for the next trip.
 */
using DG.Tweening;
using UnityEngine;


public class Spaceship : MonoBehaviour
{
    private GameManagerWorld manager;
    GameObject managerObject;
    [SerializeField]
    private bool canFly = true;
    [SerializeField]
    private GameObject portal0;
    [SerializeField]
    private GameObject portal1;
    [SerializeField]
    private GameObject portal2;
    [SerializeField]
    private GameObject transformPoint1;
    [SerializeField]
    private GameObject transformPoint2;
    [SerializeField]
    private GameObject[] disableObjects;
    [SerializeField]
    private GameObject light;
    [SerializeField]
    private AudioClip warpSound;

    /// <summary>
    /// `flying` is set when a trip starts, so later portal checks, even in the same frame, are
    /// skipped until SetFlying clears it.
    /// </summary>
    private bool flying;
    /// <summary>
    /// `activated` is set on the first portal contact, so the warp runs once per trip.
    /// </summary>
    private bool activated;

    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    // Update is called once per frame
    void Update()
    {
        if (canFly == true)
        {
            // The `portal0 &&` test uses UnityEngine.Object's bool conversion, so an unassigned
            // portal is skipped.
            if (portal0 && portal0.GetComponent<ScaleObject>().GetSize() == 2 && flying == false)
            {
                portal0.GetComponent<ScaleObject>().cantScaleSet();
                portal0.GetComponent<ScaleObject>().CantSelectSet();
                this.gameObject.transform.DOMove(portal0.transform.position, 5f, false);
                // The 2 s turn finishes well inside the 5 s move, so the ship faces its exit point
                // before it arrives.
                this.gameObject.transform.DOLookAt(transformPoint1.transform.position, 2f, DG.Tweening.AxisConstraint.None, null);
                // Dragging stays off until Warp.StopWarping calls setCanDragItems(true).
                manager.setCanDragItems(false);
                manager.ResetActiveObject();
                flying = true;
            }
            // portal1 and portal2 are locked together, so taking either one closes both. portal0
            // is locked on its own.
            if (portal1 && portal1.GetComponent<ScaleObject>().GetSize() == 2 && flying == false)
            {
                portal1.GetComponent<ScaleObject>().cantScaleSet();
                portal1.GetComponent<ScaleObject>().CantSelectSet();
                portal2.GetComponent<ScaleObject>().cantScaleSet();
                portal2.GetComponent<ScaleObject>().CantSelectSet();
                this.gameObject.transform.DOMove(portal1.transform.position, 5f, false);
                this.gameObject.transform.DOLookAt(transformPoint1.transform.position, 2f, DG.Tweening.AxisConstraint.None, null);
                manager.setCanDragItems(false);
                manager.ResetActiveObject();
                flying = true;
            }
            if (portal2 && portal2.GetComponent<ScaleObject>().GetSize() == 2 && flying == false)
            {
                portal1.GetComponent<ScaleObject>().cantScaleSet();
                portal1.GetComponent<ScaleObject>().CantSelectSet();
                portal2.GetComponent<ScaleObject>().cantScaleSet();
                portal2.GetComponent<ScaleObject>().CantSelectSet();
                this.gameObject.transform.DOMove(portal2.transform.position, 5f, false);
                this.gameObject.transform.DOLookAt(transformPoint2.transform.position, 2f, DG.Tweening.AxisConstraint.None, null);
                manager.setCanDragItems(false);
                manager.ResetActiveObject();
                flying = true;
            }
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if ((portal0) && (col.gameObject == portal0) && activated == false)
        {
            // The approach tweens are killed before the exit move and shrink start, so the two
            // sets do not compete.
            transform.DOKill();
            this.gameObject.transform.DOMove(transformPoint1.transform.position, 1.5f, false);
            this.gameObject.transform.DOScale(new Vector3(0.0001f, 0.0001f, 0.0001f), 0.3f);
            managerObject.GetComponent<AudioSource>().PlayOneShot(warpSound, 1.5f); 
            light.GetComponent<Animator>().SetBool("Warp", true);
            // This number decides which plane, ambient colour and ground material Warp.StopWarping
            // shows: 0 for portal0, 1 for portal1, 2 for portal2.
            light.GetComponent<Warp>().SetPlaneNumber(0);
            manager.SetActiveObject(null);
            activated = true;
        }
        if ((portal1) && (col.gameObject == portal1) && activated == false)
        {
            transform.DOKill();
            this.gameObject.transform.DOMove(transformPoint1.transform.position, 1.5f, false);
            this.gameObject.transform.DOScale(new Vector3(0.0001f, 0.0001f, 0.0001f), 0.3f);
            managerObject.GetComponent<AudioSource>().PlayOneShot(warpSound, 1.5f); 
            light.GetComponent<Animator>().SetBool("Warp", true);
            light.GetComponent<Warp>().SetPlaneNumber(1);
            manager.SetActiveObject(null);
            activated = true;
        }
        if ((portal2) && (col.gameObject == portal2) && activated == false)
        {
            transform.DOKill();
            this.gameObject.transform.DOMove(transformPoint2.transform.position, 1.5f, false);
            this.gameObject.transform.DOScale(new Vector3(0.0001f, 0.0001f, 0.0001f), 0.3f);
            managerObject.GetComponent<AudioSource>().PlayOneShot(warpSound, 1.5f); 
            light.GetComponent<Animator>().SetBool("Warp", true);
            light.GetComponent<Warp>().SetPlaneNumber(2);
            manager.SetActiveObject(null);
            activated = true;
        }
    }
    /// <summary>
    /// Called from each branch of Warp.StopWarping. It clears both flags so Update and
    /// OnTriggerEnter can fire again. Each assigned portal is then made selectable and scalable and
    /// returned to normal size.
    /// </summary>
    public void SetFlying()
    {
        flying = false;
        activated = false;
        if (portal0)
        {
           portal0.GetComponent<ScaleObject>().CanSelect(); 
           portal0.GetComponent<ScaleObject>().canScaleSet();
           portal0.GetComponent<ScaleObject>().DoScaleNormal();
        }
        if (portal1)
        {
           portal1.GetComponent<ScaleObject>().CanSelect(); 
           portal1.GetComponent<ScaleObject>().canScaleSet();
           portal1.GetComponent<ScaleObject>().DoScaleNormal();
        }
        if (portal2)
        {
           portal2.GetComponent<ScaleObject>().CanSelect(); 
           portal2.GetComponent<ScaleObject>().canScaleSet();
           portal2.GetComponent<ScaleObject>().DoScaleNormal();
        }
    }
    /// <summary>
    /// When set to false, Update stops checking portals. ResetGates reads the flag through
    /// GetCanFly.
    /// </summary>
    public void SetCanFly(bool newValue)
    {
        canFly = newValue;
    }
    public bool GetCanFly()
    {
        return canFly;
    }
}
