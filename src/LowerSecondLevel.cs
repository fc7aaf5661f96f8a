using DG.Tweening;
using UnityEngine;


public class LowerSecondLevel : MonoBehaviour {
    [SerializeField] private GameObject sun;
    [SerializeField] private GameObject target1;
    [SerializeField] private GameObject target2;
    [SerializeField] private GameObject lights;
    [SerializeField] private ParticleSystem dust;

    private bool active;
    private bool lowered;

    private void Update() {
        // The targets appear the first time the sun reaches size 0. active then stays true for
        // good.
        if (sun.GetComponent<ScaleObject>().GetSize() == 0 && active == false) {
            target1.SetActive(true);
            target2.SetActive(true);
            target1.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.3f).SetEase(Ease.OutBack);
            target2.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.3f).SetEase(Ease.OutBack);
            active = true;
        }

        // From then on, sun size 2 lowers this object to local z -0.688 over 3 s and lights it.
        // Sizes 0 and 1 raise it back to 0. lowered starts each tween once per change of size.
        if (active == true && sun.GetComponent<ScaleObject>().GetSize() == 2 && !lowered) {
            dust.Play();
            lights.SetActive(true);
            this.gameObject.transform.DOLocalMoveZ(-0.688f, 3f);
            lowered = true;
        } else if (active == true && sun.GetComponent<ScaleObject>().GetSize() <= 1 && lowered) {
            lights.SetActive(false);
            this.gameObject.transform.DOLocalMoveZ(0f, 3f);
            lowered = false;
        }
    }
}
