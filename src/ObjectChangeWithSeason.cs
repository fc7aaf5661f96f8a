/*
 * Shows one of three model variants from the Sun-tagged object's ScaleObject size on every fixed
 * step: 0 winter, 1 fall, 2 summer. The chosen variant is activated and the other two deactivated,
 * skipping any that are unassigned, and any other size changes nothing. With needsTag set, the
 * object and all its descendants are also retagged with that season's name string.
 */
using UnityEngine;

public class ObjectChangeWithSeason : MonoBehaviour {
    private GameObject sun;

    [Header("Models")]
    [SerializeField] private GameObject winterVariant;
    [SerializeField] private GameObject fallVariant;
    [SerializeField] private GameObject summerVariant;

    [Header("Names")]
    [SerializeField] private string winterName;
    [SerializeField] private string fallName;
    [SerializeField] private string summerName;
    /// <summary>
    /// When true, the retagging runs every fixed step, not just on a change of size; each name must
    /// be a tag defined in the project, since Unity throws on an undefined tag.
    /// </summary>
    [SerializeField] private bool needsTag;

    private void Start() {
        sun = GameObject.FindGameObjectWithTag("Sun");
    }

    private void FixedUpdate() {

        if (sun.GetComponent<ScaleObject>().GetSize() == 0) {
            if (needsTag == true) {
                this.gameObject.tag = winterName;
                // Passing true includes inactive children, so variants hidden for other seasons
                // are retagged too; the array also holds this object's own Transform.
                Transform[] allChildren = this.gameObject.GetComponentsInChildren<Transform>(true);
                foreach (Transform child in allChildren) {
                    child.tag = winterName;
                }
            }

            if (winterVariant) {
                winterVariant.SetActive(true);
            }
            if (fallVariant) {
                fallVariant.SetActive(false);
            }
            if (summerVariant) {
                summerVariant.SetActive(false);
            }
        } else if (sun.GetComponent<ScaleObject>().GetSize() == 1) {
            if (needsTag == true) {
                this.gameObject.tag = fallName;
                Transform[] allChildren = this.gameObject.GetComponentsInChildren<Transform>(true);
                foreach (Transform child in allChildren) {
                    child.tag = fallName;
                }
            }

            if (winterVariant) {
                winterVariant.SetActive(false);
            }
            if (fallVariant) {
                fallVariant.SetActive(true);
            }
            if (summerVariant) {
                summerVariant.SetActive(false);
            }
        } else if (sun.GetComponent<ScaleObject>().GetSize() == 2) {
            if (needsTag == true) {
                this.gameObject.tag = summerName;
                Transform[] allChildren = this.gameObject.GetComponentsInChildren<Transform>(true);
                foreach (Transform child in allChildren) {
                    child.tag = summerName;
                }
            }

            if (winterVariant) {
                winterVariant.SetActive(false);
            }
            if (fallVariant) {
                fallVariant.SetActive(false);
            }
            if (summerVariant) {
                summerVariant.SetActive(true);
            }
        }
    }
}
