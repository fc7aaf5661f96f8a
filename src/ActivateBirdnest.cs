/*
 * Re-activates the assigned birdnest object on every fixed physics step.
 */
using UnityEngine;

public class ActivateBirdnest : MonoBehaviour {
    [SerializeField] private GameObject birdnest;

    private void FixedUpdate() {
        birdnest.SetActive(true);
    }
}
