using UnityEngine;

/// <summary>
/// Ladder that switches worlds. A down ladder goes up when scaled to size 2, an up ladder goes down
/// when dropped small into the hole.
/// </summary>
public class Ladder : MonoBehaviour
{
    [SerializeField] private GameObject transitionObject;
    [SerializeField] private bool downLadder;
    [SerializeField] private GameObject rabbitHole;
    [SerializeField] private GameObject ladderPoint;
    [SerializeField] private ParticleSystem dust;


    /// <summary>
    /// Runs every frame while size stays 2. The repeated Animator sets are harmless because the
    /// bools keep the same values.
    /// </summary>
    private void Update()
    {
        //if is downladder = true
        if (downLadder && gameObject.GetComponent<ScaleObject>().GetSize() == 2)
        {
            //Remain BIg scale setcantscaleset
            gameObject.GetComponent<ScaleObject>().cantScaleSet();
            //SetcantSelect
            gameObject.GetComponent<ScaleObject>().CantSelectSet();
            //set off uplift
            transitionObject.GetComponent<Animator>().SetBool("Down", false);
            transitionObject.GetComponent<Animator>().SetBool("Up", true);
        }
    }

    //If aligned stuff
    private void OnTriggerStay(Collider col)
    {
        // Fires only when the ladder is small and released, so carrying it over the hole does
        // nothing.
        if (!downLadder && col.gameObject == rabbitHole && gameObject.GetComponent<ScaleObject>().GetSize() == 0 && !gameObject.GetComponent<ScaleObject>().isPickedUp())
        {
            //Extra effect start
            if (dust)
            {
                dust.Play();
            }
            //isKinematic on
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            //Snap To Center of the hole
            gameObject.transform.position = ladderPoint.transform.position;
            //cantScaleSet
            gameObject.GetComponent<ScaleObject>().cantScaleSet();
            //SetcantSelect
            gameObject.GetComponent<ScaleObject>().CantSelectSet();
            //Remain small scale setcantscaleset
            gameObject.GetComponent<ScaleObject>().cantScaleSet();
            //Can Not pick up
            gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
            //set off ladder
            transitionObject.GetComponent<Animator>().SetBool("Up", false);
            // Clearing "Up" before setting "Down" keeps both bools from being true at once.
            transitionObject.GetComponent<Animator>().SetBool("Down", true);
        }
    }
}
