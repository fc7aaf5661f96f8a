/*
 * Shrinks this snow object to 0.01 scale by two routes. When meltWithSize is set, the shrink takes
 * 10 seconds while otherObj is size 1 or more. Otherwise it takes 7 seconds while the campfire, at
 * size 1 or 2, stays inside this trigger. Entering the trigger starts the melting particles, and
 * any exit stops the particles and the shrink.
 */
using UnityEngine;
using DG.Tweening;

public class Avalanche : MonoBehaviour
{
    [SerializeField]
    private GameObject horn;

    [SerializeField]
    private GameObject campfire;

    [SerializeField]
    private GameObject otherObj;

    [SerializeField]
    private AudioClip melting;
    [SerializeField]
    private ParticleSystem meltingSnow;

    [SerializeField]
    private bool meltWithSize;

    /// <summary>
    /// Marks a running size-driven shrink. This lets Update start one tween per rise and kill it
    /// only when otherObj falls back to 0.
    /// </summary>
    private bool melt;


    private void Update()
    {
        if (otherObj.GetComponent<ScaleObject>().GetSize() >= 1 && meltWithSize && !melt)
        {
            transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 10.0f);
            melt = true;
        }
        else if(otherObj.GetComponent<ScaleObject>().GetSize() == 0 && meltWithSize && melt)
        {
            // Killing the tween leaves the scale where it stopped rather than restoring it.
            transform.DOKill();
            melt = false;
        }
    }

    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject == campfire && campfire.GetComponent<ScaleObject>().GetSize() == 1 || 
            col.gameObject == campfire && campfire.GetComponent<ScaleObject>().GetSize() == 2)
        {
            // This runs on every physics step while the campfire overlaps, so the shrink is
            // requested again each step rather than once.
            transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 7.0f);
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject == campfire && campfire.GetComponent<ScaleObject>().GetSize() == 1 ||
            col.gameObject == campfire && campfire.GetComponent<ScaleObject>().GetSize() == 2)
        {
            meltingSnow.Play();
            
        }
    }

    private void OnTriggerExit(Collider col)
    {
        // Any collider leaving stops the melt, not just the campfire. Clearing melt lets Update
        // start the size-driven shrink again while otherObj stays scaled up.
        transform.DOKill();
        meltingSnow.Stop();
        melt = false;
    }
}
