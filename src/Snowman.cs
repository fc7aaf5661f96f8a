/*
 * Merges snowballs into a snowman when a smaller ball's collider touches this ball's trigger. Each
 * ball has a ScaleObject size and two form objects; a first hit from a ball one size smaller, with
 * both in their first form, switches this ball to its second form. A later hit from a smaller
 * ball, when one of the pair shows its second form, replaces this ball with the snowmanMed or
 * snowmanBig prefab, chosen by this ball's size, and shakes it. Every hit destroys the touching
 * collider's object and plays snowballHit.
 */
using DG.Tweening;
using UnityEngine;

public class Snowman : MonoBehaviour {
    [Header("Normal functionality")]
    [SerializeField] private AudioClip errorSound;
    [SerializeField] private GameObject snowmanBig;
    [SerializeField] private GameObject snowmanMed;
    [SerializeField] private GameObject snowmanSmall;
    [SerializeField] private GameObject firstForm;
    [SerializeField] private GameObject secondForm;
    [SerializeField] private AudioClip snowballHit;

    /// <summary>
    /// Set after the form swap and never cleared, so each ball swaps forms at most once.
    /// </summary>
    private bool ball1;
    /// <summary>
    /// Destroy removes this object only at the end of the frame, so complete stops another stay
    /// call in the same step from spawning a second snowman.
    /// </summary>
    private bool complete;

    private AudioSource source;

    private void Start() {
        source = this.gameObject.GetComponent<AudioSource>();
    }

    private void OnTriggerStay(Collider col) {
        // The touching collider must sit two levels below the snowball root, whose tag,
        // ScaleObject size and Snowman forms are read. A collider with no grandparent is skipped.
        // Both balls run this, but only the larger one matches the size checks.
        if (col.gameObject.transform.parent == null || col.gameObject.transform.parent.parent == null) {
            return;
        }
        // Other ball in second form at size 1, this ball at size 2: the pair becomes snowmanBig.
        if (col.gameObject.transform.parent.transform.parent.gameObject.tag == "Snowball" && col.gameObject.transform.parent.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && col.gameObject.transform.parent.transform.parent.gameObject.GetComponent<Snowman>().GetSecondForm().activeInHierarchy && this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && complete == false) {
            Destroy(col.gameObject);
            source.PlayOneShot(snowballHit, 0.7f);
            GameObject spawnedSnowman = Instantiate(snowmanBig, this.transform.position, this.transform.rotation);
            spawnedSnowman.transform.DOShakeRotation(0.3f, new Vector3(0, 10), 10, 90f);
            Destroy(this.gameObject);
            complete = true;
        } else if (col.gameObject.transform.parent.transform.parent.gameObject.tag == "Snowball" && col.gameObject.transform.parent.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && col.gameObject.transform.parent.transform.parent.gameObject.GetComponent<Snowman>().GetSecondForm().activeInHierarchy && this.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && complete == false) {
            Destroy(col.gameObject);
            source.PlayOneShot(snowballHit, 0.7f);
            GameObject spawnedSnowman = Instantiate(snowmanMed, this.transform.position, this.transform.rotation);
            spawnedSnowman.transform.DOShakeRotation(0.3f, new Vector3(0, 10), 10, 90f);
            Destroy(this.gameObject);
            complete = true;
        } else if (col.gameObject.transform.parent.transform.parent.gameObject.tag == "Snowball" && col.gameObject.transform.parent.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && secondForm.activeInHierarchy && this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && complete == false) {
            Destroy(col.gameObject);
            source.PlayOneShot(snowballHit, 0.7f);
            GameObject spawnedSnowman = Instantiate(snowmanBig, this.transform.position, this.transform.rotation);
            spawnedSnowman.transform.DOShakeRotation(0.3f, new Vector3(0, 10), 10, 90f);
            Destroy(this.gameObject);
            complete = true;
        } else if (col.gameObject.transform.parent.transform.parent.gameObject.tag == "Snowball" && col.gameObject.transform.parent.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && secondForm.activeInHierarchy && this.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && complete == false) {
            Destroy(col.gameObject);
            source.PlayOneShot(snowballHit, 0.7f);
            GameObject spawnedSnowman = Instantiate(snowmanMed, this.transform.position, this.transform.rotation);
            spawnedSnowman.transform.DOShakeRotation(0.3f, new Vector3(0, 10), 10, 90f);
            Destroy(this.gameObject);
            complete = true;
        } else if (col.gameObject.transform.parent.transform.parent.gameObject.tag == "Snowball" && col.gameObject.transform.parent.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && col.gameObject.transform.parent.transform.parent.gameObject.GetComponent<Snowman>().GetFirstForm().activeInHierarchy && firstForm.activeInHierarchy && this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && ball1 == false) {
            firstForm.SetActive(false);
            secondForm.SetActive(true);
            Destroy(col.gameObject);
            source.PlayOneShot(snowballHit, 0.7f);
            ball1 = true;
        } else if (col.gameObject.transform.parent.transform.parent.gameObject.tag == "Snowball" && col.gameObject.transform.parent.transform.parent.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && col.gameObject.transform.parent.transform.parent.gameObject.GetComponent<Snowman>().GetFirstForm().activeInHierarchy && firstForm.activeInHierarchy && this.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && ball1 == false) {
            firstForm.SetActive(false);
            secondForm.SetActive(true);
            Destroy(col.gameObject);
            source.PlayOneShot(snowballHit, 0.7f);
            ball1 = true;
        }
    }

    /// <summary>
    /// These getters let a touching ball test which form this ball shows.
    /// </summary>
    public GameObject GetFirstForm() {
        return firstForm;
    }

    public GameObject GetSecondForm() {
        return secondForm;
    }
}
