/*
 * Runs a domino puzzle keyed to a counter and a scalable wood piece. CounterPlus raises the
 * counter with a confirmation sound. When the counter is exactly 2 and the wood rests at size 2,
 * the Animator "Fall" bool is set once; if the counter is 1 or less, growing the wood to 2 is
 * undone with an error sound. A counter above 2 matches neither branch.
 */
using UnityEngine;

public class Dominoes : MonoBehaviour
{
    [SerializeField] private int counter;
    [SerializeField] private GameObject wood;

    [SerializeField] private AudioClip stoneSound;
    [SerializeField] private AudioClip errorSound;
    [SerializeField] private AudioClip correctSound;

    private bool activated;

    // Update is called once per frame
    void Update()
    {
        if(counter == 2 && wood.GetComponent<ScaleObject>().GetSize() == 2
            && wood.GetComponent<ScaleObject>().isScaling() == false && !activated)
        {
            gameObject.GetComponent<Animator>().SetBool("Fall", true);
            activated = true;
        }
        else if(counter <= 1 && wood.GetComponent<ScaleObject>().GetSize() == 2
            && wood.GetComponent<ScaleObject>().isScaling() == false)
        {
            // This branch has no once-only flag, so it repeats on every frame the wood still
            // reports size 2 and is not scaling.
            wood.GetComponent<ScaleObject>().DoScaleNormal();
            wood.GetComponent<AudioSource>().PlayOneShot(errorSound, 0.7f);
        }
    }
    public void CounterPlus()
    {
        counter += 1;
        gameObject.GetComponent<AudioSource>().PlayOneShot(correctSound, 0.7f);
    }
    public void MakeSound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(stoneSound, 1.0f);
    }
}
