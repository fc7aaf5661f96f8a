using UnityEngine;

public class SmallMusicTemple : MonoBehaviour
{
    [SerializeField] private GameObject pillar;
    [SerializeField] private AudioClip templeTune;
    [SerializeField] private int neededCounter;
    private int counter;
    private bool activated;

    // Update is called once per frame
    void Update()
    {
        // Fires once when every slot holds its note block: it plays the tune and shows the pillar.
        // At least one block must lock in, so an unset neededCounter of 0 does not fire at start.
        if (counter == neededCounter && counter > 0 && activated == false)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(templeTune, 0.7f);
            pillar.SetActive(true);
            activated = true;
        }
    }

    /// <summary>
    /// Each note block slot calls this once, when its block locks in.
    /// </summary>
    public void AddCounter()
    {
        counter++;
    }
}
