/*
 * Turns the TV on when its own ScaleObject reaches size 2 and off when it leaves that size. Each
 * switch changes the screen material and the static sound, and, unless the pillar's PickUpObject
 * is activated, shows or hides the pillar with a scale tween. `tvOn` makes each branch run once
 * per transition. While the couch is at size 2, any scaling of either the TV or the couch calls
 * DoScaleSmall on the TV.
 */
using UnityEngine;
using DG.Tweening;
public class CRTTV : MonoBehaviour
{
    [SerializeField]
    private GameObject pillar;
    [SerializeField]
    private Material on;
    [SerializeField]
    private Material off;
    [SerializeField]
    private GameObject tv;
    [SerializeField]
    private GameObject TvScreen;
    [SerializeField]
    private GameObject staticSound;
    [SerializeField]
    private GameObject couch;
    [SerializeField]
    private AudioClip correctSound;
    private bool tvOn;

    // Update is called once per frame
    void Update()
    {
        if (couch.GetComponent<ScaleObject>().GetSize() == 2 && this.gameObject.GetComponent<ScaleObject>().isScaling())
        {
            this.gameObject.GetComponent<ScaleObject>().DoScaleSmall();
        }
        if (couch.GetComponent<ScaleObject>().GetSize() == 2 && couch.GetComponent<ScaleObject>().isScaling())
        {
            this.gameObject.GetComponent<ScaleObject>().DoScaleSmall();
        }
        if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && tvOn == false)
        {
            staticSound.SetActive(true);
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(correctSound, 0.7f);
            TvScreen.GetComponent<Renderer>().material = on;
            // Once the pillar is activated, both branches leave its visibility alone, so switching
            // the TV no longer shows or hides it.
            if(pillar.GetComponent<PickUpObject>().GetActivated() == false)
            {
                pillar.SetActive(true);
                pillar.transform.DOKill(false);
                pillar.transform.DOScale(new Vector3(0.2f,0.2f,0.2f), 0.5f);
            }
            tvOn = true;
        }
        else if (this.gameObject.GetComponent<ScaleObject>().GetSize() != 2 && tvOn == true)
        {
            staticSound.SetActive(false);
            TvScreen.GetComponent<Renderer>().material = off;
            if (pillar.GetComponent<PickUpObject>().GetActivated() == false)
            {
                pillar.SetActive(false);
                pillar.transform.DOKill(false);
                pillar.transform.DOScale(new Vector3(0.0001f, 0.0001f, 0.0001f), 0.5f);
            }
            tvOn = false;
        }
    }
}
