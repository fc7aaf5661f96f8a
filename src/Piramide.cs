/*
 * Raises this object to local z 1 and turns on the completion lights while the three totems have
 * sizes 0, 2 and 1 in that order, and lowers it to z 0 with the lights off otherwise. The check
 * runs every physics step, so it reverts as soon as any totem changes size.
 */
using UnityEngine;
using DG.Tweening;

public class Piramide : MonoBehaviour
{
    [SerializeField] private GameObject totem1;
    [SerializeField] private GameObject totem2;
    [SerializeField] private GameObject totem3;
    [SerializeField] private GameObject completeLights;

    void FixedUpdate()
    {
        if(totem1.GetComponent<ScaleObject>().GetSize() == 0 &&
           totem2.GetComponent<ScaleObject>().GetSize() == 2 &&
           totem3.GetComponent<ScaleObject>().GetSize() == 1)
        {
            gameObject.transform.DOLocalMoveZ(1f, 1, false);
            completeLights.SetActive(true);
        }
        else
        {
            gameObject.transform.DOLocalMoveZ(0f, 1, false);
            completeLights.SetActive(false);
        }
    }
}
