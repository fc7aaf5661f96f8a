/*
 * Once the canvas SaveGame reports the intro has started, tweens this object up, counts down 2.5
 * seconds, tweens it down over the last 0.5 and then deactivates it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class IntroText : MonoBehaviour
{
    [SerializeField]
    private GameObject canvas;

    [SerializeField]
    private GameObject movePos_Up;

    [SerializeField]
    private GameObject movePos_Down;

    float timer;
    bool activated;
    bool leaving;

    void FixedUpdate()
    {
        if (canvas.GetComponent<SaveGame>().GetIntroTextStart() == true && activated == false)
        {
            transform.DOLocalMoveY(movePos_Up.transform.position.y, 0.5f).SetEase(Ease.OutBack);
            timer = 2.5f;
            activated = true;
        }
        if (timer <= 2.5f)
        {
            timer -= Time.deltaTime;
        }
        // Starting the 0.5-second exit tween with 0.5 seconds left lets it finish as the timer
        // reaches zero; leaving keeps it from restarting on every step.
        if (timer <= 0.5f && activated == true && !leaving)
        {
            transform.DOLocalMoveY(movePos_Down.transform.position.y, 0.5f);
            leaving = true;
        }
        if (timer <= 0f && activated == true)
        {
            gameObject.SetActive(false);
        }
    }
}
