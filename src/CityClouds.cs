/*
 * Sets the wind sound and wind visuals each physics step from the size state of ScaleObject on
 * this object. The AudioSource is read from the cloud object in Start, so FixedUpdate relies on
 * Start having run first.
 */
using UnityEngine;

public class CityClouds : MonoBehaviour
{
    [SerializeField] private GameObject lowWind;
    [SerializeField] private GameObject mediumWind;
    [SerializeField] private GameObject strongWind;

    [SerializeField] private GameObject cloud;

    private AudioSource source;


    private void Start()
    {
        source = cloud.GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // Size 0, 1 and 2 give volumes 0, 0.5 and 1; any other size leaves volume and wind objects
        // as they were.
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 0)
        {
            source.volume = 0;
            // Volume is set whether or not this passes; only lowWind is checked, so mediumWind and
            // strongWind must be assigned whenever lowWind is.
            if (lowWind)
            {
                lowWind.SetActive(true);
                mediumWind.SetActive(false);
                strongWind.SetActive(false);
            }
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 1)
        {
            source.volume = 0.5f;
            if (lowWind)
            {
                lowWind.SetActive(false);
                mediumWind.SetActive(true);
                strongWind.SetActive(false);
            }
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            source.volume = 1;
            if (lowWind)
            {
                lowWind.SetActive(false);
                mediumWind.SetActive(false);
                strongWind.SetActive(true);
            }
        }
    }
}
