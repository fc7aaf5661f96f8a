using UnityEngine;
using DG.Tweening;

/// <summary>
/// Moves this object toward the black hole stage by stage as it shrinks, and feeds the hole when it
/// enters.
/// </summary>
public class PullObject : MonoBehaviour
{
    [SerializeField]
    private GameObject normalPoint;

    [SerializeField]
    private GameObject firstPoint;

    [SerializeField]
    private GameObject blackHole;

    [SerializeField]
    private GameObject obj;

    [SerializeField]
    private GameObject parentObj;

    [SerializeField]
    private AudioClip suckedInSound;

    //Indicator of object is in black hole or not
    private int position = 3;

    private bool done;

    void Update()
    {
        //black hole size 0, size 1, size 2
        //Objects get sucked in black hole, because of the gravity they are getting smaller
        if (blackHole.activeInHierarchy)
        {
            // Position remembers the last target so each DOMove is issued once per size change,
            // not every frame.
            if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 2 && position != 0)
            {
                this.gameObject.transform.DOMove(normalPoint.transform.position, 1, false);
                position = 0;
            }

            else if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 1 && position != 1)
            {
                this.gameObject.transform.DOMove(firstPoint.transform.position, 1, false);
                position = 1;
            }

            else if (this.gameObject.GetComponent<ScaleObject>().GetSize() == 0 && position != 2)
            {
                this.gameObject.transform.DOMove(blackHole.transform.position, 1, false);
                // At size 0 the object is committed to the hole; locking stops the player
                // rescaling it back out.
                this.gameObject.GetComponent<ScaleObject>().cantScaleSet();
                this.gameObject.GetComponent<ScaleObject>().CanNotPickUpSet();
                this.gameObject.GetComponent<ScaleObject>().CantSelectSet();
                position = 2;
            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        //When trigger is entered by the object, object is sucked in black hole
        if (col.gameObject.transform.parent != null && col.gameObject.transform.parent.gameObject == blackHole && !done)
        {
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(suckedInSound, 0.3f);
            
            //Mat/cylinder and crow need to be special because they need to be pulled out of black hole (not to be stuck)
            if (obj != null)
            {
                obj.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.3f);
                obj.transform.parent = parentObj.transform;
                obj.GetComponent<Rigidbody>().isKinematic = false;
                obj.GetComponent<ScaleObject>().canScaleSet();
                obj.GetComponent<ScaleObject>().CanPickUpSet();
                obj.GetComponent<ScaleObject>().CanSelect();
            }

            this.gameObject.transform.DOScale(new Vector3(0.0001f, 0.0001f, 0.0001f), 0.5f);
            this.gameObject.transform.DOMove(blackHole.transform.position, 1, false);
            // Done ensures each object adds to the hole counter only once.
            blackHole.GetComponent<BlackHole>().PlusCounter();
            done = true;
        }
    }
}
