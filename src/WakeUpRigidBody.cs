using UnityEngine;

/// <summary>
/// Keeps the body from sleeping, so it still reacts to colliders that change size or appear under
/// it.
/// </summary>
public class WakeUpRigidBody : MonoBehaviour
{
    [SerializeField] private Rigidbody body;
    private bool active;
    // Start is called before the first frame update
    void Start()
    {
        // Overwrites any inspector reference with the Rigidbody on this same object.
        body = this.gameObject.GetComponent<Rigidbody>();
        active = true;
    }

    void FixedUpdate()
    {
        if(active)
        body.WakeUp();
    }
}
