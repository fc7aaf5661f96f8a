/*
 * Each frame, shows and grows the laser beam and assigns layers to it and to the cow point while
 * the UFO is held. Otherwise it starts a shrink tween and hides the beam.
 */
using DG.Tweening;
using UnityEngine;

public class Laser : MonoBehaviour
{
    [SerializeField] private GameObject ufo;
    [SerializeField] private GameObject laserBeam;
    [SerializeField] private int layerNumber = 14;
    [SerializeField] private GameObject cowPoint;
    [SerializeField] private int pointLayerNumber = 14;

    // Update is called once per frame
    void Update()
    {
        if(ufo.GetComponent<ScaleObject>().isPickedUp())
        {
            laserBeam.SetActive(true);
            laserBeam.transform.DOScale(new Vector3(1, 1, 0.8f), 0.3f);
            // Both layer numbers come from the Inspector and default to 14.
            laserBeam.layer = layerNumber;
            cowPoint.layer = pointLayerNumber;
        }
        else
        {
            laserBeam.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.3f);
            laserBeam.SetActive(false);
        
        }
    }
}
