/*
 * Pops loot out when spawned, scaling it up with a short overshoot and giving it a single push.
 */
using DG.Tweening;
using UnityEngine;

public class PushOutLoot : MonoBehaviour
{
    [SerializeField] private float size;
    [SerializeField] private float xPush;
    [SerializeField] private float yPush;
    [SerializeField] private float zPush;

    void Start()
    {
        this.gameObject.transform.DOScale(new Vector3(size, size, size), 0.3f).SetEase(Ease.OutBack);
        // Applied only once in Start with the default force mode, so the push is a short impulse
        // and not a steady force.
        gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(xPush, yPush, zPush));
    }
}
