using UnityEngine;
using Trail;
using DG.Tweening;

/// <summary>
/// Snaps the pot onto the fire point and boils the water when both the fire and the pot are large
/// enough.
/// </summary>
public class CookingPot : MonoBehaviour
{
    [SerializeField]
    private GameObject water;

    [SerializeField]
    private GameObject openPot;

    [SerializeField]
    private GameObject pillar;

    [SerializeField]
    private GameObject firePoint;

    [SerializeField]
    private GameObject fire;

    [SerializeField]
    private AudioClip correctSound;

    [SerializeField]
    private AudioClip waterBoiling;

    [SerializeField]
    private ParticleSystem boilingSmoke;

    private bool activated;
    private bool onFire;

    private void OnTriggerStay(Collider col)
    {

        // Ignored while held, so the player can still lift the pot off the fire.
        // A boiling pot still comes in here when the fire drops to size 0, so the boiling stops.
        if (col.gameObject == firePoint && (fire.GetComponent<ScaleObject>().GetSize() >= 1 || onFire) && !gameObject.GetComponent<ScaleObject>().isPickedUp())
        {
            // Snapped every physics step while inside the trigger, keeping the pot centred over
            // the fire.
            gameObject.transform.position = firePoint.transform.position;

            
            if (!activated)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(correctSound);
                activated = true;
            }

            // Boiling needs the pot at size 2 and a fire of at least size 1; onFire stops the
            // tweens restarting each step.
            if (fire.GetComponent<ScaleObject>().GetSize() >= 1 && !onFire && gameObject.GetComponent<ScaleObject>().GetSize() == 2)
            {
                gameObject.GetComponent<Rigidbody>().isKinematic = true;
                openPot.GetComponent<AudioSource>().PlayOneShot(waterBoiling, 0.7f);
                pillar.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 4.0f);
                boilingSmoke.Play();
                water.transform.DOScaleZ(0.3f, 4.0f);
                onFire = true;
            }
            else if (fire.GetComponent<ScaleObject>().GetSize() == 0 || gameObject.GetComponent<ScaleObject>().GetSize() <= 1)
            {
                openPot.GetComponent<AudioSource>().Stop();
                water.transform.DOKill();
                onFire = false;
            }
        }
    }


    private void OnTriggerExit(Collider col)
    {
        // activated and onFire are cleared so the correct sound plays and the water boils again
        // when the pot returns.
        if(col.gameObject == firePoint)
        {
            water.transform.DOKill();
            pillar.transform.DOKill();
            openPot.GetComponent<AudioSource>().Stop();
            gameObject.GetComponent<Rigidbody>().isKinematic = false;
            activated = false;
            onFire = false;
        }
    }
}
