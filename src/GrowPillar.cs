/*
 * At start, tweens the object to uniform scale 0.2 over 0.4 s.
 */
using UnityEngine;
using DG.Tweening;

public class GrowPillar : MonoBehaviour {
    private void Start() {
        this.gameObject.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.4f).SetEase(Ease.OutBack);
    }
}
