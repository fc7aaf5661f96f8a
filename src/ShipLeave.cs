/*
 * Sends a ship away once its puzzle is solved. The first ship waits until both trees are active in
 * the hierarchy. It then, only once, switches the manager's ambience clip, swaps particle systems,
 * sets the Animator's leave bool, shrinks its own trees and fades its audio over 10 seconds. The
 * second ship waits until all three objects report GetActivated through PickUpObject.
 * SetActiveOtherShip and DisableShip are public entry points for callers outside this class.
 */
using DG.Tweening;
using UnityEngine;

public class ShipLeave : MonoBehaviour
{
    [SerializeField] 
    GameObject shipTree1;
    [SerializeField] 
    GameObject shipTree2;
    [SerializeField] 
    GameObject tree1;
    [SerializeField] 
    GameObject tree2;
    [SerializeField]
    GameObject obj3;
    [SerializeField] 
    AudioClip newAmbience;
    [SerializeField] 
    ParticleSystem oldP;
    [SerializeField] 
    ParticleSystem newP;
    private GameObject managerObj;
    [SerializeField] 
    GameObject otherShip;
    [SerializeField] 
    bool secondShip;

    private bool done;
    
    void Start()
    {
        managerObj = GameObject.FindGameObjectWithTag("GameManager");
    }
    
    void Update()
    {
        if (!secondShip)
        {
            if (tree1.activeInHierarchy)
            {
                if (tree2.activeInHierarchy)
                {
                    if (!done)
                    {
                        managerObj.GetComponent<AudioSource>().clip = newAmbience;
                        managerObj.GetComponent<AudioSource>().Play();
                        oldP.Stop();
                        newP.Play();
                        gameObject.GetComponent<Animator>().SetBool("leave", true);
                        shipTree1.GetComponent<ScaleObject>().DoScaleSmall();
                        shipTree2.GetComponent<ScaleObject>().DoScaleSmall();
                        gameObject.GetComponent<AudioSource>().DOFade(0, 10);
                        done = true;
                    }
                }
            }
        }
        else if (secondShip)
        {
            if (tree1.GetComponent<PickUpObject>().GetActivated())
            {
                if (tree2.GetComponent<PickUpObject>().GetActivated())
                {
                    // This branch has no done flag, so it sets leave and starts a new 10-second
                    // fade on every frame while all three stay activated.
                    if (obj3.GetComponent<PickUpObject>().GetActivated())
                    {
                        gameObject.GetComponent<Animator>().SetBool("leave", true);
                        gameObject.GetComponent<AudioSource>().DOFade(0, 10);
                    }
                }
            }
        }
    }
    
    public void SetActiveOtherShip()
    {
        // Unity's object-to-bool check skips this when otherShip is unassigned or has been
        // destroyed.
        if (otherShip)
        {
            otherShip.SetActive(true);
        }
    }

    public void DisableShip()
    {
        gameObject.SetActive(false);
    }
}
