using UnityEngine;
using DG.Tweening;

/// <summary>
/// An object that stays hidden (scale 0) until ActivateOtherObject reveals it, then grows in to the
/// scale it has in the scene (1 if the scene already holds it at 0). A blocking object that is
/// shown from the start sets startRevealed, so reset can hide it again.
/// </summary>
public class SecretActivate : MonoBehaviour
{
    [SerializeField] private bool startRevealed;
    [SerializeField] private float revealSpeed = 0.5f;

    private Vector3 revealedScale;
    private bool revealed;
    private bool setUp;

    void Awake()
    {
        SetUp();
    }

    /// <summary>
    /// Runs once, from Awake or from the first call, whichever comes first. An object that starts
    /// inactive is switched on just before activateReveal, which may be before its Awake.
    /// </summary>
    private void SetUp()
    {
        if (!setUp)
        {
            revealedScale = gameObject.transform.localScale;
            if (revealedScale == Vector3.zero)
            {
                revealedScale = Vector3.one;
            }
            revealed = startRevealed;
            if (!revealed)
            {
                gameObject.transform.localScale = Vector3.zero;
            }
            setUp = true;
        }
    }

    /// <summary>
    /// Grows the object in from scale 0 with a slight overshoot. Does nothing if already shown.
    /// </summary>
    public void activateReveal()
    {
        SetUp();
        if (!revealed)
        {
            gameObject.SetActive(true);
            DOTween.Kill(gameObject.transform);
            gameObject.transform.localScale = Vector3.zero;
            gameObject.transform.DOScale(revealedScale, revealSpeed).SetEase(Ease.OutBack);
            revealed = true;
        }
    }

    public bool isRevealed()
    {
        SetUp();
        return revealed;
    }

    /// <summary>
    /// Shrinks the object back to scale 0, hidden again until the next activateReveal.
    /// </summary>
    public void reset()
    {
        SetUp();
        if (revealed)
        {
            DOTween.Kill(gameObject.transform);
            gameObject.transform.DOScale(Vector3.zero, revealSpeed);
            revealed = false;
        }
    }
}
