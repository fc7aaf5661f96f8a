/*
 * Marks a target as solved when an object named exactly "Rune" stays in its trigger. The rune
 * snaps to the target, and on the next frame the target plays a sound and reports one hit to the
 * Stump once.
 */
using UnityEngine;

public class StumpTargets : MonoBehaviour
{
    [SerializeField] private GameObject stump;
    private AudioSource source;
    [SerializeField] private AudioClip correctSound;
    [SerializeField] private GameObject completeLight;

    private bool correct;
    /// <summary>
    /// Ensures this target adds to the stump counter only once, even though the trigger keeps
    /// setting correct.
    /// </summary>
    private bool activated;

    private void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    private void Update()
    {
        if (correct && !activated)
        {
            source.PlayOneShot(correctSound, 0.7f);
            stump.GetComponent<Stump>().CorrectPlus();
            activated = true;
        }
    }

    /// <summary>
    /// Runs every physics step while overlapping, so the rune is held at the target's position for
    /// as long as it stays.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if(col.gameObject.name == "Rune")
        {
            completeLight.SetActive(true);
            correct = true;
            col.gameObject.transform.position = gameObject.transform.position;
        }
    }
}
