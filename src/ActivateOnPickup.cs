/*
 * Watches this object's ScaleObject every frame. The first time it reports being picked up,
 * activateObject is shown and tweened up to a uniform scale of size.
 */
using UnityEngine;
using DG.Tweening;

public class ActivateOnPickup : MonoBehaviour
{
    [SerializeField] private GameObject activateObject;
    [SerializeField] private float size;
    private bool activated;

    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<ScaleObject>().isPickedUp() && !activated)
        {
            activateObject.SetActive(true);
            activateObject.transform.DOScale(new Vector3(size, size, size), 0.3f).SetEase(Ease.OutBack);
            activated = true;
        }
    }
}
