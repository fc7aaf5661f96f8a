/*
 * Runs a volcano plug-and-erupt cycle. A size 2 cork staying in this trigger gets locked, pinned
 * to transformPoint and starts the Erupt animation. CalmVulcano launches the cork with particles,
 * sound and camera shake. Only its first call also frees the easter head top and the treetop.
 * ActivatePillar spawns the volcano pillar once. SetCorkColliderActive clears the animation flag
 * and makes the cork usable again, so the plug can repeat.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Playables;

public class Vulcano : MonoBehaviour
{
    [SerializeField] private GameObject cork;
    [SerializeField] private GameObject corkModel;
    [SerializeField] private GameObject vulcano;
    [SerializeField] private GameObject smoke;
    [SerializeField] private GameObject transformPoint;
    [SerializeField] private GameObject cam;
    [SerializeField] private GameObject volcanoPillar;
    [SerializeField] private ParticleSystem volcanoEruption;


    [SerializeField] private GameObject easterHeadTop;
    [SerializeField] private GameObject easterHead;
    [SerializeField] private GameObject treetop;
    [SerializeField] private GameObject tree;    
    private AudioSource source;
    [SerializeField] private AudioClip eruptSound;
    [SerializeField] private AudioClip corkStopSound;
    [SerializeField] private AudioClip corkLaunchSound;


    bool eruption;
    /// <summary>
    /// This is set in OnTriggerStay before eruption becomes true, so Update can use it safely.
    /// </summary>
    GameObject corkInside;
    Animator anim;

    /// <summary>
    /// This keeps the easter head and tree release to the first eruption.
    /// </summary>
    bool activated;
    bool pillarSpawned;

    void Start()
    {
        anim = vulcano.GetComponent<Animator>();
        source = gameObject.GetComponent<AudioSource>();
    }

    void Update()
    {

        if (eruption)
        {
            // While erupting, the cork is moved to transformPoint every frame, overriding physics
            // on its kinematic body.
            corkInside.transform.position = transformPoint.transform.position;
            anim.SetBool("Erupt", true);

        }
    } 


    void OnTriggerStay (Collider col)
    {
        // The collider is matched through its parent, because cork is the parent object holding
        // the ScaleObject and Rigidbody.
        if(col.gameObject.transform.parent.gameObject == cork)
        {
            if(cork.GetComponent<ScaleObject>().GetSize() == 2)
            {
                // eruption blocks repeated plugging while the cork stays in the trigger.
                if (!eruption)
                {
                    source.PlayOneShot(corkStopSound, 0.7f);
                    // The model collider stays off until SetCorkColliderActive turns it back on.
                    corkModel.GetComponent<Collider>().enabled = false;
                    corkInside = col.gameObject.transform.parent.gameObject;
                    smoke.SetActive(false);
                    col.gameObject.transform.parent.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().cantScaleSet();
                    col.gameObject.transform.parent.gameObject.GetComponent<ScaleObject>().CantSelectSet();
                    eruption = true;
                }
            }

        }
    }

    public void CalmVulcano()
    {
        // Clearing eruption first stops Update from pinning the cork, so the force below can move
        // it.
        eruption = false;
        volcanoEruption.Play();
        source.PlayOneShot(eruptSound, 0.5f);
        source.PlayOneShot(corkLaunchSound, 0.7f);
        cam.transform.DOShakePosition(1f, 1f, 10);
        smoke.SetActive(true);
        cork.GetComponent<Rigidbody>().isKinematic = false;
        // This uses the default force mode, applied once, with a large upward Y part to throw the
        // cork clear.
        cork.GetComponent<Rigidbody>().AddForce(new Vector3(5000, 32000, 1000));
        if (!activated)
        {
            easterHead.GetComponent<Collider>().enabled = false;
            easterHead.GetComponent<EasterHead>().SetCanBlow();
            tree.GetComponent<Collider>().enabled = false;
            // Unparenting lets the tops fall and move on their own physics instead of following
            // their bases.
            easterHeadTop.transform.parent = null;
            treetop.transform.parent = null;
            treetop.GetComponent<Rigidbody>().isKinematic = false;
            treetop.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            easterHeadTop.GetComponent<Rigidbody>().isKinematic = false;
            easterHeadTop.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            easterHeadTop.GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, 12000));

            activated = true;
        }
    }

    public void ActivatePillar()
    {
        if (!pillarSpawned)
        {
            volcanoPillar.SetActive(true);
            // pillarSpawned makes later calls do nothing, so the pillar appears and is thrown only
            // once.
            volcanoPillar.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.5f);
            volcanoPillar.GetComponent<Rigidbody>().AddForce(new Vector3(-5000, 20000, 0));
            pillarSpawned = true;
        }
    }

    public void SetCorkColliderActive()
    {
        // This resets the Erupt flag and re-enables the cork's collider, selection and scaling, so
        // the cork can plug the volcano again.
        anim.SetBool("Erupt", false);
        corkModel.GetComponent<Collider>().enabled = true;
        cork.GetComponent<ScaleObject>().CanSelect();
        cork.GetComponent<ScaleObject>().canScaleSet();
    }
}
