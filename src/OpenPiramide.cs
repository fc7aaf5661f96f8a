/*
 * Opens one pyramid half according to this object's ScaleObject size. Size 0 closes both halves.
 * Size 1 slides pir1 to local Z -0.7 and shows its effect. Size 2 does the same for pir2, with the
 * other half returned to 0. Any other size changes nothing.
 */
using UnityEngine;
using DG.Tweening;

public class OpenPiramide : MonoBehaviour
{
    [SerializeField]
    private GameObject pir1;
    [SerializeField]
    private GameObject pir2;
    [SerializeField]
    private GameObject pir1Effect;
    [SerializeField]
    private GameObject pir2Effect;

    // Update is called once per frame
    void Update()
    {
        // Because this runs every frame, a size change redirects both halves on the next frame.
        switch(this.gameObject.GetComponent<ScaleObject>().GetSize())
        {
            case 0:
                pir1.transform.DOLocalMoveZ(0f, 0.5f, false);
                pir2.transform.DOLocalMoveZ(0f, 0.5f, false);
                pir1Effect.SetActive(false);
                pir2Effect.SetActive(false);
            break;
            case 1:
                pir1.transform.DOLocalMoveZ(-0.7f, 0.5f, false);
                pir2.transform.DOLocalMoveZ(0f, 0.5f, false);
                pir1Effect.SetActive(true);
                pir2Effect.SetActive(false);
            break;
            case 2:
                pir1.transform.DOLocalMoveZ(0f, 0.5f, false);
                pir2.transform.DOLocalMoveZ(-0.7f, 0.5f, false);
                pir1Effect.SetActive(false);
                pir2Effect.SetActive(true);
            break;
        }
    }
}
