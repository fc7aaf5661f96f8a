/*
 * Reacts once the horn reaches size 2: the owl screeches, the fake hat is swapped for the wizard
 * hat, which is reparented under parentObj, and the rotator's BatRotation is told to stop
 * rotating. The owl then turns to face transformPoint in 0.3 s and flies there over 4 s; activated
 * makes this happen once.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Owl : MonoBehaviour
{
    [SerializeField] GameObject horn;
    [SerializeField] GameObject fakeHat, wizardHat;
    [SerializeField] GameObject transformPoint, rotator, parentObj;

    [SerializeField] private AudioClip owlScreesh;

    private bool activated;

    // Update is called once per frame
    void Update()
    {
        if(horn.GetComponent<ScaleObject>().GetSize() == 2 && activated == false)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(owlScreesh, 0.7f);
            fakeHat.SetActive(false);
            wizardHat.SetActive(true);
            wizardHat.transform.parent = parentObj.transform;
            rotator.GetComponent<BatRotation>().SetCantRotate();
            transform.DOLookAt(transformPoint.transform.position, 0.3f, AxisConstraint.None, null);
            transform.DOMove(transformPoint.transform.position, 4, false);
            activated = true;
        }
    }
}
