/*
 * Shows or hides an item by tweening its scale as this object's ScaleObject size changes: at size
 * 2 it grows to the configured size with an overshoot and a spawn sound, and at size 1 or below it
 * shrinks to 0.1. The up and down flags start each tween once per transition. Once the item
 * reports it has been picked up, its scale is no longer changed here.
 */
using UnityEngine;
using DG.Tweening;

public class HoldingItem : MonoBehaviour
{
    [SerializeField] private GameObject item;
    [SerializeField] private float size;

    private AudioSource source;
    [SerializeField] private AudioClip spawnSound;

    private bool up;
    private bool down;
    private bool pickedUp;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !up && !pickedUp)
        {
            // Killing running tweens on the item first keeps an unfinished shrink from fighting
            // the grow.
            DOTween.Kill(item.transform);
            item.transform.DOScale(new Vector3(size, size, size), 0.3f).SetEase(Ease.OutBack);
            source.PlayOneShot(spawnSound);

            down = false;
            up = true;
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() <= 1 && !down && !pickedUp)
        {
            DOTween.Kill(item.transform);
            item.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.4f);

            up = false;
            down = true;
        }

        // pickedUp latches; nothing in this class clears it.
        if(item.GetComponent<ScaleObject>().isPickedUp())
        {
            pickedUp = true;
        }
    }
}
