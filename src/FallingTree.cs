/*
 * Fells this tree once, in the first physics step where horn is size 2. It plays the breaking
 * sound, swaps the stump collider for the axe collider, and unparents and frees the tree's
 * rigidbody. It also reparents the axe under objectsParent and frees the axe's rigidbody.
 * OnCollisionEnter plays the ground sound once, on the first hit with a layer 9 object.
 */
using UnityEngine;

public class FallingTree : MonoBehaviour
{
    [SerializeField]
    private GameObject horn;

    [SerializeField]
    private GameObject axe;

    [SerializeField]
    private GameObject axeCollider;

    [SerializeField]
    private GameObject stump;

    [SerializeField]
    private GameObject objectsParent;

    private Rigidbody body;

    private Rigidbody axeBody;

    private bool activated;
    private bool hitGround;

    private AudioSource source;

    [SerializeField]
    private AudioClip breaking;
    
    [SerializeField]
    private AudioClip hittingGround;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
        body = gameObject.GetComponent<Rigidbody>();
        axeBody = axe.GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (horn.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            source.PlayOneShot(breaking, 0.7f);
            stump.GetComponent<Collider>().enabled = false;
            axeCollider.GetComponent<Collider>().enabled = true;
            gameObject.transform.parent = null;
            body.constraints = RigidbodyConstraints.None;
            body.isKinematic = false;

            axe.transform.parent = objectsParent.transform;
            axeBody.constraints = RigidbodyConstraints.None;
            axeBody.isKinematic = false;

            // This is applied in a single FixedUpdate in the default force mode, so the push lasts
            // one physics step.
            body.AddForce(new Vector3(0, 0, -5000.0f));
            activated = true;
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.layer == 9 && !hitGround)
        {
            source.PlayOneShot(hittingGround, 0.7f);
            hitGround = true;
        }
    }
}
