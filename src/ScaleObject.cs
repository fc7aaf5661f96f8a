/*
 * Lets the player select, drag, drop and resize a world object with the mouse, scroll wheel or the
 * S and G keys, working through a shared GameManagerWorld that tracks the single active object and
 * whether something is picked up. Hovering claims the object as active, plays a small wobble and
 * picks a cursor, and resize input while hovering steps a size index between 0, 1 and 2 and tweens
 * the scale with DOTween. Dragging snaps the object onto the raycast point under the mouse, makes
 * it kinematic and drives the target circle. OnMouseUp and a release check in FixedUpdate hand
 * control back to the manager. FixedUpdate counts down the scale, wobble and error-sound timers
 * that gate repeated actions, and the trigger callback shrinks a freshly grown object back to
 * small when it overlaps another object.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using Trail;

/// <summary>
/// Expects a Rigidbody and an AudioSource on the same GameObject, since Awake fetches both and the
/// drag, drop and scale code uses them directly.
/// </summary>
public class ScaleObject : MonoBehaviour
{
    [Header("Scale Object")]
    [SerializeField] private int size;
    [SerializeField] private float objectSmallSize;
    [SerializeField] private float objectNormalSize;
    [SerializeField] private float objectBigSize;
    /// <summary>
    /// cantScale turns off wheel and key resizing; insideObject makes FixedUpdate clear the
    /// collision flag every step and suppresses the hover wobble.
    /// </summary>
    [SerializeField] private bool cantScale, insideObject;
    [SerializeField] private float scrollSpeed;
    /// <summary>
    /// Multiplies the hit point's x and z while dragging; at 1 the object lands straight over the
    /// hit point.
    /// </summary>
    private float distance = 1;
    [SerializeField] private float animationDuration = 0.4f;
    [SerializeField] private float pickHeight = 2f;
    /// <summary>
    /// True while scaleTimer is above zero after FixedUpdate's decrement, i.e. during the window
    /// after a resize; OnTriggerEnter only reacts inside this window, and OnCollisionExit ends it
    /// early.
    /// </summary>
    private bool scaling;
    /// <summary>
    /// Set by FixedUpdate once errorTimer reaches zero and cleared when the size-limit error sound
    /// plays, so that sound repeats at most about every 0.6 s. It starts false, so no error sound
    /// can play before the first physics step.
    /// </summary>
    private bool errorSoundOk;
    /// <summary>
    /// Hover wobble cooldown: set to 0.35 and counted down in FixedUpdate; a new wobble starts only
    /// at zero or below.
    /// </summary>
    private float selectedTimer;
    /// <summary>
    /// Resize cooldown, set to 0.4 on every step. FixedUpdate keeps counting it below zero;
    /// trackpad steps and all error branches require it to be at or below zero.
    /// </summary>
    private float scaleTimer;
    private float errorTimer;
    private Transform thisObject;

    [Header("PickUp object")]
    public Transform moveThis;
    public LayerMask hitLayers;
    private Vector2 hotSpot = Vector2.zero;
    /// <summary>
    /// Set when a resize runs into another object; while true every grow branch is refused, but
    /// shrinking still works.
    /// </summary>
    private bool collision;
    /// <summary>
    /// True from the first claimed OnMouseDrag frame until OnMouseUp; it blocks resizing and stops
    /// OnMouseExit from deselecting mid-drag.
    /// </summary>
    private bool pickedUp;
    /// <summary>
    /// Marks this object as hovered and selected through the manager; together with scaling it arms
    /// the overlap shrink in OnTriggerEnter.
    /// </summary>
    private bool target;

    private GameManagerWorld manager;
    private GameObject managerObject;

    private Rigidbody body;
    private GameObject targetCircle;

    //To keep the original layer of the object this one has been parented to.
    [SerializeField] private GameObject keepLayerObject;
    /// <summary>
    /// Layer written back to keepLayerObject after the whole hierarchy is relayered on pick-up and
    /// put-down.
    /// </summary>
    [SerializeField] private int keepLayer;
    private Transform pickUpValue;

    [Header("Tween values")]
    private GameObject gObject;

    [Header("Sound effects")]
    private AudioSource source;
    [SerializeField] private AudioClip pickUpSound;
    [SerializeField] private AudioClip putDownSound;
    [SerializeField] private AudioClip growSound;
    [SerializeField] private AudioClip shrinkSound;
    [SerializeField] private AudioClip errorMaxSound;
    [SerializeField] private AudioClip costumDropSound;

    [Header("Cursor change")]
    private Texture2D handTexture;
    private Texture2D movingTexture;
    private Texture2D cursorTexture;
    private CursorMode cursorMode = CursorMode.Auto;

    [Header("Extra Properties")]
    [SerializeField] private bool isStaticObject;
    /// <summary>
    /// Only suppresses the hover wobble.
    /// </summary>
    [SerializeField] private bool isButton;
    /// <summary>
    /// When true, touching a Water-tagged collider moves the object and its children to layer 13.
    /// </summary>
    [SerializeField] private bool sinks;
    /// <summary>
    /// Blocks the wobble, hover cursor, dragging and drop handling, but not becoming the manager's
    /// active object or resizing.
    /// </summary>
    [SerializeField] private bool cantSelect;
    /// <summary>
    /// Keeps the Rigidbody kinematic after a drop, so it stays at the height it was carried at.
    /// </summary>
    [SerializeField] private bool hovers;
    /// <summary>
    /// When above zero, the layer given to the hierarchy on drop instead of 12.
    /// </summary>
    [SerializeField] private int otherPutDownLayer;
    /// <summary>
    /// Resizes only x to the size value and sets y and z to onlyForwardOtherValues.
    /// </summary>
    [SerializeField] private bool onlyScaleForward;
    [SerializeField] private float onlyForwardOtherValues = 1f;

    //Values for the new follow mouse thingy
    private bool dragging = false;
    /// <summary>
    /// Arms the release handling in FixedUpdate: OnMouseDrag clears it and the first left-button
    /// release seen there sets it, so that reset runs once per drag. It starts false, so each
    /// instance also runs the reset on its first release.
    /// </summary>
    private bool extraReset;
    /// <summary>
    /// Caches components and the manager's cursor textures. The scene must hold objects tagged
    /// GameManager and TargetCirkle, and a root-level object is moved under the GameObject named
    /// Objects, which must then exist.
    /// </summary>
    private void Awake()
    {
        gObject = this.gameObject;
        thisObject = this.gameObject.transform;

        body = this.gameObject.GetComponent<Rigidbody>();

        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        handTexture = manager.GetHandTexture();
        movingTexture = manager.GetMovingTexture();
        cursorTexture = manager.GetCursorTexture();

        source = GetComponent<AudioSource>();

        targetCircle = GameObject.FindGameObjectWithTag("TargetCirkle");

        if (this.transform.parent == null)
        {
            this.gameObject.transform.parent = GameObject.Find("Objects").transform;
        }
    }
    /// <summary>
    /// Advances the timers on the physics step; inside FixedUpdate, Time.deltaTime reports the
    /// fixed step length.
    /// </summary>
    private void FixedUpdate()
    {
        // Clears both flags first; the timer checks below then decide scaling for this step.
        if (insideObject)
        {
            scaling = false;
            collision = false;
        }

        // Example: right after a resize the timer is 0.4, so with a 0.02 s step it becomes 0.38
        // and scaling is true; about 20 steps later it reaches zero and the next check turns
        // scaling off.
        if (scaleTimer <= 0.4f)
        {
            scaling = true;
            scaleTimer -= Time.deltaTime;
        }

        if (scaleTimer <= 0)
        {
            scaling = false;
        }

        // Once the scale window has ended for the selected object, the block on growing is lifted.
        if (!scaling && target)
        {
            collision = false;
        }

        if (selectedTimer <= 0.35f)
        {
            selectedTimer -= Time.deltaTime;
        }

        // Counts down from 0.6 after an error sound; because it also starts at 0, errorSoundOk
        // turns true on the very first step.
        if (errorTimer <= 0.6f)
        {
            errorTimer -= Time.deltaTime;
        }

        if (errorTimer <= 0)
        {
            errorSoundOk = true;
        }

        // On a left-button release after a drag, restores the cursor and clears the manager's
        // picked-up and active state, the same as OnMouseUp does, then extraReset keeps it from
        // repeating until the next drag.
        if(Input.GetMouseButtonUp(0) && !extraReset)
        {
            Cursor.visible = true;
            manager.NoObjectPickedUp();
            manager.ResetActiveObject();
            dragging = false;
            extraReset = true;
        }

    }
    /// <summary>
    /// Called every frame the cursor is over this collider. It first tries to claim selection, then
    /// handles resize input, which only acts while this object is the manager's active object and
    /// nothing is picked up.
    /// </summary>
    void OnMouseOver()
    {
        if (manager.GetCanDragItems())
        {
            // Because && binds tighter than ||, the object is claimed whenever there is no active
            // object; the pickedUp, target and HasPickedUp checks apply only when the current
            // active object is tagged Ground.
            if (manager.GetActiveObject() == null || manager.GetActiveObject().tag == "Ground" && !pickedUp && !target && !manager.HasPickedUp())
            {
                manager.SetActiveObject(this.gameObject);
                target = true;
                if (!isButton && !manager.HasPickedUp() && !cantSelect && !insideObject)
                {
                    // Rate-limited by selectedTimer, so leaving and re-entering quickly does not
                    // restart the wobble within 0.35 s.
                    if (selectedTimer <= 0 && !insideObject)
                    {
                        this.gameObject.transform.DOPunchRotation(new Vector3(0, 10f, 0f), 0.3f, 10, 90);
                        selectedTimer = 0.35f;
                    }
                }

                // Static objects get the hand cursor, movable ones the moving cursor; cantSelect
                // leaves the cursor unchanged.
                if (isStaticObject && !cantSelect)
                {
                    Cursor.SetCursor(handTexture, hotSpot, cursorMode);
                }
                else if (!cantSelect)
                {
                    Cursor.SetCursor(movingTexture, hotSpot, cursorMode);
                }
            }
        }

        if (manager.GetCanDragItems())
        {
            if (!cantScale)
            {
                // Wheel mode: the branch is chosen from scroll direction and current size, one
                // step per frame, and only the two error branches wait for scaleTimer. Only the
                // grow branches test collision.
                if (!manager.getTrackPadMode())
                {
                    if (Input.GetAxis("Mouse ScrollWheel") < 0f && size == 1 && !pickedUp && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp())
                    {
                        source.PlayOneShot(shrinkSound, 0.7f);

                        if (!onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectSmallSize, objectSmallSize, objectSmallSize), animationDuration).SetEase(Ease.InOutSine);
                        }
                        else if (onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectSmallSize, onlyForwardOtherValues, onlyForwardOtherValues), animationDuration).SetEase(Ease.InOutSine);
                        }

                        // Opening the 0.4 s window makes FixedUpdate report scaling, which
                        // OnTriggerEnter needs to undo a growth that overlaps another object.
                        scaleTimer = 0.4f;
                        size = 0;
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") > 0f && size == 0 && !pickedUp && !collision && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp())
                    {
                        source.PlayOneShot(growSound, 0.7f);

                        if (!onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.InOutSine);
                        }
                        else if (onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectNormalSize, onlyForwardOtherValues, onlyForwardOtherValues), animationDuration).SetEase(Ease.InOutSine);
                        }

                        scaleTimer = 0.4f;
                        size = 1;
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") > 0f && size == 1 && !pickedUp && !collision && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp())
                    {
                        source.PlayOneShot(growSound, 0.7f);

                        if (!onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectBigSize, objectBigSize, objectBigSize), animationDuration).SetEase(Ease.InOutSine);
                        }
                        else if (onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectBigSize, onlyForwardOtherValues, onlyForwardOtherValues), animationDuration).SetEase(Ease.InOutSine);
                        }

                        scaleTimer = 0.4f;
                        size = 2;
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") < 0f && size == 2 && !pickedUp && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp())
                    {
                        source.PlayOneShot(shrinkSound, 0.7f);

                        if (!onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.InOutSine);
                        }
                        else if (onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectNormalSize, onlyForwardOtherValues, onlyForwardOtherValues), animationDuration).SetEase(Ease.InOutSine);
                        }

                        scaleTimer = 0.4f;
                        size = 1;
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") > 0f && size == 2 && !pickedUp && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp() && errorSoundOk && scaleTimer <= 0)
                    {
                        source.PlayOneShot(errorMaxSound, 0.7f);

                        scaleTimer = 0.4f;
                        errorTimer = 0.6f;
                        errorSoundOk = false;
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") < 0f && size == 0 && !pickedUp && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp() && errorSoundOk && scaleTimer <= 0)
                    {
                        source.PlayOneShot(errorMaxSound, 0.7f);

                        scaleTimer = 0.4f;
                        errorTimer = 0.6f;
                        errorSoundOk = false;
                    }
                }

                // Trackpad mode mirrors the wheel branches, but every step also needs scaleTimer
                // at or below zero, so a long swipe advances one step per 0.4 s instead of one per
                // frame. Example: at size 0 a steady upward swipe reaches size 1 at once and size
                // 2 about 0.4 s later.
                if (manager.getTrackPadMode())
                {
                    if (Input.GetAxis("Mouse ScrollWheel") < 0f && size == 1 && !pickedUp && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp() && scaleTimer <= 0)
                    {
                        source.PlayOneShot(shrinkSound, 0.7f);

                        if (!onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectSmallSize, objectSmallSize, objectSmallSize), animationDuration).SetEase(Ease.InOutSine);
                        }
                        else if (onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectSmallSize, onlyForwardOtherValues, onlyForwardOtherValues), animationDuration).SetEase(Ease.InOutSine);
                        }

                        scaleTimer = 0.4f;
                        size = 0;
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") > 0f && size == 0 && !pickedUp && !collision && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp() && scaleTimer <= 0)
                    {
                        source.PlayOneShot(growSound, 0.7f);

                        if (!onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.InOutSine);
                        }
                        else if (onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectNormalSize, onlyForwardOtherValues, onlyForwardOtherValues), animationDuration).SetEase(Ease.InOutSine);
                        }

                        scaleTimer = 0.4f;
                        size = 1;
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") > 0f && size == 1 && !pickedUp && !collision && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp() && scaleTimer <= 0)
                    {
                        source.PlayOneShot(growSound, 0.7f);

                        if (!onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectBigSize, objectBigSize, objectBigSize), animationDuration).SetEase(Ease.InOutSine);
                        }
                        else if (onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectBigSize, onlyForwardOtherValues, onlyForwardOtherValues), animationDuration).SetEase(Ease.InOutSine);
                        }

                        scaleTimer = 0.4f;
                        size = 2;
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") < 0f && size == 2 && !pickedUp && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp() && scaleTimer <= 0)
                    {
                        source.PlayOneShot(shrinkSound, 0.7f);

                        if (!onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.InOutSine);
                        }
                        else if (onlyScaleForward)
                        {
                            gObject.transform.DOScale(new Vector3(objectNormalSize, onlyForwardOtherValues, onlyForwardOtherValues), animationDuration).SetEase(Ease.InOutSine);
                        }
                        
                        scaleTimer = 0.4f;
                        size = 1;
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") > 0f && size == 2 && !pickedUp && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp() && errorSoundOk && scaleTimer <= 0)
                    {
                        source.PlayOneShot(errorMaxSound, 0.7f);

                        scaleTimer = 0.4f;
                        errorTimer = 0.6f;
                        errorSoundOk = false;
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") < 0f && size == 0 && !pickedUp && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp() && errorSoundOk && scaleTimer <= 0)
                    {
                        source.PlayOneShot(errorMaxSound, 0.7f);

                        scaleTimer = 0.4f;
                        errorTimer = 0.6f;
                        errorSoundOk = false;
                    }
                }
            }

            // Keyboard resizing works in both modes: S shrinks and G grows by one step per press,
            // since GetKeyDown is true only on the frame the key goes down.
            if (!cantScale)
            {
                if (Input.GetKeyDown(KeyCode.S) && size == 1 && !pickedUp && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp())
                {
                    source.PlayOneShot(shrinkSound, 0.7f);

                    if (!onlyScaleForward)
                    {
                        gObject.transform.DOScale(new Vector3(objectSmallSize, objectSmallSize, objectSmallSize), animationDuration).SetEase(Ease.InOutSine);
                    }
                    else if (onlyScaleForward)
                    {
                        gObject.transform.DOScale(new Vector3(objectSmallSize, onlyForwardOtherValues, onlyForwardOtherValues), animationDuration).SetEase(Ease.InOutSine);
                    }

                    scaleTimer = 0.4f;
                    size = 0;
                }
                else if (Input.GetKeyDown(KeyCode.G) && size == 0 && !pickedUp && !collision && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp())
                {
                    source.PlayOneShot(growSound, 0.7f);

                    if (!onlyScaleForward)
                    {
                        gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.InOutSine);
                    }
                    else if (onlyScaleForward)
                    {
                        gObject.transform.DOScale(new Vector3(objectNormalSize, onlyForwardOtherValues, onlyForwardOtherValues), animationDuration).SetEase(Ease.InOutSine);
                    }

                    scaleTimer = 0.4f;
                    size = 1;
                }
                else if (Input.GetKeyDown(KeyCode.G) && size == 1 && !pickedUp && !collision && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp())
                {
                    source.PlayOneShot(growSound, 0.7f);

                    if (!onlyScaleForward)
                    {
                        gObject.transform.DOScale(new Vector3(objectBigSize, objectBigSize, objectBigSize), animationDuration).SetEase(Ease.InOutSine);
                    }
                    else if (onlyScaleForward)
                    {
                        gObject.transform.DOScale(new Vector3(objectBigSize, onlyForwardOtherValues, onlyForwardOtherValues), animationDuration).SetEase(Ease.InOutSine);
                    }

                    scaleTimer = 0.4f;
                    size = 2;
                }
                else if (Input.GetKeyDown(KeyCode.S) && size == 2 && !pickedUp && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp())
                {
                    source.PlayOneShot(shrinkSound, 0.7f);

                    if (!onlyScaleForward)
                    {
                        gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.InOutSine);
                    }
                    else if (onlyScaleForward)
                    {
                        gObject.transform.DOScale(new Vector3(objectNormalSize, onlyForwardOtherValues, onlyForwardOtherValues), animationDuration).SetEase(Ease.InOutSine);
                    }
                    scaleTimer = 0.4f;
                    size = 1;
                }
                else if (Input.GetKeyDown(KeyCode.G) && size == 2 && !pickedUp && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp() && errorSoundOk && scaleTimer <= 0)
                {
                    source.PlayOneShot(errorMaxSound, 0.7f);

                    scaleTimer = 0.4f;
                    errorTimer = 0.6f;
                    errorSoundOk = false;
                }
                else if (Input.GetKeyDown(KeyCode.S) && size == 0 && !pickedUp && manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp() && errorSoundOk && scaleTimer <= 0)
                {
                    source.PlayOneShot(errorMaxSound, 0.7f);

                    scaleTimer = 0.4f;
                    errorTimer = 0.6f;
                    errorSoundOk = false;
                }
            }
        }
    }
    /// <summary>
    /// Deselects only if this object is still active and not being dragged, so moving off the
    /// collider mid-drag keeps the selection and cursor.
    /// </summary>
    void OnMouseExit()
    {
        if (manager.GetActiveObject() == this.gameObject && !pickedUp)
        {
            target = false;
            manager.ResetActiveObject();
            Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
        }
    }
    /// <summary>
    /// Called every frame the button is held after pressing on this collider. The first qualifying
    /// frame claims and lifts the object; every frame then snaps it onto the surface under the
    /// mouse.
    /// </summary>
    void OnMouseDrag()
    {
        if (!isStaticObject && !cantSelect && manager.GetCanDragItems())
        {
            Cursor.visible = false;
            extraReset = false;
            dragging = true;

            // With no active object this runs unconditionally; otherwise only when this object is
            // already active and the manager reports nothing picked up.
            if (manager.GetActiveObject() == null || manager.GetActiveObject() == this.gameObject && !manager.HasPickedUp())
            {              
                // Moves the carried hierarchy to layer 11, inactive children included through
                // GetComponentsInChildren(true).
                this.gameObject.layer = 11;
                foreach (Transform child in this.gameObject.GetComponentsInChildren<Transform>(true))
                {
                    child.gameObject.layer = 11;
                }

                // Restored after the loop, which has just overwritten it if it is a child.
                if (keepLayerObject != null)
                {
                    keepLayerObject.layer = keepLayer;
                }

                // The pickedUp guard makes the sound play once per drag rather than every frame.
                if (!pickedUp)
                {
                    source.PlayOneShot(pickUpSound, 0.7f);
                    pickedUp = true;
                }

                manager.SetActiveObject(this.gameObject);
                manager.ObjectIsPickedUp();
                // Kinematic so gravity and collisions do not move the object while it is being
                // placed directly.
                body.isKinematic = true;
            }

            Vector3 mousePos = Input.mousePosition;
            Ray mouseRay = Camera.main.ScreenPointToRay(mousePos);
            RaycastHit hit;
            // Only hitLayers are tested; if nothing is hit this frame, the object and circle stay
            // where they were.
            if (Physics.Raycast(mouseRay, out hit, Mathf.Infinity, hitLayers))
            {
                // A zero-duration DOMove places the object at once, pickHeight above the hit
                // point.
                gObject.transform.DOMove(new Vector3(hit.point.x * distance, hit.point.y + pickHeight, hit.point.z * distance), 0f);

                // The circle marks the drop spot just above the surface, then eases its local Y to
                // 0.1 above the hit height over 0.1 s.
                targetCircle.transform.DOMove(new Vector3(hit.point.x * distance, hit.point.y + 0.01f, hit.point.z * distance), 0f);
                targetCircle.GetComponent<TargetCirkle>().trueFollowMouse();

                targetCircle.transform.DOLocalMoveY(hit.point.y + 0.1f, 0.1f);
            }
        }

        // Runs even when dragging is refused, so any non-static object shows the moving cursor
        // while pressed.
        if (!isStaticObject)
        {
            Cursor.SetCursor(movingTexture, hotSpot, cursorMode);
        }
    }

    /// <summary>
    /// Drops the object: hands selection back to the manager, picks the put-down layer, restores
    /// physics unless it hovers, and resets cursor and flags. The cursor is made visible for every
    /// object, static ones included.
    /// </summary>
    void OnMouseUp()
    {
        Cursor.visible = true;
        if (!isStaticObject && !cantSelect)
        {
            manager.NoObjectPickedUp();
            manager.ResetActiveObject();

            // otherPutDownLayer 0 without keepLayerObject gives layer 12; a positive
            // otherPutDownLayer wins; 0 with a keepLayerObject leaves the rest of the hierarchy on
            // layer 11 from the drag.
            if (otherPutDownLayer == 0 && keepLayerObject == null)
            {
                this.gameObject.layer = 12;
                foreach (Transform child in this.gameObject.GetComponentsInChildren<Transform>(true))
                {
                    child.gameObject.layer = 12;
                }
            }
            else if (otherPutDownLayer > 0)
            {
                this.gameObject.layer = otherPutDownLayer;
                foreach (Transform child in this.gameObject.GetComponentsInChildren<Transform>(true))
                {
                    child.gameObject.layer = otherPutDownLayer;
                }
            }

            if(keepLayerObject != null)
            {
                keepLayerObject.layer = keepLayer;
            }

            if (!hovers)
            {
                body.isKinematic = false;
            }

            // Stops every tween targeting this transform where it is, without jumping to its end,
            // including a running scale tween.
            this.gameObject.transform.DOKill(false);
            dragging = false;

            source.PlayOneShot(putDownSound, 0.7f);

            // Ends the circle's mouse following that OnMouseDrag switched on.
            targetCircle.GetComponent<TargetCirkle>().falseFollowMouse();

            Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
            target = false;
            pickedUp = false;
        }
    }
    /// <summary>
    /// Resting on Ground or Water clears the collision flag, so the object may grow again.
    /// </summary>
    void OnCollisionStay(Collision col)
    {
        if (col.gameObject.tag == "Ground")
        {
            collision = false;
        }
        else if (col.gameObject.tag == "Water")
        {
            collision = false;
            if (sinks)
            {
                // Sinking objects move, with all children, to layer 13 while they touch water.
                gObject.layer = 13;
                foreach (Transform child in this.gameObject.GetComponentsInChildren<Transform>(true))
                {
                    child.gameObject.layer = 13;
                }
            }
        }
    }
    /// <summary>
    /// Undoes a resize that makes this selected object overlap another Object-tagged one: inside
    /// the scaling window it tweens back to small, sets size 0 and sets collision, which blocks
    /// growing until FixedUpdate or a collision callback clears it.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Object" && this.gameObject.tag == "Object" && target && scaling)
        {
            if (!onlyScaleForward)
            {
                gObject.transform.DOScale(new Vector3(objectSmallSize, objectSmallSize, objectSmallSize), animationDuration).SetEase(Ease.InOutSine);
            }
            else if (onlyScaleForward)
            {
                gObject.transform.DOScale(new Vector3(objectSmallSize, onlyForwardOtherValues, onlyForwardOtherValues), animationDuration).SetEase(Ease.InOutSine);
            }

            // The sound waits for errorTimer; setting 0.4 here makes a shorter gap than the 0.6
            // used by the size-limit branches, and errorSoundOk is left as it is.
            if (errorTimer <= 0)
            {
                source.PlayOneShot(errorMaxSound, 0.7f);
                errorTimer = 0.4f;
            }
            scaleTimer = 0.4f;
            size = 0;
            collision = true;
        }
    }
    /// <summary>
    /// Leaving any collision clears both flags, ending the scale window early.
    /// </summary>
    void OnCollisionExit(Collision col)
    {
        collision = false;
        scaling = false;
    }
    /// <summary>
    /// Returns the size index, 0 to 2, not the actual scale.
    /// </summary>
    public int GetSize()
    {
        return size;
    }
    public void SetObjectStatic(bool newValue)
    {
        isStaticObject = newValue;
    }
    public bool IsObjectStatic()
    {
        return isStaticObject;
    }
    /// <summary>
    /// Changes only the size index, not the visible scale; SetObjectSize does the reverse.
    /// </summary>
    public void SetCheckSize(int newSize)
    {
        size = newSize;
    }
    /// <summary>
    /// Tweens to a uniform scale without touching size or scaleTimer, and ignores onlyScaleForward.
    /// </summary>
    public void SetObjectSize(float newSize)
    {
        gObject.transform.DOScale(new Vector3(newSize, newSize, newSize), animationDuration).SetEase(Ease.InOutSine);
    }
    public bool isScaling()
    {
        return scaling;
    }
    public bool isPickedUp()
    {
        return pickedUp;
    }
    public void cantScaleSet()
    {
        cantScale = true;
    }
    public void canScaleSet()
    {
        cantScale = false;
    }
    public void isInsideObject()
    {
        insideObject = true;
    }
    public void isNotInsideObject()
    {
        insideObject = false;
    }
    /// <summary>
    /// CanNotPickUpSet and CanPickUpSet set the same isStaticObject flag as SetObjectStatic.
    /// </summary>
    public void CanNotPickUpSet()
    {
        isStaticObject = true;
    }
    public void CanPickUpSet()
    {
        isStaticObject = false;
    }
    public void CantSelectSet()
    {
        cantSelect = true;
    }
    public void CanSelect()
    {
        cantSelect = false;
    }
    /// <summary>
    /// Forces the small step uniformly, ignoring onlyScaleForward, and opens the 0.4 s scale window
    /// just as input does.
    /// </summary>
    public void DoScaleSmall()
    {
        gObject.transform.DOScale(new Vector3(objectSmallSize, objectSmallSize, objectSmallSize), animationDuration).SetEase(Ease.InOutSine);
        scaleTimer = 0.4f;
        size = 0;
    }
    /// <summary>
    /// Same as DoScaleSmall for the normal step, including the scale window, so an overlap during
    /// it shrinks the object back to small.
    /// </summary>
    public void DoScaleNormal()
    {
        gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.InOutSine);
        scaleTimer = 0.4f;
        size = 1;
    }
    /// <summary>
    /// Same as DoScaleSmall for the big step; a resulting overlap with another object while
    /// selected is undone by OnTriggerEnter.
    /// </summary>
    public void DoScaleBig()
    {
        gObject.transform.DOScale(new Vector3(objectBigSize, objectBigSize, objectBigSize), animationDuration).SetEase(Ease.InOutSine);
        scaleTimer = 0.4f;
        size = 2;
    }
    /// <summary>
    /// Changes only the target for later tweens; the current scale is not re-applied, and likewise
    /// for the two setters below.
    /// </summary>
    public void SetSmallSize(float newSize)
    {
        objectSmallSize = newSize;
    }
    public void SetMedSize(float newSize)
    {
        objectNormalSize = newSize;
    }
    public void SetBigSize(float newSize)
    {
        objectBigSize = newSize;
    }

    public bool GetCantScale()
    {
        return cantScale;
    }
    public bool GetCantSelect()
    {
        return cantSelect;
    }
}
