/*
 * Raises the flag with tweens the first time the horn reaches size 2, and then never again.
 */
using DG.Tweening;
using UnityEngine;

public class Flag : MonoBehaviour
{
    [SerializeField] private GameObject horn;
    [SerializeField] private GameObject flag;

    [SerializeField] private float tweenValue;
    [SerializeField] private float tweenSpeed;

    /// <summary>
    /// Never reset, so later size changes of the horn start no new tweens.
    /// </summary>
    private bool activated;

    // Update is called once per frame
    void Update()
    {
        if (horn.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            // tweenSpeed is used as the tween duration in seconds, not as a speed.
            flag.transform.DOLocalMoveZ(tweenValue, tweenSpeed);
            flag.transform.DOScale(new Vector3(1, 1, 1), tweenSpeed);
            gameObject.transform.DOShakeRotation(1f, 30, 10, 30);
            activated = true;
        }
    }
}
