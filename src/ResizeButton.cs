/*
 * Scales a button object with DOTween: med while hovered, small on exit and big once clicked, with
 * grow and shrink sounds. Nothing reacts until active is set, from the inspector or SetActive.
 * Holding the right mouse button blocks hover and click, and while active it also makes the Button
 * non-interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ResizeButton : MonoBehaviour
{
    [SerializeField]
    private float small;
    [SerializeField]
    private float med;
    [SerializeField]
    private float big;
    [SerializeField]
    private Button but;
    private AudioSource source;
    [SerializeField]
    private AudioClip grow;
    [SerializeField]
    private AudioClip shrink;
    private bool activated;
    private bool mouseOver;
    [SerializeField]
    private bool active;
    private bool cantSelect;

    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // While active, this rewrites interactable every physics step, so releasing the right
        // button re-enables it whatever else set it.
        if(Input.GetMouseButton(1))
        {
            cantSelect = true;
            if (active)
            {
                but.interactable = false;
            }
        }
        else if(!Input.GetMouseButton(1))
        {
            cantSelect = false;
            if (active)
            {
                but.interactable = true;
            }
        }
    }

    void OnMouseOver()
    {
        if(!mouseOver && active && !cantSelect)
        {
            gameObject.transform.DOScale(new Vector3(med,med,med), 0.3f).SetEase(Ease.OutBack);
            source.PlayOneShot(grow, 0.7f);
            mouseOver = true;
        }
    }

    void OnMouseExit()
    {
        // A clicked button stays at big size, since activated is never cleared here.
        if(!activated && mouseOver && active)
        {
            gameObject.transform.DOScale(new Vector3(small,small,small), 0.3f).SetEase(Ease.OutBack);
            source.PlayOneShot(shrink, 0.7f);
            mouseOver = false;
        }
    }

    void OnMouseDown()
    {
        if(!activated && active && !cantSelect)
        {
            gameObject.transform.DOScale(new Vector3(big,big,big), 0.3f).SetEase(Ease.OutBack);
            activated = true;
        }
    }

    public void SetActive()
    {
        active = true;
    }
}
