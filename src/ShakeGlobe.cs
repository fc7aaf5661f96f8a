/*
 * Runs two one-time reactions. When shakeObj reaches size 2, both snow particle systems play, each
 * old heap flattens to Z scale 0.01, and each new heap appears and grows over 0.8 s. When the
 * hammer reaches size 2, each ScaleObject in `objects` becomes pickable and each PickUpObject in
 * `pickupObjects` is activated. The intact glass is then swapped for the broken one. `shaking` and
 * `activated` stop each reaction from repeating.
 */
using UnityEngine;
using DG.Tweening;

public class ShakeGlobe : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem snow;
    [SerializeField]
    private ParticleSystem snowExplosion;
    [SerializeField]
    private GameObject shakeObj;
    [SerializeField]
    private GameObject[] snowHeaps;
    [SerializeField]
    private GameObject[] newHeaps;
    [SerializeField]
    private GameObject[] objects;
    [SerializeField]
    private GameObject[] pickupObjects;
    [SerializeField]
    private GameObject hammer;
    [SerializeField]
    private GameObject brokenGlass;
    [SerializeField]
    private GameObject normalGlass;

    private bool shaking;
    private bool activated;

    // Update is called once per frame
    void Update()
    {
        if (shakeObj.GetComponent<ScaleObject>().GetSize() == 2 && shaking == false)
        {
            snow.Play();
            snowExplosion.Play();
            foreach (GameObject heap in snowHeaps)
            {
                heap.transform.DOScaleZ(0.01f, 0.8f);
            }
            foreach (GameObject heap in newHeaps)
            {
                heap.SetActive(true);
                // Each heap draws its own height between 1.8 and 2.4, so the new heaps differ.
                heap.transform.DOScaleZ(Random.Range(1.8f, 2.4f), 0.8f);
            }
            shaking = true;
        }
        if (hammer.GetComponent<ScaleObject>().GetSize() == 2 && activated == false)
        {
            foreach (GameObject obj in objects)
            {
                obj.GetComponent<ScaleObject>().CanPickUpSet();
            }
            foreach (GameObject obj in pickupObjects)
            {
                obj.GetComponent<PickUpObject>().SetActivated();
            }
            normalGlass.SetActive(false);
            brokenGlass.SetActive(true);
            activated = true;
        }
    }
}
