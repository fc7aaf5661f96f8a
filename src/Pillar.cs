/*
 * Sends the object to `point`. Every frame it detaches from its parent, turns physics on and
 * starts a 0.5 s move there. The swoosh plays only on the first frame. On entering a trigger named
 * "ImpactPoint", it shows the crater, hides itself and pops the crater to scale 1.2 with an
 * OutBack ease.
 */
using UnityEngine;
using DG.Tweening;

public class Pillar : MonoBehaviour
{
    [SerializeField]
    private GameObject point;
    private bool activated;
    [SerializeField]
    private AudioClip meteorSwoosh;
    [SerializeField]
    private GameObject crater;

    // Update is called once per frame
    void Update()
    {
        this.gameObject.transform.parent = null;
        this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        this.gameObject.transform.DOMove(new Vector3(point.transform.position.x, point.transform.position.y, point.transform.position.z), 0.5f, false);
        if (activated == false)
        {
           this.gameObject.GetComponent<AudioSource>().PlayOneShot(meteorSwoosh, 0.7f); 
           activated = true;
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == "ImpactPoint")
        {
            crater.SetActive(true);
            // Deactivating the object stops Update, which ends the per-frame move.
            this.gameObject.SetActive(false);
            crater.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).SetEase(Ease.OutBack);
            activated = true;
        }
    }
}
