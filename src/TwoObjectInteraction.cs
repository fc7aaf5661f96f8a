/*
 * Drives a linked otherObject from this object's ScaleObject size on every fixed step, unless
 * interaction is switched off or this object's ScaleObject reports GetCantScale. Serialized flags
 * choose one mode, tested in the order zScale, yScale, reversed, scaleNonScaleObj, then a default:
 * the first two tween one axis of otherObject to the small, normal or big value, scaleNonScaleObj
 * tweens all three axes, and reversed and the default forward the size to otherObject's own
 * ScaleObject, reversed inverting it. Start needs a GameManager-tagged object carrying
 * GameManagerWorld, since the lookup is dereferenced at once.
 */
using UnityEngine;
using DG.Tweening;

public class TwoObjectInteraction : MonoBehaviour {
    [Header("Linked Object")]
    private GameObject thisObject;
    [SerializeField] private GameObject otherObject;
    private GameObject managerObject;
    private GameManagerWorld manager;
    [Header("Scale Object")]
    private ScaleObject thisSObject;

    /// <summary>
    /// Scale kept on the two axes not driven in zScale and yScale modes.
    /// </summary>
    [SerializeField] private float unchangedValues;
    /// <summary>
    /// Targets for sizes 0, 1 and 2 in the tween modes; the forwarding modes ignore them.
    /// </summary>
    [SerializeField] private float objectSmallSize;
    [SerializeField] private float objectNormalSize;
    [SerializeField] private float objectBigSize;
    private bool scaling;
    [SerializeField] private bool zScale;
    [SerializeField] private bool yScale;
    [SerializeField] private bool reversed;
    [SerializeField] private bool scaleNonScaleObj;
    [Header("Tween values")]
    private GameObject gObject;
    /// <summary>
    /// The size last forwarded to otherObject's ScaleObject; after the first forward exactly one
    /// flag is true, and the reversed and default modes share them.
    /// </summary>
    private bool passedSize0;
    private bool passedSize1;
    private bool passedSize2;
    /// <summary>
    /// Set through SetCantInteract; while true, FixedUpdate leaves otherObject untouched.
    /// </summary>
    private bool cantInteract;
    [SerializeField] private float animationDuration = 0.4f;

    private void Start() {
        thisObject = this.gameObject;
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();

        thisSObject = thisObject.GetComponent<ScaleObject>();
    }

    private void FixedUpdate() {
        // The tween modes start a new DOScale every fixed step with no change check; example:
        // zScale at size 1, unchangedValues 1 and objectNormalSize 3 target scale (1, 1, 3).
        if (cantInteract == false && this.gameObject.GetComponent<ScaleObject>().GetCantScale() == false) {
            if (zScale == true) {
                if (thisSObject.GetSize() == 0) {
                    otherObject.transform.DOScale(new Vector3(unchangedValues, unchangedValues, objectSmallSize), animationDuration).SetEase(Ease.OutBack);
                } else if (thisSObject.GetSize() == 1) {
                    otherObject.transform.DOScale(new Vector3(unchangedValues, unchangedValues, objectNormalSize), animationDuration).SetEase(Ease.OutBack);
                } else if (thisSObject.GetSize() == 2) {
                    otherObject.transform.DOScale(new Vector3(unchangedValues, unchangedValues, objectBigSize), animationDuration).SetEase(Ease.OutBack);
                }
            } else if (yScale == true) {
                if (thisSObject.GetSize() == 0) {
                    otherObject.transform.DOScale(new Vector3(unchangedValues, objectSmallSize, unchangedValues), animationDuration).SetEase(Ease.OutBack);
                } else if (thisSObject.GetSize() == 1) {
                    otherObject.transform.DOScale(new Vector3(unchangedValues, objectNormalSize, unchangedValues), animationDuration).SetEase(Ease.OutBack);
                } else if (thisSObject.GetSize() == 2) {
                    otherObject.transform.DOScale(new Vector3(unchangedValues, objectBigSize, unchangedValues), animationDuration).SetEase(Ease.OutBack);
                }
            } else if (reversed == true) {
                // Reversed mode inverts the mapping, so size 0 makes otherObject big and size 2
                // makes it small. The flags passedSize0, passedSize1 and passedSize2 record the size
                // last passed on, so each DoScale call runs once per change rather than every step.
                if (thisSObject.GetSize() == 0 && passedSize0 == false) {
                    otherObject.GetComponent<ScaleObject>().DoScaleBig();
                    passedSize2 = false;
                    passedSize1 = false;
                    passedSize0 = true;
                } else if (thisSObject.GetSize() == 1 && passedSize1 == false) {
                    otherObject.GetComponent<ScaleObject>().DoScaleNormal();
                    passedSize2 = false;
                    passedSize0 = false;
                    passedSize1 = true;
                } else if (thisSObject.GetSize() == 2 && passedSize2 == false) {
                    otherObject.GetComponent<ScaleObject>().DoScaleSmall();
                    passedSize1 = false;
                    passedSize0 = false;
                    passedSize2 = true;
                }
            } else if (scaleNonScaleObj == true) {
                if (thisSObject.GetSize() == 0) {
                    // Uniform target, e.g. size 0 with objectSmallSize 0.5 gives (0.5, 0.5, 0.5).
                    otherObject.transform.DOScale(new Vector3(objectSmallSize, objectSmallSize, objectSmallSize), animationDuration).SetEase(Ease.OutBack);
                } else if (thisSObject.GetSize() == 1) {
                    otherObject.transform.DOScale(new Vector3(objectNormalSize, objectNormalSize, objectNormalSize), animationDuration).SetEase(Ease.OutBack);
                } else if (thisSObject.GetSize() == 2) {
                    otherObject.transform.DOScale(new Vector3(objectBigSize, objectBigSize, objectBigSize), animationDuration).SetEase(Ease.OutBack);
                }
            } else if (otherObject.activeInHierarchy == true) {
                // Forwards the size unchanged: 0 calls DoScaleSmall, 1 DoScaleNormal, 2
                // DoScaleBig. Example: size held at 2 calls DoScaleBig once; a move to 1 clears
                // passedSize2 and calls DoScaleNormal once.
                if (thisSObject.GetSize() == 0 && passedSize0 == false) {
                    otherObject.GetComponent<ScaleObject>().DoScaleSmall();
                    passedSize2 = false;
                    passedSize1 = false;
                    passedSize0 = true;
                } else if (thisSObject.GetSize() == 1 && passedSize1 == false) {
                    otherObject.GetComponent<ScaleObject>().DoScaleNormal();
                    passedSize2 = false;
                    passedSize0 = false;
                    passedSize1 = true;
                } else if (thisSObject.GetSize() == 2 && passedSize2 == false) {
                    otherObject.GetComponent<ScaleObject>().DoScaleBig();
                    passedSize1 = false;
                    passedSize0 = false;
                    passedSize2 = true;
                }
            }
        }
    }
    /// <summary>
    /// Pauses the linking with true and resumes it with false; the passed flags are kept, so
    /// resuming does not re-forward an unchanged size.
    /// </summary>
    public void SetCantInteract(bool newValue) {
        cantInteract = newValue;
    }
}
