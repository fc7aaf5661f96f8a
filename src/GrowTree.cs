/*
 * Grows a tree from this seed when a cloud is held at cloudSize and, if a root is set, that root
 * is shrunk to size 0. While that holds, FixedUpdate shakes the seed every 0.6 s and counts timer
 * down from timerValue; shrinking the cloud to 1 or less resets it, and any other cloud size
 * pauses it. At zero, growing is set once, and Update then shrinks the seed, shows the tree, grows
 * it and the roots over 3 s and shakes the camera. FixedUpdate finally makes the roots scalable
 * and selectable. The flags activated, activated2 and activated3 each guard one of these steps so
 * each runs only once.
 */
using UnityEngine;
using DG.Tweening;

public class GrowTree : MonoBehaviour
{
    [SerializeField] private GameObject[] roots;

    [SerializeField] private GameObject tree;
    [SerializeField] private GameObject cloud;
    [SerializeField] private int cloudSize;
    [SerializeField] private float size = 3f;
    [SerializeField] private float treeSize;
    [SerializeField] private float scaleTimerValue = 3f;
    [SerializeField] private GameObject pippinSeed;
    [SerializeField] private GameObject root;

    [SerializeField] private AudioClip growSound;

    [SerializeField] private GameObject cam;

    private bool growing = false;
    private bool activated;
    private bool activated2;
    private bool activated3;
    [SerializeField] private float timerValue;
    private float timer;
    private float scaleTimer;
    private float shakeTimer;

    // Start is called before the first frame update
    void Start()
    {
        // Starting at timerValue is what lets the countdown conditions, which require timer <=
        // timerValue, pass on the first step.
        timer = timerValue;
    }

    private void FixedUpdate()
    {
        if(cloud.GetComponent<ScaleObject>().GetSize() == cloudSize && cloud.GetComponent<ScaleObject>().isScaling() == false
            && timer <= timerValue && growing == false && root == null)
        {
            // Inside FixedUpdate Time.deltaTime gives the fixed step, so with timerValue 2 and a
            // 0.02 s step the tree grows after 100 qualifying steps.
            timer -= Time.deltaTime;
            // shakeTimer starts at 0, so the first punch fires on the first qualifying step and
            // then every 0.6 s.
            shakeTimer -= Time.deltaTime;
            if(shakeTimer <= 0)
            {
                gameObject.transform.DOPunchScale(new Vector3(2, 2, 2), 0.3f, 10, 1);
                shakeTimer = 0.6f;
            }
        }
        else if (cloud.GetComponent<ScaleObject>().GetSize() == cloudSize && cloud.GetComponent<ScaleObject>().isScaling() == false
            && timer <= timerValue && growing == false && root != null && root.GetComponent<ScaleObject>().GetSize() == 0)
        {
            timer -= Time.deltaTime;
            shakeTimer -= Time.deltaTime;
            if (shakeTimer <= 0)
            {
                gameObject.transform.DOPunchScale(new Vector3(2, 2, 2), 0.3f, 10, 1);
                shakeTimer = 0.6f;
            }
        }
        else if(cloud.GetComponent<ScaleObject>().GetSize() <= 1)
        {
            // Only a cloud of size 1 or less restarts the countdown; a cloud between the two sizes
            // keeps the partial progress.
            timer = timerValue;
        }
        if (timer <= 0 && activated == false)
        {
            growing = true;
            activated = true;
        }
        // Update sets scaleTimer to 3 when it starts the growth, so the roots unlock once the 3 s
        // grow is over.
        if(scaleTimer <= scaleTimerValue && growing == true)
        {
            scaleTimer -= Time.deltaTime;
        }
        if(scaleTimer <= 0 && growing == true && activated2 == true && activated3 == false)
        {
            foreach (GameObject r in roots)
            {
                // Roots without a ScaleObject are still grown but are skipped when unlocking.
                if (r.GetComponent<ScaleObject>() != null)
                {
                    r.GetComponent<ScaleObject>().canScaleSet();
                    r.GetComponent<ScaleObject>().CanSelect();
                }
            }
            activated3 = true;
        }
    }
    void Update()
    {
        if(growing == true && activated2 == false && root == null)
        {
            scaleTimer = 3;
            gameObject.transform.DOKill();
            gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.3f);
            tree.SetActive(true);
            tree.GetComponent<AudioSource>().PlayOneShot(growSound, 0.5f);
            tree.transform.DOScale(new Vector3(treeSize, treeSize, treeSize), 3);
            foreach(GameObject r in roots)
            {
                r.SetActive(true);
                r.transform.DOScale(new Vector3(size, size, size), 3);
            }
            if(pippinSeed)
            {
                pippinSeed.SetActive(true);
            }
            cam.transform.DOPunchPosition(new Vector3(1, 1, 1), 1, 10, 1, false);
            activated2 = true;
        }
        // This branch differs from the one above: roots grow to a fixed scale of 3 instead of
        // size, and pippinSeed is not shown.
        if (growing == true && activated2 == false && root != null && root.GetComponent<ScaleObject>().GetSize() ==0)
        {
            scaleTimer = 3;
            gameObject.transform.DOKill();
            gameObject.transform.DOScale(new Vector3(0.01f, 0.01f, 0.01f), 0.3f);
            tree.SetActive(true);
            tree.GetComponent<AudioSource>().PlayOneShot(growSound, 0.5f);
            tree.transform.DOScale(new Vector3(treeSize, treeSize, treeSize), 3);
            foreach (GameObject r in roots)
            {
                r.SetActive(true);
                r.transform.DOScale(new Vector3(3, 3, 3), 3);
            }
            cam.transform.DOPunchPosition(new Vector3(1, 1, 1), 1, 10, 1, false);
            activated2 = true;
        }
    }
}
