/*
 * Cuts the hair once, when both this object and the axe reach ScaleObject size 2. It plays the cut
 * and scream sounds, locks this object, swaps normal and large hair for the cut pieces, reveals
 * the pillar and shrinks the cut pieces away.
 */
using UnityEngine;
using DG.Tweening;

public class RapunzelHair : MonoBehaviour
{
    [SerializeField] private GameObject axe;
    [SerializeField] private GameObject pillar;
    [SerializeField] private GameObject normalHair;
    [SerializeField] private GameObject largeHair;
    [SerializeField] private GameObject cutHair;
    [SerializeField] private GameObject hairThatIsLeft;


    [SerializeField] private AudioClip cut;
    [SerializeField] private AudioClip scream;


    private bool activated;


    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && axe.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(cut, 1f);
            gameObject.GetComponent<AudioSource>().PlayOneShot(scream, 0.4f);

            // Stops ObjectChangeWithSize on this object from switching forms after the cut; the
            // scale lock below also blocks size changes.
            gameObject.GetComponent<ObjectChangeWithSize>().SetCantChange();
            gameObject.GetComponent<ScaleObject>().cantScaleSet();
            gameObject.GetComponent<ScaleObject>().CantSelectSet();
            gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();

            cutHair.SetActive(true);
            hairThatIsLeft.SetActive(true);
            normalHair.SetActive(false);
            largeHair.SetActive(false);

            pillar.SetActive(true);
            // hairThatIsLeft shrinks in 0.4 s while cutHair takes 10 s. Both end near zero scale
            // but stay active.
            hairThatIsLeft.transform.DOScale(new Vector3(0.0001f, 0.001f, 0.001f), 0.4f);
            cutHair.transform.DOScale(new Vector3(0.0001f, 0.001f, 0.001f), 10);

            activated = true;
        }
    }
}
