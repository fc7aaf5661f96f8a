using UnityEngine;

/// <summary>
/// World switch, presumably triggered by animation events on the transition Animator; resets the
/// ladder, world visibility, ground material, ambient light and music.
/// </summary>
public class Transition : MonoBehaviour
{
    private GameManagerWorld manager;
    private GameObject managerObject;
    [SerializeField] private GameObject upWorld;
    [SerializeField] private GameObject downWorld;
    [SerializeField] private GameObject downLadder;
    [SerializeField] private GameObject upLadder;
    [SerializeField] private GameObject ladderResetPoint;
    [SerializeField] private AudioClip dirtSound;
    [SerializeField] private GameObject ground;
    [SerializeField] private Material surfaceMat;
    [SerializeField] private Material undergroundMat;
    [SerializeField] private AudioClip surfaceSound;
    [SerializeField] private AudioClip undergroundSound;
    [SerializeField] private bool halloweenLevel;


    // Start is called before the first frame update
    void Start()
    {
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
    }

    /// <summary>
    /// Restores the up ladder to a normal, fully interactive state at its reset point so it can be
    /// used again.
    /// </summary>
    public void TransitionUp()
    {
        //upLadderscale normal
        upLadder.GetComponent<ScaleObject>().SetCheckSize(1);
        upLadder.GetComponent<ScaleObject>().canScaleSet();
        upLadder.GetComponent<ScaleObject>().CanSelect();
        upLadder.GetComponent<ScaleObject>().CanPickUpSet();

        //unKinematic
        upLadder.GetComponent<Rigidbody>().isKinematic = false;

        //Resetpos
        upLadder.transform.position = ladderResetPoint.transform.position;

        //disable down world
        downWorld.SetActive(false);
        //enable up world
        upWorld.SetActive(true);
        //change ground skybox
        ground.GetComponent<Renderer>().material = surfaceMat;
        //change ambient light underground
        RenderSettings.ambientLight = new Color32(231, 183, 255, 255);
        //switch sounds for surface
        managerObject.GetComponent<AudioSource>().clip = surfaceSound;
        // Assigning the clip stops the current track, so Play is needed to restart music.
        managerObject.GetComponent<AudioSource>().Play();

        //Reset active object/target in order to scale
        manager.ResetActiveObject();

        // Runs after ResetActiveObject, so no hovered object keeps the scroll claim from the old
        // world.
        upLadder.GetComponent<ScaleObject>().DoScaleNormal();
    }

    public void TransitionDown()
    {
        // Down ladder is optional per level; the Unity null check guards both uses.
        if (downLadder)
        {//down ladder scale small
            downLadder.GetComponent<ScaleObject>().SetCheckSize(0);
            downLadder.GetComponent<ScaleObject>().canScaleSet();
            downLadder.GetComponent<ScaleObject>().CanSelect();
        }
        //disable up world
        upWorld.SetActive(false);
        //enable down world
        downWorld.SetActive(true);
        //change ground skybox
        ground.GetComponent<Renderer>().material = undergroundMat;
        //Change ambient light if not halloweenlevel
        if (!halloweenLevel)
        {
            // Underground ambient is black, except on the halloween level, which uses a tinted
            // value.
            RenderSettings.ambientLight = new Color32(0, 0, 0, 255);
        }
        else if (halloweenLevel)
        {
            RenderSettings.ambientLight = new Color32(114, 134, 255, 255);

        }
        //switch sounds for underground
        managerObject.GetComponent<AudioSource>().clip = undergroundSound;
        managerObject.GetComponent<AudioSource>().Play();

        //Reset active object/target in order to scale
        manager.ResetActiveObject();
        if (downLadder)
        {
            downLadder.GetComponent<ScaleObject>().DoScaleSmall();
        }
    }
    /// <summary>
    /// No shown caller; likely invoked by an animation event.
    /// </summary>
    private void PlaySound()
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(dirtSound, 0.7f);
    }
}
