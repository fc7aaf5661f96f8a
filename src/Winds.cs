/*
 * Picks one of three wind effects each frame: front wind when the front cloud's ScaleObject size
 * is 2, else right wind when the right cloud's size is 2, else no wind. Wind fades the audio up to
 * 0.7 over 1 s, and a right cloud of size 1 fades it out.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates;
using DG.Tweening;

public class Winds : MonoBehaviour
{
    [SerializeField] GameObject frontWind, rightWind, noWind, rightCloud, frontCloud;

    private AudioSource source;

    private void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {
        if (frontCloud.GetComponent<ScaleObject>().GetSize() == 2)
        {
            source.DOFade(0.7f, 1f);

            rightWind.SetActive(false);
            frontWind.SetActive(true);
            noWind.SetActive(false);
        }
        else if (rightCloud.GetComponent<ScaleObject>().GetSize() == 2)
        {
            source.DOFade(0.7f, 1f);

            rightWind.SetActive(true);
            frontWind.SetActive(false);
            noWind.SetActive(false);
        }
        else if(rightCloud.GetComponent<ScaleObject>().GetSize() == 1)
        {
            source.DOFade(0f, 1f);

            rightWind.SetActive(false);
            frontWind.SetActive(false);
            noWind.SetActive(true);
        }
        else
        {
            rightWind.SetActive(false);
            frontWind.SetActive(false);
            noWind.SetActive(true);
            // For any other size, DOKill stops the running fades so that none of them raises the
            // volume again after it is set to zero.
            source.DOKill();
            source.volume = 0f;
        }
    }
}
