/*
 * Pulls this rigidbody toward tornadoPoint while the cloud is at size 2. A scalable object is
 * pulled only when its own size is at most requiredSize. When it is larger, it shakes at most once
 * every 0.6 seconds in the unrestricted mode. Pulling also releases the body from kinematic mode,
 * and clears its constraints unless keepRestrictions is set. SetCantPull turns pulling off for
 * good.
 */
using DG.Tweening;
using UnityEngine;


public class TornadoPull : MonoBehaviour
{
    [SerializeField] private GameObject cloud;
    [SerializeField] private GameObject tornadoPoint;
    /// <summary>
    /// This is the largest ScaleObject size the tornado can still lift.
    /// </summary>
    [SerializeField] private int requiredSize;
    /// <summary>
    /// The force is the offset to the point multiplied by this factor, so the pull grows with
    /// distance. For example, an offset of (10,0,0) with 5000 and a 0.016 second smooth step gives
    /// a force of (800,0,0).
    /// </summary>
    [SerializeField] private float forceFactor = 5000f;
    /// <summary>
    /// This starts at 0 and counts down every physics step. A shake sets it to 0.6, which blocks
    /// the next shake until it drops below 0.
    /// </summary>
    float shakeTimer;

    /// <summary>
    /// When set, the object skips the size check and needs no ScaleObject.
    /// </summary>
    [SerializeField] bool nonScaleObject;

    /// <summary>
    /// When set, pulling only turns off isKinematic and leaves the Rigidbody constraints as they
    /// are.
    /// </summary>
    [SerializeField] bool keepRestrictions;

    bool cantPull;

    void FixedUpdate()
    {
        if (shakeTimer <= 0.6f)
        {
            shakeTimer -= Time.deltaTime;
        }

    }

    void Update()
    {
        if (!keepRestrictions) // Restriktionen werden aufgelöst
        {
            if (!cantPull)
            {
                if (cloud.GetComponent<ScaleObject>().GetSize() == 2 && !nonScaleObject)
                {
                    if (gameObject.GetComponent<ScaleObject>().GetSize() <= requiredSize)
                    {
                        gameObject.GetComponent<Rigidbody>().AddForce((tornadoPoint.transform.position - transform.position) * forceFactor * Time.smoothDeltaTime);
                        // The body is unfrozen only while its ScaleObject reports it as static.
                        if (gameObject.GetComponent<ScaleObject>().IsObjectStatic())
                        {
                            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                            gameObject.GetComponent<Rigidbody>().isKinematic = false;
                        }
                    }
                    else if (cloud.GetComponent<ScaleObject>().GetSize() == 2 && gameObject.GetComponent<ScaleObject>().GetSize() > requiredSize && shakeTimer <= 0)
                    {
                        // The shake signals that the object is too big to be pulled.
                        gameObject.transform.DOShakeRotation(0.5f, 2, 10, 90, true);
                        shakeTimer = 0.6f;
                    }

                }
                else if (cloud.GetComponent<ScaleObject>().GetSize() == 2 && nonScaleObject)
                {
                    // An object with no scale is pulled and unfrozen on every frame the cloud is
                    // at size 2.
                    gameObject.GetComponent<Rigidbody>().AddForce((tornadoPoint.transform.position - transform.position) * forceFactor * Time.smoothDeltaTime);
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    gameObject.GetComponent<Rigidbody>().isKinematic = false;
                }
            }

        }
        else if (keepRestrictions) // Restriktionen bleiben bestehen
        {
            if (!cantPull)
            {
                if (cloud.GetComponent<ScaleObject>().GetSize() == 2 && !nonScaleObject)
                {
                    if (gameObject.GetComponent<ScaleObject>().GetSize() <= requiredSize)
                    {
                        // This restricted branch mirrors the one above, but without clearing
                        // constraints and without the shake.
                        gameObject.GetComponent<Rigidbody>().AddForce((tornadoPoint.transform.position - transform.position) * forceFactor * Time.smoothDeltaTime);
                        if (gameObject.GetComponent<ScaleObject>().IsObjectStatic())
                        {
                            gameObject.GetComponent<Rigidbody>().isKinematic = false;
                        }
                    }
                }
                else if (cloud.GetComponent<ScaleObject>().GetSize() == 2 && nonScaleObject)
                {
                    gameObject.GetComponent<Rigidbody>().AddForce((tornadoPoint.transform.position - transform.position) * forceFactor * Time.smoothDeltaTime);

                    gameObject.GetComponent<Rigidbody>().isKinematic = false;
                }
            }


        }
    }
    /// <summary>
    /// There is no matching reset, so once called the object is never pulled again.
    /// </summary>
    public void SetCantPull()
    {
        cantPull = true;
    }
}
