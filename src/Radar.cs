/*
 * Counts completions reported through AddComplete. On the frame the count equals 2, it plays the
 * radar clip and particles and activates the mothership. `activated` stops any repeat.
 */
using UnityEngine;

public class Radar : MonoBehaviour
{
    [SerializeField]
    private GameObject motherShip;
    [SerializeField]
    private ParticleSystem radar;
    [SerializeField]
    private AudioClip radarSound;
    private int completeCounter;
    private bool activated;
    // Update is called once per frame
    void Update()
    {
        if (completeCounter == 2 && activated == false)
        {
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(radarSound, 0.7f); 
            radar.Play();
            motherShip.SetActive(true);
            activated = true;
        }
    }
    public void AddComplete()
    {
        completeCounter++;
    }
}
