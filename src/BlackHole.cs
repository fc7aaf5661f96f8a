/*
 * Grows the black hole through stages as objects are fed in. PullObject calls PlusCounter once per
 * object swallowed, and Update turns the count into growth: a sound, a ScaleObject rescale and
 * larger particles. Each growth also swaps which group of scene objects is active, which offers
 * new objects for the next stage.
 */
using UnityEngine;
using DG.Tweening;

public class BlackHole : MonoBehaviour
{
    /// <summary>
    /// Objects swallowed since the last growth. It is reset to 0 at each growth, so size 1 needs 3
    /// objects and size 2 needs 5 more.
    /// </summary>
    private int counter;
    private int holeSize;

    [SerializeField]
    private GameObject[] list0;

    [SerializeField]
    private GameObject[] list1;

    [SerializeField]
    private GameObject[] list2;

    [SerializeField]
    private GameObject particles;

    [SerializeField]
    private AudioClip expandSound;

    /// <summary>
    /// These make each list swap run once. The growth check above changes holeSize in the same
    /// frame, so list0 gives way to list1 as soon as size 1 is reached.
    /// </summary>
    private bool done1;
    private bool done2;

    void Update()
    {
        //Krijgt 3 objecten in zwarte gat dan wordt deze groter en worden objecten groter etc

        if (counter == 3 && holeSize == 0)
        {
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(expandSound, 0.7f);
            this.gameObject.GetComponent<ScaleObject>().DoScaleNormal();
            particles.transform.DOKill();
            particles.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.4f);
            counter = 0;
            holeSize = 1;
        }

        else if (counter == 5 && holeSize == 1)
        {
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(expandSound, 0.7f);
            this.gameObject.GetComponent<ScaleObject>().DoScaleBig();
            particles.transform.DOKill();
            particles.transform.DOScale(new Vector3(2f, 2f, 2f), 0.4f);
            counter = 0;
            holeSize = 2;
        }

        if (holeSize == 1 && !done1)
        {
            foreach (GameObject listObject in list0)
            {
                listObject.SetActive(false);
            }

            foreach (GameObject listObject in list1)
            {
                listObject.SetActive(true);
            }

            done1 = true;
        }

        else if (holeSize == 2 && !done2)
        {
            foreach (GameObject listObject in list1)
            {
                listObject.SetActive(false);
            }

            foreach (GameObject listObject in list2)
            {
                listObject.SetActive(true);
            }

            done2 = true;
        }
    }

    public void PlusCounter()
    {
        counter++;
    }
}
