/*
 * Fires a catapult in a loop through the Animator's firing bool. Once firing is false, Update
 * waits about 2 seconds and sets it true again. Animate, SetFiringFalse, FakeRockSpawn and
 * LaunchRock are public entry points for callers outside this class.
 */
using DG.Tweening;
using UnityEngine;

public class Catapult : MonoBehaviour
{
    private Animator anim;
    [SerializeField] 
    GameObject launchRock;
    private AudioSource source;
    [SerializeField] 
    GameObject catapult;
    [SerializeField] 
    AudioClip spawnSound;
    [SerializeField] 
    GameObject spawnPoint;
    private Animation catapultAnim;

    private float timer;
    
    private GameObject currentAmmo;
    /// <summary>
    /// Starts true, so the first frame that reads firing as false arms the 2-second timer.
    /// </summary>
    private bool activated = true;

    void Start()
    {
        source = catapult.GetComponent<AudioSource>();
        anim = gameObject.GetComponent<Animator>();
    }

    void Update()
    {
        // Read again every frame, so currentAmmo holds whatever object is tagged CatapultAmmo at
        // that moment, or null if there is none.
        currentAmmo = GameObject.FindGameObjectWithTag("CatapultAmmo");
        //Resets the shoot animation automatically
        if (!anim.GetBool("firing") && activated)
        {
            // Example: firing turns false, so timer becomes 2 and counts down by deltaTime. About
            // 2 seconds later Animate sets firing true, and activated waits for the next false.
            timer = 2;
            //Reset timer
            activated = false;
        }

        if (timer >= 0 && !activated)
        {
            timer -= Time.deltaTime;
        }

        if (timer <= 0 && !activated)
        {
            Animate();
            activated = true;
        }
    }

    //Shoot 
    public void Animate()
    {
        anim.SetBool("firing", true);
    }

    public void SetFiringFalse()
    {
        anim.SetBool("firing", false);
    }

    //We spawn the launchrock here instead of how you should do it realistically 
    public void FakeRockSpawn()
    {
        if (currentAmmo != null)
        {
            currentAmmo.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.05f);
            // The 0.05 s destroy delay matches the shrink tween, so the ammo is removed once it
            // has shrunk.
            Destroy(currentAmmo, 0.05f);
        }
        source.PlayOneShot(spawnSound);
    }

    public void SetCurrentAmmoNull()
    {
        currentAmmo = null;
    }
    //Spawns rock
    public void LaunchRock()
    {
        Instantiate(launchRock, spawnPoint.transform.position, spawnPoint.transform.rotation);
    }
}
