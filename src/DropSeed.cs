/*
 * Drops a seed from a tree once the tree is size 2 and has finished scaling. Update arms the drop,
 * and FixedUpdate waits 0.3 seconds. Then it unparents the seed, tweens it to point over 2
 * seconds, and plays leaves audio and particles. Update adds a single spin. When the seed reaches
 * point's trigger, it is swapped for realSeed.
 */
using DG.Tweening;
using UnityEngine;

public class DropSeed : MonoBehaviour
{
    [SerializeField] 
    GameObject tree;
    [SerializeField] 
    GameObject point;
    [SerializeField]
    GameObject realSeed;
    [SerializeField] 
    AudioClip leaves;
    [SerializeField] 
    ParticleSystem leavesFalling;

    private bool activated;
    private bool done;
    private bool punched;
    /// <summary>
    /// Delay between the tree finishing its growth and the seed falling. It counts down only after
    /// activated is set.
    /// </summary>
    private float timer = 0.3f;

    
    void Update()
    {
        if (tree.GetComponent<ScaleObject>().GetSize() == 2 && !tree.GetComponent<ScaleObject>().isScaling() && !activated)
        {
            activated = true;
        }

        if (done && !punched)
        {
            // One punch rotation as the seed starts to fall.
            gameObject.transform.DOPunchRotation(new Vector3(0, 360), 0.6f, 10, 1);
            punched = true;
        }
    }
    
    void FixedUpdate()
    {
        if (activated)
        {
            if (timer >= 0)
            {
                timer -= Time.deltaTime;
            }

            if (timer <= 0 && !done)
            {
                gameObject.transform.parent = null;
                gameObject.transform.DOMove(point.transform.position, 2);
                gameObject.GetComponent<AudioSource>().PlayOneShot(leaves, 0.7f);
                leavesFalling.Play();
                done = true;
            }
        }
    }

    public void Deactivate()
    {
        realSeed.SetActive(true);
        gameObject.SetActive(false);
    }
    
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject == point)
        {
            Deactivate();
        }
    }
    
}
