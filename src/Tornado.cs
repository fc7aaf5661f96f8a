/*
 * Spins the tornado each frame and follows the cloud's size. At size 2, it grows the tornado and
 * the tortoise rock to scale 2, shows the dust and fades its audio up to 0.2. At any other size,
 * it shrinks them to 0.001, hides the dust and fades the audio to 0.
 */
using DG.Tweening;
using UnityEngine;

public class Tornado : MonoBehaviour
{
    [SerializeField] private GameObject cloud;
    [SerializeField] private GameObject tornadoPoint;
    [SerializeField] private GameObject dust1;
    [SerializeField] private GameObject dust2;
    [SerializeField] private GameObject tortoiseRock;

    [SerializeField] private float rotAmount;
    AudioSource source;
    bool activated;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Turns about local Z at rotAmount degrees per second.
        transform.Rotate(0,0,rotAmount * Time.deltaTime);

        // Unity's bool check is false when cloud is unassigned or destroyed, so the tornado then
        // only spins.
        if(cloud)
        {
            if(cloud.gameObject.GetComponent<ScaleObject>().GetSize() == 2)
            {
                // These tweens restart every frame. The 1.5 and 2 second durations only complete
                // once the cloud's size stops changing.
                gameObject.transform.DOScale(new Vector3(2, 2, 2), 1.5f);
                tortoiseRock.transform.DOScale(new Vector3(2, 2, 2), 2f);
                dust1.SetActive(true);
                dust2.SetActive(true);
                source.DOFade(0.2f, 1.5f);
            }
            else
            {
                gameObject.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 1.5f);
                tortoiseRock.transform.DOScale(new Vector3(0.001f, 0.001f, 0.001f), 2f);
                dust1.SetActive(false);
                dust2.SetActive(false);
                source.DOFade(0f, 1.5f);
            }
        }
        
    }


}
