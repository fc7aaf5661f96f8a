/*
 * Counts placements reported through PlusAmount. When the count first equals 1, tweens this
 * object's local Z to -1.171 over 2 seconds, and only once.
 */
using DG.Tweening;
using UnityEngine;

public class DragonMountain : MonoBehaviour
{
    private int amount;

    private bool activated;
    
    void Update()
    {
        if (amount == 1 && !activated)
        {
            gameObject.transform.DOLocalMoveZ(-1.171f, 2);
            activated = true;
        }
    }

    public void PlusAmount()
    {
        amount++;
    }
}
