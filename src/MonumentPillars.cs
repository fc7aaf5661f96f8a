/*
 * Marks a pillar as placed once it sits inside a trigger tagged MonumentTarget while its
 * ScaleObject reports size 2. On placement it lights up, animates the matching UI icon, and locks
 * the object against selecting, scaling and picking up. It then plays a sound and tells
 * GameManagerWorld which monument is done. The activated flag ensures all of this happens only
 * once.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class MonumentPillars : MonoBehaviour
{
    [SerializeField]
    private GameObject completeLights;
    private GameObject completedIcon;
    private AudioSource source;
    private GameManagerWorld manager;
    [SerializeField]
    private AudioClip clip;
    /// <summary>
    /// Set after completion so neither trigger callback repeats it, even though OnTriggerStay fires
    /// every physics step.
    /// </summary>
    private bool activated;
    [SerializeField]
    private bool pillar1, pillar2, pillar3;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
        manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerWorld>();
        // The flags are tested in order, so the first one set wins; CompleteMonument uses the same
        // order, so the icon and the reported monument always match.
        if(pillar1)
        {
            completedIcon = GameObject.Find("Pillar1_Icon");
        }
        else if(pillar2)
        {
            completedIcon = GameObject.Find("Pillar2_Icon");
        }
        else if(pillar3)
        {
            completedIcon = GameObject.Find("Pillar3_Icon");
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "MonumentTarget")
        {
            // Snapping happens on entry whatever the size, so the pillar is centred on the target
            // before the size test below.
            gameObject.transform.position = col.gameObject.transform.position;
        }

        if(col.gameObject.tag == "MonumentTarget" && gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            completeLights.SetActive(true);
            completedIcon.GetComponent<Image>().color = new Color32(255, 255, 225, 255);
            completedIcon.transform.DOPunchRotation(new Vector3(0,0,30), 0.6f);
            completedIcon.transform.DOPunchScale(new Vector3(0.3f, 0.3f, 0.3f), 0.6f);
            // Locking the pillar keeps it from being moved or resized after it has been counted.
            gameObject.GetComponent<ScaleObject>().CantSelectSet();
            gameObject.GetComponent<ScaleObject>().cantScaleSet();
            gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            source.PlayOneShot(clip, 0.7f);
            CompleteMonument();
            activated = true;
        }
    }

    /// <summary>
    /// Repeats the completion check every step the pillar stays inside, so a pillar that entered at
    /// another size still completes once it is rescaled to 2 in place.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if(col.gameObject.tag == "MonumentTarget" && gameObject.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            completeLights.SetActive(true);
            completedIcon.GetComponent<Image>().color = new Color32(255, 255, 225, 255);
            completedIcon.transform.DOPunchRotation(new Vector3(0,0,30), 0.6f);
            completedIcon.transform.DOPunchScale(new Vector3(0.3f, 0.3f, 0.3f), 0.6f);
            gameObject.GetComponent<ScaleObject>().CantSelectSet();
            gameObject.GetComponent<ScaleObject>().cantScaleSet();
            gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            source.PlayOneShot(clip, 0.7f);
            CompleteMonument();
            activated = true;
        }
    }

    /// <summary>
    /// Reports the monument this pillar completes to the manager, picked by the same flag as the
    /// icon.
    /// </summary>
    private void CompleteMonument()
    {
        if(pillar1)
        {
            manager.CompleteMonumentOne();
        }
        else if(pillar2)
        {
            manager.CompleteMonumentTwo();
        }
        else if(pillar3)
        {
            manager.CompleteMonumentThree();
        }
    }
}
