/*
 * Moves the balloon to balloonPoint over 6 seconds when the clouds object reaches size 2, and
 * stops it whenever the clouds drop back to size 0 or 1.
 */
using DG.Tweening;
using UnityEngine;

public class HotAirBalloon : MonoBehaviour
{
    [SerializeField] private GameObject clouds;
    [SerializeField] private Transform balloonPoint;

    /// <summary>
    /// Keeps a new tween from starting each frame while the size stays at 2; it is cleared when the
    /// size drops.
    /// </summary>
    private bool flying;

    private void Update()
    {
        if(clouds.GetComponent<ScaleObject>().GetSize() == 0)
        {
            // Killing the tweens leaves the balloon wherever it had got to; it does not return to
            // its start.
            DOTween.Kill(gameObject.transform);
            flying = false;
        }
        else if(clouds.GetComponent<ScaleObject>().GetSize() == 1)
        {
            DOTween.Kill(gameObject.transform);
            flying = false;
        }
        else if(clouds.GetComponent<ScaleObject>().GetSize() == 2 && !flying)
        {
            gameObject.transform.DOMove(balloonPoint.position, 6f);
            flying = true;
        }
    }
}
