using DG.Tweening;
using UnityEngine;

/// <summary>
/// Opens the shrine door when this gong is size 2 and each other gong matches its set size.
/// </summary>
public class ShintoShrine : MonoBehaviour
{
    [SerializeField] 
    GameObject gong1;
    [SerializeField] 
    GameObject gong2;
    [SerializeField] 
    GameObject gong3;
    [SerializeField] 
    GameObject pillar;
    [SerializeField] 
    int gong1Size;
    [SerializeField] 
    int gong2Size;
    [SerializeField] 
    int gong3Size;
    [SerializeField] 
    GameObject door;
    [SerializeField] 
    AudioClip doorSound;

    private bool activated;
    private bool pickedUp;
    
    void FixedUpdate()
    {
        //Remember once the pillar has been picked up
        if (pillar.GetComponent<ScaleObject>().isPickedUp())
        {
            // pickedUp is never cleared, so once taken the pillar is never hidden again.
            pickedUp = true;
        }
        
        //Check if right gong sizes are selected and if so opens door and spawns pillar
        if (gameObject.GetComponent<ScaleObject>().GetSize() == 2 && gong1.GetComponent<ScaleObject>().GetSize() == gong1Size && gong2.GetComponent<ScaleObject>().GetSize() == gong2Size && gong3.GetComponent<ScaleObject>().GetSize() == gong3Size && !activated)
        {
            // activated stops the tween and sound from restarting every step while the combination
            // stays correct.
            door.transform.DOLocalRotate(new Vector3(0, 0, 115), 0.5f);
            gameObject.GetComponent<AudioSource>().PlayOneShot(doorSound, 0.7f);
            pillar.SetActive(true);
            activated = true;
        }
        //if the main gong is not size two close door and if pillar is not picked up despawn pillar too
        else if (gameObject.GetComponent<ScaleObject>().GetSize() <= 1)
        {
            if (!pickedUp)
            {
                pillar.SetActive(false);
            }
            // The close tween is restarted every step while a closing condition holds.
            door.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
            activated = false;
        }
        //Same but for every other gong size
        else if (gong1.GetComponent<ScaleObject>().GetSize() != gong1Size)
        {
            if (!pickedUp)
            {
                pillar.SetActive(false);
            }
            door.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
            activated = false;
        }
        else if (gong2.GetComponent<ScaleObject>().GetSize() != gong2Size )
        {
            if (!pickedUp)
            {
                pillar.SetActive(false);
            }
            door.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
            activated = false;
        }
        else if (gong3.GetComponent<ScaleObject>().GetSize() > gong3Size || gong3.GetComponent<ScaleObject>().GetSize() < gong3Size )
        {
            if (!pickedUp)
            {
                pillar.SetActive(false);
            }
            door.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
            activated = false;
        }
    }
}
