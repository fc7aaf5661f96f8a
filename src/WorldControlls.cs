/*
 * Lets the hovered object step between small (size 0) and normal (size 1) with the scroll wheel.
 * The GameManager's active-object slot lets only one object respond at a time: hovering claims the
 * slot when it is empty, and leaving frees it only if this object holds it. Each step tweens all
 * three scale axes with an OutBack ease and plays the shrink or grow clip, while scrolling past
 * either end only logs a message.
 */
using UnityEngine;
using DG.Tweening;

public class WorldControlls : MonoBehaviour
{
    [Header("Zoom In/out")]
    [SerializeField] private int size;
    [SerializeField] private float objectSmallSize;
    [SerializeField] private float objectNormalSize;
    [SerializeField] private float objectBigSize;
    [SerializeField] private float animationDuration = 0.4f;
    [Header("Target")]
    private bool target;
    private GameManagerWorld manager;
    private GameObject managerObject;
    [Header("Tween values")]
    private GameObject gObject;
    [Header("Sound effects")]
    private AudioSource source;
    [SerializeField] private AudioClip growSound;
    [SerializeField] private AudioClip shrinkSound;
    [Header("Cursor change")]
    [SerializeField] private Texture2D rotateTexture;
    private Vector2 hotSpot = Vector2.zero;
    private CursorMode cursorMode;
    // Start is called before the first frame update
    void Start()
    {
        gObject = this.gameObject;
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        source = GetComponent<AudioSource>();
    }
    /// <summary>
    /// Passing null restores the default system cursor once the mouse button is released.
    /// </summary>
    private void OnMouseUp()
    {
        //Reset mouse to normal
        Cursor.SetCursor(null, hotSpot, cursorMode);
    }
    private void OnMouseOver()
    {
        target = true;
        // The slot is claimed only when free, so an object already being scaled keeps control
        // while the cursor crosses others.
        if (manager.GetActiveObject() == null)
        {
            manager.SetActiveObject(this.gameObject);
        }
        //if mousescroll <0f and check size == 1 
        if (Input.GetAxis("Mouse ScrollWheel") < 0f && size == 1 && manager.GetActiveObject() == this.gameObject)
        {
            //dotween to small size
            gObject.transform.DOScale(new Vector3(objectSmallSize, objectSmallSize, objectSmallSize), animationDuration).SetEase(Ease.OutBack);
            //set checksize to 0
            size = 0;
            //Playsfx1
            source.PlayOneShot(shrinkSound, 0.7f);
        }
        //if mousescroll >0f and check size =0
        else if (Input.GetAxis("Mouse ScrollWheel") > 0f && size == 0 && manager.GetActiveObject() == this.gameObject)
        {
            //dotween to normal size
            gObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.OutBack);
            //set checksize to 1
            size = 1;
            source.PlayOneShot(growSound, 0.7f);

        }
        else if (Input.GetAxis("Mouse ScrollWheel") > 0f && size == 2 && manager.GetActiveObject() == this.gameObject)
        {
            // Size 2 has no scroll-down branch, so a big object cannot be shrunk by scrolling.
            Debug.Log("Max Zoomin");
        }
        else if (Input.GetAxis("Mouse ScrollWheel") < 0f && size == 0 && manager.GetActiveObject() == this.gameObject)
        {
            // Example: at size 1 a scroll of -0.1 tweens to objectSmallSize and sets size 0, so
            // the next downward scroll lands here.
            Debug.Log("Max zoomout");
        }
    }

    private void OnMouseExit()
    {
        target = false;
        // Only this object's own claim is released, so leaving it never clears another object's.
        if (manager.GetActiveObject() == this.gameObject)
        {
            manager.ResetActiveObject();
        }
    }
    /// <summary>
    /// Reports 0 for small and 1 for normal, with 2 treated as the top level.
    /// </summary>
    public int GetSize()
    {
        return size;
    }
}
