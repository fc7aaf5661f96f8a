/*
 * Drops a trapdoor when trapdoorDoor is shrunk to size 0. The drop plays a sound, moves the door
 * and all its children to layer 11, locks its ScaleObject and makes its Rigidbody non-kinematic so
 * physics takes over. In the normal mode, the hair is held below size 2 until the drop. After it,
 * growing the hair to 2 reveals two pillars, and activating one hides the other. A halloweenDoor
 * runs only the drop.
 */
using UnityEngine;

public class Trapdoor : MonoBehaviour
{
    GameManagerWorld manager;
    GameObject managerObject;

    [SerializeField] private GameObject trapdoorDoor;
    [SerializeField] private GameObject hair;
    [SerializeField] private GameObject pillar1;
    [SerializeField] private GameObject pillar2;

    [SerializeField] private AudioClip correctSound;
    [SerializeField] private AudioClip fallingSound;

    /// <summary>
    /// falling latches the drop so it runs once; done latches the pillar reveal.
    /// </summary>
    bool falling;
    bool done;

    [SerializeField] private bool halloweenDoor;


    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!halloweenDoor)
        {
            if (trapdoorDoor.GetComponent<ScaleObject>().GetSize() == 0 && !falling)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(fallingSound, 0.7f);

                trapdoorDoor.layer = 11;
                // Passing true includes inactive children. The result also contains trapdoorDoor's
                // own Transform, so the line above is repeated here.
                foreach (Transform child in trapdoorDoor.GetComponentsInChildren<Transform>(true))
                    child.gameObject.layer = 11;


                trapdoorDoor.GetComponent<ScaleObject>().cantScaleSet();
                trapdoorDoor.GetComponent<ScaleObject>().CanNotPickUpSet();
                trapdoorDoor.GetComponent<ScaleObject>().CantSelectSet();
                trapdoorDoor.GetComponent<Rigidbody>().isKinematic = false;
                falling = true;
            }

            // Before the drop, any growth of the hair to size 2 is pushed back to normal size on
            // the same frame.
            if (!falling && hair.GetComponent<ScaleObject>().GetSize() == 2)
            {
                hair.GetComponent<ScaleObject>().DoScaleNormal();
            }

            // Because this check comes after the one above, the hair can only stay at size 2 once
            // falling is set.
            if(falling && hair.GetComponent<ScaleObject>().GetSize() == 2 && !done)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(correctSound, 0.7f);

                pillar1.SetActive(true);
                pillar2.SetActive(true);

                done = true;
            }

            // Runs on every frame, even before the reveal. If pillar1 is activated, pillar2 is
            // hidden; pillar2 is checked only when pillar1 is not activated.
            if (pillar1.GetComponent<PickUpObject>().GetActivated())
            {
                pillar2.SetActive(false);
            }else if (pillar2.GetComponent<PickUpObject>().GetActivated())
            {
                pillar1.SetActive(false);
            }
        }
        else if (halloweenDoor && trapdoorDoor.GetComponent<ScaleObject>().GetSize() == 0 && !falling)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(fallingSound, 0.7f);

            trapdoorDoor.layer = 11;
            foreach (Transform child in trapdoorDoor.GetComponentsInChildren<Transform>(true))
                child.gameObject.layer = 11;

            trapdoorDoor.GetComponent<ScaleObject>().cantScaleSet();
            trapdoorDoor.GetComponent<ScaleObject>().CanNotPickUpSet();
            trapdoorDoor.GetComponent<ScaleObject>().CantSelectSet();
            trapdoorDoor.GetComponent<Rigidbody>().isKinematic = false;
            falling = true;
        }
    }
}
