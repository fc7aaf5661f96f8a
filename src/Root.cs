/*
 * Releases a pillar and a stonehenge tablet when this root is shrunk after being set up.
 * OnTriggerStay arms canPull while pillarCol is inside the trigger and both the stonehenge part
 * and this root are at size 2; shrinking the stonehenge part to 1 or less disarms it. When armed
 * and this root shrinks to 1 or less, the pillar is reparented, made physical, launched upward and
 * made interactable, the fake tablet is swapped for the real one and the stonehenge part is pushed
 * away.
 */
using UnityEngine;

public class Root : MonoBehaviour
{
    [SerializeField] GameObject pillar;
    [SerializeField] GameObject stonehengePart;
    [SerializeField] GameObject stonehengeTablet, stonehengeFakeTablet;
    [SerializeField] GameObject parentObj, pillarCol;

    [SerializeField] private AudioClip stoneSound;


    [SerializeField] private ParticleSystem breakingParticle;

    private bool canPull, activated;

    // Update is called once per frame
    void Update()
    {
        if(stonehengePart.GetComponent<ScaleObject>().GetSize() <= 1)
        {
            canPull = false;
        }
        // Requires isScaling to be true, so the release is tied to a shrink in progress rather
        // than to the root simply sitting at a small size.
        if(canPull == true && gameObject.GetComponent<ScaleObject>().GetSize() <= 1
            && gameObject.GetComponent<ScaleObject>().isScaling() && activated == false)
        {
            if(pillar.activeInHierarchy == false)
            {
                pillar.SetActive(true);
            }
            pillar.transform.parent = parentObj.transform;
            pillar.GetComponent<AudioSource>().PlayOneShot(stoneSound, 0.9f);
            breakingParticle.Play();
            pillar.GetComponent<Rigidbody>().isKinematic = false;
            pillar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            pillar.GetComponent<Rigidbody>().AddForce(new Vector3(0, 2000, 0));
            pillar.GetComponent<PickUpObject>().SetCantInteract(false);
            stonehengeTablet.transform.parent = parentObj.transform;
            stonehengeFakeTablet.SetActive(false);
            stonehengeTablet.SetActive(true);
            stonehengePart.GetComponent<Rigidbody>().AddForce(new Vector3(5000, -5000, 5000));
            // Disabling pillarCol stops OnTriggerStay from arming canPull again; activated blocks
            // any repeat of the release.
            pillarCol.SetActive(false);
            activated = true;
        }
    }
    private void OnTriggerStay(Collider col)
    {
        if(col.gameObject == pillarCol && stonehengePart.GetComponent<ScaleObject>().GetSize() == 2
            && gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            canPull = true;
        }
    }
}
