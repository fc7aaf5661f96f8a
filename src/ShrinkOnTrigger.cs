/*
 * Shrinks this object via its ScaleObject, zeroes its check size and plays an error sound whenever
 * a child of any listed object enters its trigger.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShrinkOnTrigger : MonoBehaviour
{
    [SerializeField] private List<GameObject> objects;
    private AudioSource source;
    [SerializeField] private AudioClip errorSound;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider col)
    {
        // Colliders with no parent are ignored; only children of listed objects count.
        if (col.gameObject.transform.parent != null && objects.Contains(col.gameObject.transform.parent.gameObject))
        {
            gameObject.GetComponent<ScaleObject>().DoScaleSmall();
            gameObject.GetComponent<ScaleObject>().SetCheckSize(0);
            source.PlayOneShot(errorSound, 0.7f);
        }
    }
}
