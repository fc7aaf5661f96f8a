/*
 * Runs once, when the vine is at size 1 or lower and firstHair can no longer scale. It shows
 * secondHair with a grow tween and locks the vine against scaling and selection.
 */
using UnityEngine;
using DG.Tweening;

public class NewHair : MonoBehaviour
{
    [SerializeField] GameObject secondHair;
    [SerializeField] GameObject firstHair;
    [SerializeField] GameObject vine;

    bool activated;

    // Update is called once per frame
    void Update()
    {
        if (vine.GetComponent<ScaleObject>().GetSize() <= 1 && firstHair.GetComponent<ScaleObject>().GetCantScale() && !activated)
        {
            secondHair.SetActive(true);
            secondHair.transform.DOScale(new Vector3(1f, 1f, 1f), 0.4f);
            vine.GetComponent<ScaleObject>().cantScaleSet();
            vine.GetComponent<ScaleObject>().CantSelectSet();
            activated = true;
        }

    }
}
