/*
 * Melts the snowman once the Sun-tagged object's ScaleObject size reaches 1 or more, a single time
 * guarded by activated. The hat is detached, its collider enabled and Rigidbody made
 * non-kinematic, with canScaleSet, size 1 and check size 0 set on its ScaleObject; this object
 * shrinks to 0.01 over 1 s and the melting clip plays.
 */
using UnityEngine;
using DG.Tweening;

public class MeltingSnowman : MonoBehaviour {
    private GameObject sun;
    [SerializeField] private GameObject hat;
    private AudioSource source;
    [SerializeField] private AudioClip meltingSound;

    private bool activated;

    private void Start() {
        sun = GameObject.FindGameObjectWithTag("Sun");
        source = this.gameObject.GetComponent<AudioSource>();
    }

    private void FixedUpdate() {
        if (sun.GetComponent<ScaleObject>().GetSize() >= 1 && !activated) {
            Debug.Log("Hat Activasion");
            // Unparenting keeps the hat out of this object's shrink tween.
            hat.transform.parent = null;
            hat.GetComponent<ScaleObject>().canScaleSet();
            hat.GetComponent<Collider>().enabled = true;
            hat.GetComponent<Rigidbody>().isKinematic = false;
            hat.GetComponent<ScaleObject>().SetObjectSize(1f);
            hat.GetComponent<ScaleObject>().SetCheckSize(0);
            this.gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 1f);
            this.gameObject.GetComponent<ScaleObject>().CantSelectSet();
            this.gameObject.GetComponent<ScaleObject>().cantScaleSet();
            source.PlayOneShot(meltingSound, 0.7f);
            activated = true;
        }
    }
}
