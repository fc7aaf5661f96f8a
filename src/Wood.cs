/*
 * Collapses a set of wooden beams once, when this piece's PickUpObject reports activated or its
 * ScaleObject size drops below 2, and frees each beam's Rigidbody to fall.
 */
using UnityEngine;

public class Wood : MonoBehaviour
{
    [SerializeField]
    private GameObject[] woodBeams;

    [SerializeField]
    private AudioClip woodFalling;

    private bool done;

    void Update()
    {
        //Als op was wordt getand en houten balken uit huis en omgevallen
        if (this.gameObject.GetComponent<PickUpObject>().GetActivated() && !done || this.gameObject.GetComponent<ScaleObject>().GetSize() < 2 && !done)
        {
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(woodFalling, 0.7f);
            foreach (GameObject listObject in woodBeams)
            {
                // SetDone keeps each beam's own Wood from repeating the sound and cascade. Every
                // beam needs Wood, PickUpObject and Rigidbody components.
                listObject.GetComponent<Wood>().SetDone();
                listObject.GetComponent<PickUpObject>().SetActivated();
                listObject.GetComponent<Rigidbody>().isKinematic = false;
                listObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }

            done = true;
        }
    }

    public void SetDone()
    {
        done = true;
    }
}
