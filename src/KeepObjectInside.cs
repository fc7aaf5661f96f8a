/*
 * Pins objectInside to parentPosition on every physics step until the player picks it up, then
 * releases it for good.
 */
using UnityEngine;

public class KeepObjectInside : MonoBehaviour
{
    [Header ("Normal functionality")]
    [SerializeField] private Transform parentPosition;
    [SerializeField] private AudioClip errorSound;

    [SerializeField] private GameObject objectInside;

    AudioSource source;

    private void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    public void FixedUpdate()
    {
        if (objectInside != null)
        {
            objectInside.transform.position = parentPosition.position;
        }

        // The release comes after the snap, so the step that sees the pickup still moves the
        // object once.
        if (objectInside && objectInside.GetComponent<ScaleObject>().isPickedUp())
        {
            objectInside = null;
        }
    }
}
