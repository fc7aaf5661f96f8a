/*
 * Flies the ship to a transform point once the planet reaches size 2, then switches the scene to
 * the Mars look after landing. Update locks the planet's scaling and selection, clears the
 * manager's active and picked-up object, and starts a 10-second move with a 2-second turn. It also
 * stops the rotator. Entering the planet's trigger starts the transition animation and sound and
 * sets landing. FixedUpdate then waits 1.1 seconds before changing the ambient light and ground
 * material and swapping space for mars.
 */
using DG.Tweening;
using UnityEngine;

public class LandingShip : MonoBehaviour
{
    [SerializeField] 
    GameManagerWorld manager;
    [SerializeField] 
    GameObject managerObject;
    [SerializeField] 
    GameObject planet;
    [SerializeField] 
    GameObject tranformPoint;
    [SerializeField] 
    GameObject rotator;
    [SerializeField] 
    GameObject transition;
    [SerializeField] 
    AudioClip landingSound;
    [SerializeField] 
    GameObject ground;
    [SerializeField] 
    Material groundMat;
    [SerializeField] 
    GameObject mars;
    [SerializeField] 
    GameObject space;
    
    void Start()
    {
        // The serialized manager fields are overwritten here from the object tagged GameManager,
        // so that object must exist when Start runs.
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    private float timer = 1.1f;
    private bool landing;
    private bool flying;
    void Update()
    {
        // flying makes this run once, on the first frame the planet is size 2.
        if (planet.GetComponent<ScaleObject>().GetSize() == 2 && !flying)
        {
            planet.GetComponent<ScaleObject>().cantScaleSet();
            planet.GetComponent<ScaleObject>().CantSelectSet();
            
            //Reset active target before transforming to new Level
            manager.ResetActiveObject();
            manager.NoObjectPickedUp();
            
            //DoTween to both rotate and move space ship to the transform point
            gameObject.transform.DOMove(new Vector3(tranformPoint.transform.position.x, tranformPoint.transform.position.y, tranformPoint.transform.position.z), 10);
            gameObject.transform.DOLookAt(new Vector3(tranformPoint.transform.position.x, tranformPoint.transform.position.y, tranformPoint.transform.position.z), 2);
            rotator.GetComponent<BatRotation>().SetCantRotate();
            flying = true;
        }
    }

    void FixedUpdate()
    {
        if (timer >= 0 && landing)
        {
            timer -= Time.deltaTime;
        }

        // Once the delay has passed, this block runs on every physics step, reapplying the same
        // settings, since landing stays true.
        if (landing && timer <= 0)
        {
            //Change Sky of mars planet
            RenderSettings.ambientLight = new Color32(255, 130, 114, 255);
            ground.GetComponent<Renderer>().material = groundMat;
            mars.SetActive(true);
            space.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject == planet)
        {
            //Set Animation and sound of Ship before landing on mars
            transition.GetComponent<Animator>().SetBool("Active", true);
            transition.GetComponent<AudioSource>().PlayOneShot(landingSound, 0.2f);
            landing = true;
        }
    }
}
