/*
 * Changes the movement constraints of layer 20 bodies that collide with it: it freezes X, freezes
 * Z, or clears all constraints when neither flag is set. With respawn set, its trigger calls
 * GolfBall.RespawnBall on any layer 20 object that enters.
 */
using DG.Tweening;
using UnityEngine;

public class LockBall : MonoBehaviour
{
    [SerializeField] bool xPos;
    [SerializeField] bool zPos;
    [SerializeField] bool respawn;

    private void OnCollisionEnter(Collision col)
    {
        if(xPos == true)
        {
            if(col.gameObject.layer == 20)
            {
                col.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX;
            }
        }
        if(zPos == true)
        {
            if (col.gameObject.layer == 20)
            {
                // Assignment replaces the constraints rather than adding to them, so with both
                // flags set the Z freeze overwrites the X freeze.
                col.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
            }
        }
        if(xPos == false && zPos == false)
        {
            if (col.gameObject.layer == 20)
            {
                col.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.layer == 20 && respawn == true)
        {
            col.gameObject.GetComponent<GolfBall>().RespawnBall();
        }
    }
}
