/*
 * Each physics step reads this object's ScaleObject size and, for sizes 0, 1 and 2, sets the cloud
 * audio volume to 0.2, 0.5 or 1 and turns on exactly one of the low, medium and strong wind
 * objects while turning off the other two. A second wind set is switched the same way when
 * lowWind2 is assigned. Any other size leaves every object and the volume as they were.
 */
using UnityEngine;

public class Clouds : MonoBehaviour
{
    private GameObject manager;

    [SerializeField] private GameObject lowWind;
    [SerializeField] private GameObject mediumWind;
    [SerializeField] private GameObject strongWind;
    [SerializeField] private GameObject lowWind2;
    [SerializeField] private GameObject mediumWind2;
    [SerializeField] private GameObject strongWind2;

    [SerializeField] private GameObject clouds;

    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.FindGameObjectWithTag("GameManager");
    }

    void FixedUpdate()
    {
        // The state is rewritten every step rather than only when the size changes, so a wind
        // object toggled elsewhere is set back here on the next physics step.
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 0)
        {
            clouds.GetComponent<AudioSource>().volume = 0.2f;
            lowWind.SetActive(true);
            mediumWind.SetActive(false);
            strongWind.SetActive(false);

            // The second set is detected by lowWind2 alone, so whenever it is assigned,
            // mediumWind2 and strongWind2 must be assigned too.
            if (lowWind2)
            {
                lowWind2.SetActive(true);
                mediumWind2.SetActive(false);
                strongWind2.SetActive(false);
            }
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 1)
        {
            clouds.GetComponent<AudioSource>().volume = 0.5f;
            lowWind.SetActive(false);
            mediumWind.SetActive(true);
            strongWind.SetActive(false);

            if (lowWind2)
            {
                lowWind2.SetActive(false);
                mediumWind2.SetActive(true);
                strongWind2.SetActive(false);
            }
        }
        else if (gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            clouds.GetComponent<AudioSource>().volume = 1f;
            lowWind.SetActive(false);
            mediumWind.SetActive(false);
            strongWind.SetActive(true);

            if (lowWind2)
            {
                lowWind2.SetActive(false);
                mediumWind2.SetActive(false);
                strongWind2.SetActive(true);
            }
        }
    }
}
