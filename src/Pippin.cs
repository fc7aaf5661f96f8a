/*
 * Makes this object a one-time collectible. A click shrinks it away, tints and shakes the
 * collectible icon, plays a sound through the canvas AudioSource and reports pippinNumber to the
 * manager.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Pippin : MonoBehaviour
{
    AudioSource source;
    [SerializeField] private AudioClip pippinSound;

    [SerializeField] private int pippinNumber = 0;

    [SerializeField] private GameObject pippinIcon;

    GameManagerWorld manager;
    GameObject managerObject;

    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();

        // When no icon is assigned in the inspector, falls back to the object named PippinIcon.
        if (pippinIcon == null)
        {
            pippinIcon = GameObject.Find("PippinIcon");
        }
        source = GameObject.FindGameObjectWithTag("Canvas").GetComponent<AudioSource>();
    }

    private void OnMouseDown()
    {
        gameObject.GetComponent<ScaleObject>().CantSelectSet();
        // OnMouseDown needs a collider, so disabling it stops later clicks and the manager is told
        // only once.
        gameObject.GetComponent<Collider>().enabled = false;

        gameObject.transform.DOScale(new Vector3(0.0001f, 0.0001f, 0.0001f), 0.5f);

        pippinIcon.GetComponent<RawImage>().color = new Color32(255, 255, 225, 255);

        pippinIcon.transform.DOPunchRotation(new Vector3(0, 0, 30), 0.6f, 10, 1);
        pippinIcon.transform.DOPunchScale(new Vector3(0.3f, 0.3f, 0.3f), 0.6f, 10, 1);

        source.PlayOneShot(pippinSound, 0.7f);

        manager.SetFoundTortoise(pippinNumber);
    }
}
