/*
 * Flies a bird between a tree assigned through SetCurrentTree and a fixed startPoint, using
 * DOTween moves and the Animator bool "Fly". While a tree is set, each fixed step re-issues a 2 s
 * move and a quick turn toward it. After NoCurrentTree clears it, the bird is sent back toward
 * startPoint each step until it enters startPoint's trigger, which kills the tweens, lands it and
 * sets onGround to stop the return moves.
 */
using DG.Tweening;
using UnityEngine;

public class BirdAnimation : MonoBehaviour {
    private bool activated;
    private bool flying;
    private bool buildNest;
    private bool onGround;
    private bool activatedGround;

    private Animator anim;
    private AudioSource source;
    [SerializeField] private GameObject startPoint;
    [SerializeField] private AudioClip crow;
    private GameObject currentTree;

    private void Start() {
        anim = this.gameObject.GetComponent<Animator>();
        source = this.gameObject.GetComponent<AudioSource>();
    }

    private void FixedUpdate() {
        if (currentTree != null) {
            flying = true;
            buildNest = true;
            onGround = false;

            anim.SetBool("Fly", true);
            this.gameObject.transform.DOMove(currentTree.transform.position, 2f);
            this.gameObject.transform.DOLookAt(currentTree.transform.position, 0.2f);

            // activated clears only when the tree is cleared, so the crow plays once per flight
            // rather than every step.
            if (!activated) {
                source.PlayOneShot(crow, 0.7f);
                activated = true;
            }
        }

        if (currentTree == null) {
            flying = false;
            buildNest = false;
            activated = false;
        }

        if (buildNest == false && flying == false && !onGround) {
            anim.SetBool("Fly", true);
            activatedGround = false;
            this.gameObject.transform.DOMove(startPoint.transform.position, 2f);
            this.gameObject.transform.DOLookAt(startPoint.transform.position, 0.2f);
        }
    }

    /// <summary>
    /// activatedGround blocks repeat landings and clears only when a return flight is issued.
    /// </summary>
    private void OnTriggerEnter(Collider col) {
        if (col.gameObject == startPoint && !activatedGround) {
            // Stops current Tween with variable flying state
            transform.DOKill();
            onGround = true;
            anim.SetBool("Fly", false);
            this.gameObject.transform.position = startPoint.transform.position;
            // Zeroes pitch so the bird lands level while keeping its heading.
            this.gameObject.transform.rotation = Quaternion.Euler(0, this.gameObject.transform.eulerAngles.y, this.gameObject.transform.eulerAngles.z);
            activatedGround = true;
        }
    }

    public void SetCurrentTree(GameObject tree) {
        currentTree = tree;
    }

    public void NoCurrentTree() {
        currentTree = null;
    }

    public GameObject GetCurrentTree() {
        return currentTree;
    }
}
