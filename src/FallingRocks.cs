using UnityEngine;

/// <summary>
/// Rocks stay frozen until the horn reaches size 2, then fall under physics.
/// </summary>
public class FallingRocks : MonoBehaviour
{
    [SerializeField]
    private GameObject horn;

    private Rigidbody body;

    private bool activated;

    // Start is called before the first frame update
    void Start()
    {
        body = gameObject.GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if (horn.GetComponent<ScaleObject>().GetSize() == 2 && !activated)
        {
            // Both the constraints and kinematic flag must be cleared or the body will not fall.
            body.constraints = RigidbodyConstraints.None;
            body.isKinematic = false;
            activated = true;
        }
    }
}
