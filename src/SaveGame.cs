/*
 * Drives the UI of a level or menu scene. Start finds the object tagged GameManager and reads its
 * GameManagerWorld state (hints, music, completed levels, collected tortoises) to set up buttons,
 * hint images and the pippin objects. Update polls the R and Escape keys, opens and closes the
 * in-game menu with its camera, and shows the victory screen while the manager reports the level
 * done. Each Button* handler fades the manager's music, sets an Animator bool and plays a click.
 * Scene loads happen in the separate non-Button methods, each of which first clears the manager's
 * completion flag. A level pick flows from SetSelectedButton through SetSelectedLevel into
 * levelThatIsSelected, which NextLevel loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class SaveGame : MonoBehaviour
{
    private GameManagerWorld manager;
    private GameObject managerObject;

    private bool controlsActive = true;

    /// <summary>
    /// NextLevel passes this to SetCompletedLevelCounter, or to SetCompletedGolfCounter when
    /// isGolfLevel is set.
    /// </summary>
    [SerializeField] private int levelNumber;
    [SerializeField] private GameObject pippin;
    /// <summary>
    /// If the manager's tortoise list already contains this number, Start hides pippin and the
    /// pippin icon, except in a demo build.
    /// </summary>
    [SerializeField] private int pippinNumber;
    /// <summary>
    /// In a demo build, NextLevel loads this scene instead of levelThatIsSelected.
    /// </summary>
    [SerializeField] private string demoLevelName;

    [Header("UI")]
    [SerializeField] private GameObject victoryScreen; //when level is finished trigger the VictoryStampScreen
    [SerializeField] private GameObject inGameMenu; //turn this active when Esc is pressed.
    /// <summary>
    /// If this is left unassigned in the Inspector, Start looks it up by name. It is always shown
    /// and hidden together with inGameMenu.
    /// </summary>
    [SerializeField] private GameObject inGameMenuCamera;

    [SerializeField] private AudioClip clickSound;

    private GameObject musicPlayer;
    [SerializeField] private Sprite musicOn;
    [SerializeField] private Sprite musicOff;
    [SerializeField] private Button musicButton;

    [SerializeField] private Sprite hintsOff;
    [SerializeField] private Sprite hintsOn;
    [SerializeField] private Button hintsButton;
    [SerializeField] private GameObject hints1;
    [SerializeField] private GameObject hints2;
    [SerializeField] private GameObject hints3;
    [SerializeField] private GameObject pippinHint;

    [SerializeField] private Button levelSelectButton;
    [SerializeField] private GameObject levelSelectButtonCol;
    [SerializeField] private GameObject homeButton;

    /// <summary>
    /// A zero hotspot makes the top-left corner of the cursor texture the click point.
    /// </summary>
    private Vector2 hotSpot = Vector2.zero;

    /// <summary>
    /// Start overwrites any Inspector value with the object named "PippinIcon".
    /// </summary>
    [SerializeField] private GameObject pippinIcon;

    [SerializeField] private GameObject deleteSaveButton;
    [SerializeField] private GameObject slowSpeedButton;
    [SerializeField] private GameObject normalSpeedButton;
    [SerializeField] private GameObject yes;
    [SerializeField] private GameObject no;

    private bool taskListActive = false;
    /// <summary>
    /// Both Escape and ButtonOptions flip this flag, so either one can close a menu that the other
    /// opened.
    /// </summary>
    private bool inGameMenuActive;

    /// <summary>
    /// Until SetSelectedLevel runs, NextLevel sends the player back to the "LevelSelect" scene.
    /// </summary>
    public string levelThatIsSelected = "LevelSelect";
    public GameObject selectedButton;

    /// <summary>
    /// Only ButtonNextLevel sets this flag, and nothing clears it before the scene changes. Other
    /// scripts read it through GetLaunchingLevel.
    /// </summary>
    private bool LaunchingLevel = false;

    /// <summary>
    /// When set, NextLevel loads "End of Game" instead of the next level.
    /// </summary>
    [SerializeField] private bool LastLevel;

    /// <summary>
    /// Update syncs the scroll-speed buttons only in scenes where this is set.
    /// </summary>
    [SerializeField] private bool optionsMenu;


    [HeaderAttribute("Buttons")]
    bool newGame = false;
    bool loadGame = false;
    bool SecretLevel = false;
    bool nextLevel = false;
    bool mainMenu = false;
    /// <summary>
    /// On the main menu, Start skips the hint and music button setup, and Escape does nothing.
    /// </summary>
    [SerializeField] bool isMainMenu = false;

    Animator anim;

    /// <summary>
    /// Never assigned, so it keeps the enum default of CursorMode.Auto.
    /// </summary>
    private CursorMode cursorMode;
    private int currentLvl;
    private int currentQuality;
    private Scene currentScene;
    private string sceneName;
    private AudioSource source;

    [SerializeField] private bool secretLevelStarter;
    [SerializeField] private bool isGolfLevel;
    /// <summary>
    /// SetIntroStart sets this flag and ResetScene clears it. Other scripts read it through
    /// GetIntroTextStart.
    /// </summary>
    private bool introTextStart = false;

    /// <summary>
    /// Makes Update sync the speed buttons only once, on the first frame whose speed value is 0 or
    /// 1.
    /// </summary>
    private bool settingsDone = false;
    /// <summary>
    /// Lets Update hide the menu and its camera again on the first frame only.
    /// </summary>
    private bool cameraDeactivate;

    /// <summary>
    /// SetSpecialLevelName fills this in, and SpecialLevel loads the scene it names.
    /// </summary>
    private string specialLevelName;

    // Start is called before the first frame update
    void Start()
    {
        // Every other member depends on these two references, so the scene must contain an object
        // tagged GameManager.
        managerObject = GameObject.FindGameObjectWithTag("GameManager");
        manager = managerObject.GetComponent<GameManagerWorld>();
        // Sets the music to 0.2, the same volume StartLevel later fades back up to.
        manager.GetComponent<AudioSource>().volume = 0.2f;
        musicPlayer = GameObject.FindGameObjectWithTag("MusicPlayer");

        if (inGameMenuCamera == null)
        {
            inGameMenuCamera = GameObject.Find("InGameMenuCamera");
        }


        anim = gameObject.GetComponent<Animator>();
        source = gameObject.GetComponent<AudioSource>();
        currentScene = SceneManager.GetActiveScene();
        sceneName = currentScene.name;
        Cursor.SetCursor(manager.GetCursorTexture(),hotSpot, cursorMode);
        Cursor.visible = true;
        // Clears the manager's per-level state so that nothing picked up or completed in the
        // previous scene carries over.
        manager.ResetActiveObject();
        manager.ResetComplete();
        manager.NoObjectPickedUp();
        pippinIcon = GameObject.Find("PippinIcon");
        // A demo build always shows pippin, even if this number was already collected.
        if (manager.GetTortoises().Contains(pippinNumber) && !manager.GetIsDemoBuild())
        {
            pippin.SetActive(false);
            pippinIcon.SetActive(false);
        }

        // The hint images and the hint button sprite follow the saved hints-off flag. Main-menu
        // scenes have none of these objects, so both branches exclude them.
        if (manager.GetHintsOff() && !isMainMenu)
        {
            hints1.GetComponent<Image>().enabled = false;
            hints2.GetComponent<Image>().enabled = false;
            hints3.GetComponent<Image>().enabled = false;
            pippinHint.GetComponent<RawImage>().enabled = false;
            hintsButton.GetComponent<Image>().sprite = hintsOff;
        }
        else if (!isMainMenu)
        {
            hints1.GetComponent<Image>().enabled = true;
            hints2.GetComponent<Image>().enabled = true;
            hints3.GetComponent<Image>().enabled = true;
            pippinHint.GetComponent<RawImage>().enabled = true;
            hintsButton.GetComponent<Image>().sprite = hintsOn;
        }

        // The music button sprite follows the saved music-off flag in the same way.
        if (manager.GetMusicOff() && !isMainMenu)
        {
            musicButton.GetComponent<Image>().sprite = musicOff;

        }
        else if (!isMainMenu)
        {
            musicButton.GetComponent<Image>().sprite = musicOn;
        }

        // Level select unlocks once at least one level is completed, but never in a demo build.
        // The null check lets scenes without this button skip the step.
        if (manager.GetCompletedLevelCounter() >= 1 && levelSelectButton != null && !manager.GetIsDemoBuild())
        {
            levelSelectButton.interactable = true;
            levelSelectButtonCol.GetComponent<ResizeButton>().SetActive();
        }

        // The menu and its camera start hidden.
        inGameMenu.SetActive(false);
        inGameMenuCamera.SetActive(false);
    }

    private void Update()
    {

        
        // Speed value 1 is the mode SlowSpeed sets and 0 is the mode NormalSpeed sets. Whichever
        // mode is active has its button disabled. Any other value leaves both buttons unchanged
        // and is checked again the next frame.
        if (manager.GetScrollSpeedValue() == 1 && optionsMenu && !settingsDone)
        {
            slowSpeedButton.GetComponent<Button>().interactable = false;
            normalSpeedButton.GetComponent<Button>().interactable = true;

            settingsDone = true;
        }
        else if (manager.GetScrollSpeedValue() == 0 && optionsMenu && !settingsDone)
        {
            slowSpeedButton.GetComponent<Button>().interactable = true;
            normalSpeedButton.GetComponent<Button>().interactable = false;

            settingsDone = true;

        }

        // Runs once, on the first frame, so that any Start that ran earlier and reopened the menu
        // is undone.
        if (!cameraDeactivate)
        {
            inGameMenu.SetActive(false);
            inGameMenuCamera.SetActive(false);
            cameraDeactivate = true;
        }

        // R hides the menu and starts the reset animation through ButtonReset, the same path as
        // the reset button.
        if (Input.GetKeyDown(KeyCode.R))
        {
            inGameMenu.SetActive(false);
            inGameMenuCamera.SetActive(false);
            ButtonReset();
        }
        //Options menu. Press esc to open or close it
        if (Input.GetKeyDown(KeyCode.Escape) && !isMainMenu && !inGameMenuActive)
        {
            // Opening tweens the scale up to 1 over 0.1 seconds with an overshoot ease.
            inGameMenu.SetActive(true);
            inGameMenuCamera.SetActive(true);
            inGameMenu.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f).SetEase(Ease.OutBack);
            source.PlayOneShot(clickSound, 0.7f);
            inGameMenuActive = true;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && !isMainMenu && inGameMenuActive)
        {
            // Closing snaps the scale to 0.05 so that the next opening grows from small.
            inGameMenu.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            inGameMenu.SetActive(false);
            inGameMenuCamera.SetActive(false);
            source.PlayOneShot(clickSound, 0.7f);
            inGameMenuActive = false;
        }

        // Polled every frame, so the victory screen hides again once the manager clears the flag,
        // as NextLevel and BackToMenu do through resetDevComplete.
        if (manager.IsDevLvlComplete())
        {
            victoryScreen.SetActive(true);
        }
        else
        {
            victoryScreen.SetActive(false);
        }


    }

    //If Options need to be accessed from anywhere, put the button to this script
    public void ButtonOptions()
    {
        // Works like Escape but without the isMainMenu check, so a button can open the menu in any
        // scene.
        if (!inGameMenuActive)
        {
            inGameMenu.SetActive(true);
            inGameMenuCamera.SetActive(true);
            inGameMenu.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f).SetEase(Ease.OutBack);
            source.PlayOneShot(clickSound, 0.7f);
            inGameMenuActive = true;
        }
        else if (inGameMenuActive)
        {
            inGameMenu.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            inGameMenu.SetActive(false);
            inGameMenuCamera.SetActive(false);
            source.PlayOneShot(clickSound, 0.7f);
            inGameMenuActive = false;
        }
    }

    public void ButtonStartNewGame()
    {
        // Fades the manager's AudioSource to 0 over one second with DOTween. This handler and the
        // similar ones below only set an Animator bool. The matching scene load is done by a
        // separate method, which these handlers never call.
        managerObject.GetComponent<AudioSource>().DOFade(0, 1);
        anim.SetBool("NewGame", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonLevelSelect()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0, 1);
        anim.SetBool("LevelSelect", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonStartSecretLevel()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0, 1);
        anim.SetBool("SecretLevel", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonNextLevel()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0, 1);
        // The only handler that marks a level launch, for GetLaunchingLevel.
        LaunchingLevel = true;
        anim.SetBool("NextLevel", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonSpecialLevel()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0, 1);
        anim.SetBool("SpecialLevel", true);
        source.PlayOneShot(clickSound, 0.7f);
    }


    public void ButtonBackToMenu()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0, 1);
        anim.SetBool("MainMenu", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonToOptions()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0, 1);
        anim.SetBool("Options", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonLoadGame()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0, 1);
        anim.SetBool("LoadGame", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonDioramaMode()
    {
        managerObject.GetComponent<AudioSource>().DOFade(0, 1);
        anim.SetBool("DioramaMode", true);
        source.PlayOneShot(clickSound, 0.7f);
    }


    public void ButtonReset()
    {
        // Also reached by pressing R in Update.
        managerObject.GetComponent<AudioSource>().DOFade(0, 1);
        anim.SetBool("Reset", true);
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ButtonMuteMusic()
    {
        // Turning music off stops the music player's AudioSource. Turning it back on changes only
        // the saved flag and the sprite.
        if (!manager.GetMusicOff())
        {
            musicPlayer.GetComponent<AudioSource>().Stop();
            manager.SetMusicOff(true);
            musicButton.GetComponent<Image>().sprite = musicOff;
            source.PlayOneShot(clickSound, 0.7f);
        }
        else if (manager.GetMusicOff())
        {
            manager.SetMusicOff(false);
            musicButton.GetComponent<Image>().sprite = musicOn;
            source.PlayOneShot(clickSound, 0.7f);
        }
    }

    public void ButtonDisplayHints()
    {
        // Toggles only when all four images and the saved flag agree. If they disagree, neither
        // branch runs and the click does nothing.
        if (hints1.GetComponent<Image>().enabled && hints2.GetComponent<Image>().enabled && hints3.GetComponent<Image>().enabled && pippinHint.GetComponent<RawImage>().enabled && !manager.GetHintsOff())
        {
            hints1.GetComponent<Image>().enabled = false;
            hints2.GetComponent<Image>().enabled = false;
            hints3.GetComponent<Image>().enabled = false;
            pippinHint.GetComponent<RawImage>().enabled = false;
            manager.SetHintsOff(true);
            hintsButton.GetComponent<Image>().sprite = hintsOff;
            source.PlayOneShot(clickSound, 0.7f);
        }
        else if (!hints1.GetComponent<Image>().enabled && !hints2.GetComponent<Image>().enabled && !hints3.GetComponent<Image>().enabled && !pippinHint.GetComponent<RawImage>().enabled && manager.GetHintsOff())
        {
            hints1.GetComponent<Image>().enabled = true;
            hints2.GetComponent<Image>().enabled = true;
            hints3.GetComponent<Image>().enabled = true;
            pippinHint.GetComponent<RawImage>().enabled = true;
            manager.SetHintsOff(false);
            hintsButton.GetComponent<Image>().sprite = hintsOn;
            source.PlayOneShot(clickSound, 0.7f);
        }
    }

    public void ButtonNextTrack()
    {
        musicPlayer.GetComponent<MusicPlayer>().NextTrack();
        source.PlayOneShot(clickSound, 0.7f);
    }

    public void ResetScene()
    {
        // Clears the completion and intro flags, then reloads the active scene by its own name.
        manager.ResetComplete();
        introTextStart = false;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void StartNewGame()
    {
        manager.ResetComplete();
        SceneManager.LoadScene("Tutorial");
    }

    public void SpecialLevel()
    {
        manager.ResetComplete();
        SceneManager.LoadScene(specialLevelName);

    }

    public void DioramaMode()
    {
        manager.ResetComplete();
        SceneManager.LoadScene("DioramaMode");
    }

    public void LoadLevelSelect()
    {
        
        manager.ResetComplete();
        SceneManager.LoadScene("LevelSelect");
    }

    public void StartSecretLevel()
    {
        manager.ResetComplete();
        // Adds secret 3, turns secret levels on and sets the unlocked-secrets value to 1. A full
        // build then opens level select, and a demo build goes straight to "Secret1".
        manager.AddSecret(3);
        manager.SetSecretLevels(true);
        manager.SetUnlockedSecrets(1);

        if (!manager.GetIsDemoBuild())
        {
            SceneManager.LoadScene("LevelSelect");
        }
        else if (manager.GetIsDemoBuild())
        {
            SceneManager.LoadScene("Secret1");
        }
    }

    //Load the selected level
    public void NextLevel()
    {
        manager.ResetComplete();
        // Clears both completion flags before deciding where to go, so the victory screen does not
        // carry into the next scene.
        manager.resetDevComplete();
        if (!manager.GetIsDemoBuild())
        {
            // A golf level records levelNumber in the golf counter and also turns golf levels on.
            // Any other level records it in the normal counter.
            if (!isGolfLevel)
            {
                manager.SetCompletedLevelCounter(levelNumber);
                manager.SaveCompleteLevelCounter();

                // Flushes PlayerPrefs to disk. Demo builds skip this whole save step.
                PlayerPrefs.Save();
            }
            else if (isGolfLevel)
            {
                manager.SetCompletedGolfCounter(levelNumber);
                manager.SaveCompleteLevelCounter();
                manager.SetGolfLevels(true);

                PlayerPrefs.Save();
            }
        }

        if (!LastLevel)
        {
            if (!manager.GetIsDemoBuild())
            {
                SceneManager.LoadScene(levelThatIsSelected);
            }
            else if (manager.GetIsDemoBuild())
            {
                SceneManager.LoadScene(demoLevelName);
            }

        }
        else if (LastLevel)
        {
            SceneManager.LoadScene("End of Game");
        }

    }

    public void BackToMenu()
    {
        manager.ResetComplete();
        manager.resetDevComplete();
        // Only full builds save progress before returning to the main menu.
        if (!manager.GetIsDemoBuild())
        {
            manager.SaveCompleteLevelCounter();
            PlayerPrefs.Save();
        }
        
        SceneManager.LoadScene("Main Menu");
    }

    public void ToOptions()
    {
        manager.ResetComplete();
        SceneManager.LoadScene("Options");
    }

    public void LoadLevel()
    {
        // Clears the completion flag and loads nothing.
        manager.ResetComplete();
    }

    public void StartLevel()
    {
        // Brings the music back to 0.2 over one second, reversing the fade-out the Button handlers
        // start.
        managerObject.GetComponent<AudioSource>().DOFade(0.2f, 1);
    }

    public void ExitGame()
    {
        source.PlayOneShot(clickSound,0.7f);
        Application.Quit();
    }

    public bool isSecretLevelStarter()
    {
        return secretLevelStarter;
    }

    public bool InGameMenuIsActive()
    {
        return inGameMenuActive;
    }

    public bool GetIntroTextStart()
    {
        return introTextStart;
    }

    public void SetIntroStart()
    {
        introTextStart= true;
    }

    public void SetSelectedLevel()
    {
        // Requires selectedButton to have been set through SetSelectedButton, and that object must
        // carry a PlayLevel component.
        levelThatIsSelected = selectedButton.GetComponent<PlayLevel>().GetLevelName();
    }

    public void SetSelectedButton(GameObject newButton)
    {
        selectedButton = newButton;
    }

    public bool GetLaunchingLevel()
    {
        return LaunchingLevel;
    }

    public bool GetIsGolfLevel()
    {
        return isGolfLevel;
    }

    public void ButtonDeleteSave()
    {
        source.PlayOneShot(clickSound, 0.7f);
        // First step of a two-step delete: the delete button is disabled while the Yes and No
        // choices are shown.
        deleteSaveButton.GetComponent<Button>().interactable = false;
        yes.SetActive(true);
        no.SetActive(true);
    }
    public void Yes()
    {
        // Calls ResetSave and hides both choices, but leaves the delete button disabled.
        manager.ResetSave();
        yes.SetActive(false);
        no.SetActive(false);
    }
    public void No()
    {
        source.PlayOneShot(clickSound, 0.7f);
        // Cancels the delete: re-enables the delete button and hides both choices.
        deleteSaveButton.GetComponent<Button>().interactable = true;
        yes.SetActive(false);
        no.SetActive(false);
    }
    public void SlowSpeed()
    {
        source.PlayOneShot(clickSound, 0.7f);
        // Saves trackpad mode with speed value 1, which is the value Update checks for the
        // slow-speed state.
        manager.SetTrackPadMode(true, 1);
        slowSpeedButton.GetComponent<Button>().interactable = false;
        normalSpeedButton.GetComponent<Button>().interactable = true;
    }
    public void NormalSpeed()
    {
        source.PlayOneShot(clickSound, 0.7f);
        // Saves normal mode with speed value 0.
        manager.SetTrackPadMode(false, 0);

        slowSpeedButton.GetComponent<Button>().interactable = true;
        normalSpeedButton.GetComponent<Button>().interactable = false;
    }

    public void SetSpecialLevelName(string newName)
    {
        specialLevelName = newName;
    }

}
