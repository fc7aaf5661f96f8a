using UnityEngine;

public class BreakCup : MonoBehaviour
{
    [SerializeField] private GameObject wholeCup;
    [SerializeField] private GameObject brokenCup;
    [SerializeField] private GameObject insideObject;
    [SerializeField] private AudioClip breakSound;
    [SerializeField] private bool hasObject;
    private bool done;    
    
    /// <summary>
    /// Breaks on the first hit from layer 9 or 12; "done" keeps later hits from replaying the sound
    /// or re-toggling the models.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        //if it has contact with specific colliders
        if (col.gameObject.layer == 9 && !done || col.gameObject.layer == 12 && !done)
        {
            //setactive whole=false broken=true
            wholeCup.SetActive(false);
            brokenCup.SetActive(true);
            //play sound
            gameObject.GetComponent<AudioSource>().PlayOneShot(breakSound, 0.7f);
            //if hasobject= true, setinsideactive to true and set done to true
            if (hasObject)
            {
                insideObject.SetActive(true);
            }
            // Set outside the hasObject check, so an empty cup also breaks only once.
            done = true;
        }
    }
}
