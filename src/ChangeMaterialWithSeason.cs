/*
 * Picks this object's MeshRenderer material from the Sun-tagged object's ScaleObject size on every
 * fixed step: 0 selects winterMat, 1 fallMat, 2 summerMat. An unassigned material for that size,
 * or any other size, leaves the current material in place.
 */
using UnityEngine;

public class ChangeMaterialWithSeason : MonoBehaviour {
    private GameObject sun;
    [SerializeField] private Material summerMat;
    [SerializeField] private Material fallMat;
    [SerializeField] private Material winterMat;

    private void Start() {
        sun = GameObject.FindGameObjectWithTag("Sun");
    }

    private void FixedUpdate() {
        if (sun.GetComponent<ScaleObject>().GetSize() == 0) {
            if (winterMat) {
                this.gameObject.GetComponent<MeshRenderer>().material = winterMat;
            }
        } else if (sun.GetComponent<ScaleObject>().GetSize() == 1) {
            if (fallMat) {
                this.gameObject.GetComponent<MeshRenderer>().material = fallMat;
            }
        } else if (sun.GetComponent<ScaleObject>().GetSize() == 2) {
            if (summerMat) {
                this.gameObject.GetComponent<MeshRenderer>().material = summerMat;
            }
        }
    }
}
