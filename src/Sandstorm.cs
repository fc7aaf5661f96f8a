/*
 * Ties the sandstorm to the clouds' size: at size 2 it shows heavy dust, starts one 20-second
 * shrink to zero and destroys itself once all three scale axes are below 0.1; at size 1 it shows
 * light dust. Any other size kills the shrink, hides both dust objects and clears shrinking, so a
 * later return to size 2 starts a fresh 20-second tween from the current scale.
 */
using UnityEngine;
using DG.Tweening;

public class Sandstorm : MonoBehaviour
{
    [SerializeField] private GameObject clouds;
    [SerializeField] private GameObject dust;
    [SerializeField] private GameObject littleDust;

    private GameObject manager;

    private bool gone;
    private bool shrinking;

    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.FindGameObjectWithTag("GameManager");
    }

    void FixedUpdate()
    {
        if(clouds.GetComponent<ScaleObject>().GetSize() == 2 && !gone)
        {
            if (!shrinking)
            {
                gameObject.transform.DOScale(new Vector3(0f, 0f, 0f), 20f);
                // Without this flag the tween would be restarted every physics step and its
                // 20-second timing would keep resetting.
                shrinking = true;
            }
            dust.SetActive(true);
            littleDust.SetActive(false);

            if (gameObject.transform.localScale.x < 0.1f && gameObject.transform.localScale.z < 0.1f && gameObject.transform.localScale.y < 0.1f)
            {
                Destroy(gameObject);
                gone = true;
            }
        }
        else if(clouds.GetComponent<ScaleObject>().GetSize() == 1 && !gone)
        {
            dust.SetActive(false);
            littleDust.SetActive(true);
        }
        else
        {
            DOTween.Kill(gameObject.transform);
            shrinking = false;
            littleDust.SetActive(false);
            dust.SetActive(false);
        }
    }
}
