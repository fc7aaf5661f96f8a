/*
 * Keeps game progress and settings alive across scenes. Awake writes defaults for any missing
 * PlayerPrefs keys. The first Update then copies the saved counters, background, secret flags and
 * found tortoises into fields, and later frames act on those fields. Other scripts report progress
 * through setters such as SetCompletedLevelCounter, AddSecret, SetFoundTortoise and the monument
 * methods. Update and FixedUpdate turn that state into saves, SteamAchievements calls and scene
 * changes through the SaveGame component on the object tagged "Canvas". PlayerPrefs.Save is called
 * only in Awake, SetLanguage, SetTrackPadMode and ResetSave; the other writers set keys without
 * flushing.
 */
using System.Collections.Generic;

using DG.Tweening;

using TMPro;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// A single instance is kept through scene loads by DontDestroyOnLoad. Awake therefore runs once
/// per game session, and the load block in Update also runs once per session, not once per scene.
/// </summary>
public class GameManagerWorld : MonoBehaviour
{



    /// <summary>
    /// Counted down by Time.deltaTime inside FixedUpdate, where Unity reports the fixed timestep,
    /// so it measures seconds. Example: with a 0.02 step it drops by 0.02 per step and reaches 0
    /// after 120000 steps. Ach7 is granted only if 66 levels are done while it is still at least 0.
    /// </summary>
    public float achTimer = 2400f;

    bool firstTimeSetupAch = true;

    /// <summary>
    /// Awake overwrites this from the "ScrollSpeed" key: 1 gives true and 0 gives false. Any other
    /// stored value leaves the inspector value in place.
    /// </summary>
    [SerializeField]
    bool trackPadMode;

    /// <summary>
    /// Mirrors the "ScrollSpeed" key. It is read in Awake and written together with trackPadMode by
    /// SetTrackPadMode.
    /// </summary>
    int scrollSpeedValue;

    /// <summary>
    /// Set and cleared by other scripts through SetActiveObject and ResetActiveObject. Null means
    /// nothing is held.
    /// </summary>
    GameObject activePickUpObject;

    /// <summary>
    /// Flipped by the Alpha1 key in Update, but only when both publishBuild and demoBuild are
    /// false. Read through IsDevLvlComplete and cleared by resetDevComplete.
    /// </summary>
    bool devLvlComplete;

    bool pickedUpObject;

    /// <summary>
    /// Hint and music flags live only in memory. They are never written to PlayerPrefs here, so
    /// they return to false on each launch.
    /// </summary>
    bool hintsOff;
    bool musicOff;
    AudioSource source;
    /// <summary>
    /// Reset to false by the one-time load in Update; after that only SetSecretLevels and
    /// SetGolfLevels change the pair.
    /// </summary>
    bool secretLevels;
    bool golfLevels;
    /// <summary>
    /// Makes the tortoise reward (secret id 1) be added to secrets only once per session.
    /// </summary>
    bool addedTortoiseLevel;
    int unlockedSecrets;

    /// <summary>
    /// The three monument flags are set and cleared one by one by other scripts. When all three are
    /// true at once, FixedUpdate moves the game on.
    /// </summary>
    [SerializeField]
    bool monumentOne;

    [SerializeField]
    bool monumentTwo;

    [SerializeField]
    bool monumentThree;
    /// <summary>
    /// Looked up again by tag on every FixedUpdate. Until the first FixedUpdate, Update and
    /// SetLanguage use the inspector value.
    /// </summary>
    [SerializeField]
    GameObject canvas;
    [SerializeField]
    Texture2D handTexture;
    [SerializeField]
    Texture2D movingTexture;
    [SerializeField]
    Texture2D cursorTexture;
    /// <summary>
    /// Played once at volume 0.2 through the canvas AudioSource when all three monuments are
    /// complete.
    /// </summary>
    [SerializeField]
    AudioClip complete;
   
    /// <summary>
    /// Stays set after the monument-complete action so it fires once. ResetComplete clears it
    /// together with the monuments.
    /// </summary>
    bool activated;

    /// <summary>
    /// Together with demoBuild, this blocks the Alpha1 developer toggle in Update.
    /// </summary>
    [SerializeField]
    bool publishBuild;

    [SerializeField]
    bool demoBuild;

    /// <summary>
    /// Gates Ach1, Ach6 and the start of the timed Ach7 hunt. Ach3 is not gated by it.
    /// </summary>
    [SerializeField]
    bool steamBuild;
    [SerializeField]
    GameObject cirkleCanvas;

    /// <summary>
    /// Awake forces this to true, so the inspector value never has any effect.
    /// </summary>
    [SerializeField]
    bool canDragItems;


    /// <summary>
    /// Loaded from "LanguageSelected" only on the StartUp scene, and only once a value of 1 or more
    /// has been stored. Otherwise it changes only through SetLanguage.
    /// </summary>
    public int language;


    /// <summary>
    /// Can only grow through SetCompletedLevelCounter. Only ResetSave brings it back to 0.
    /// </summary>
    public int completedLevelCounter;
    int completedGolfCounter;

    //All currently unlocked secrets as numbers
    [SerializeField]
    List<int> secrets;
    int currentSecret;

    //found easter eggs
    [SerializeField]
    List<int> tortoises;

    /// <summary>
    /// Secret id 1 is added when the tortoises count equals this number exactly.
    /// </summary>
    [SerializeField]
    int neededTortoises;

    /// <summary>
    /// Holds one pending tortoise id from SetFoundTortoise until the next Update takes it. 0 means
    /// nothing is pending, so id 0 can never be recorded.
    /// </summary>
    int foundTortoise;
    /// <summary>
    /// Makes the StartUp-scene jump to the menu happen once. SetLanguage also sets it, so choosing
    /// a language does not trigger a second jump.
    /// </summary>
    bool startupDone;
    /// <summary>
    /// Switched on in FixedUpdate only for a fresh save (0 levels) on the Main Menu of a steam
    /// build. Switched off when Ach7 is granted.
    /// </summary>
    public bool achieveHunting;
    /// <summary>
    /// Per-session guard so Ach1 is requested once. It is not saved, so the request repeats on the
    /// next launch.
    /// </summary>
    bool achievementUnlocked;

    /// <summary>
    /// Per-session guard for the Ach3 request.
    /// </summary>
    bool secretAchievement;
    /// <summary>
    /// False until the first Update has copied the saved values into the fields.
    /// </summary>
    bool onLoad;
    
    public bool goingForAch;

    SteamAchievements achievements;

    string seasonalName;

    /// <summary>
    /// "Background" value 0 is loaded as 4, so a stored 0 and an unset key both give background 4.
    /// </summary>
    [SerializeField]
    int backgroundNumber;

    /// <summary>
    /// Raised by AddBackgroundPippin. FixedUpdate reacts only when it is exactly 3 and then sets it
    /// to 4. Later increments give 5, 6 and so on, so the reaction happens at most once per
    /// session.
    /// </summary>
    int backgroundPippinCounter;

    /// <summary>
    /// Holds "NO" by default, or "SURE" once SaveBackgroundChange has written it and the game has
    /// reloaded.
    /// </summary>
    string backgroundChange;

    /// <summary>
    /// Only ever switched from false to true, through SetIgnoreEvent.
    /// </summary>
    bool ignoreEvent;

    /// <summary>
    /// Sets up persistence, the tween pool and default save keys. It must finish before Update,
    /// which reads these keys.
    /// </summary>
    private void Awake()
    {
        
        DontDestroyOnLoad(gameObject);
        // Raises DOTween's pool to 2000 tweeners and 50000 sequences, so it does not have to grow
        // while tweens are running.
        DOTween.SetTweensCapacity(2000, 50000);
        achievements = gameObject.GetComponent<SteamAchievements>();

        

        
        // These zeros last only until the first Update loads the saved values. Anything that reads
        // the counters before then sees 0.
        completedLevelCounter = 0;
        completedGolfCounter = 0;
        unlockedSecrets = 0;
        // Adding new save values - start from 0 at first start
        if (!PlayerPrefs.HasKey("levelvalue"))
        {
            PlayerPrefs.SetInt("levelvalue", 0);
        }

        if (!PlayerPrefs.HasKey("GolfValue"))
        {
            PlayerPrefs.SetInt("GolfValue", 0);
        }

        if (!PlayerPrefs.HasKey("UnlockedSecrets"))
        {
            PlayerPrefs.SetInt("UnlockedSecrets", 0);
        }
        if (!PlayerPrefs.HasKey("LanguageSelected"))
        {
            PlayerPrefs.SetInt("LanguageSelected", 0);
        }
        if (!PlayerPrefs.HasKey("ScrollSpeed"))
        {
            PlayerPrefs.SetInt("ScrollSpeed", 0);
        }

        if (!PlayerPrefs.HasKey("Background"))
        { 
            PlayerPrefs.SetInt("Background", 0);
        }
        if (!PlayerPrefs.HasKey("BackgroundChange"))
        {
            // This key holds a string rather than an int. SaveBackgroundChange later writes "SURE"
            // into it.
            PlayerPrefs.SetString("BackgroundChange", "NO");
        }

        // start secrets 1 - 11
        if (!PlayerPrefs.HasKey("secret1"))
        {
            // Each secretN key is a 0/1 flag. SaveCompleteLevelCounter sets it, and the load block
            // in Update maps it back to a secret id.
            PlayerPrefs.SetInt("secret1", 0);
        }
        if (!PlayerPrefs.HasKey("secret2"))
        {
            PlayerPrefs.SetInt("secret2", 0);
        }
        if (!PlayerPrefs.HasKey("secret3"))
        {
            PlayerPrefs.SetInt("secret3", 0);
        }
        if (!PlayerPrefs.HasKey("secret4"))
        {
            PlayerPrefs.SetInt("secret4", 0);
        }
        if (!PlayerPrefs.HasKey("secret5"))
        {
            PlayerPrefs.SetInt("secret5", 0);
        }
        if (!PlayerPrefs.HasKey("secret6"))
        {
            PlayerPrefs.SetInt("secret6", 0);
        }
        if (!PlayerPrefs.HasKey("secret7"))
        {
            PlayerPrefs.SetInt("secret7", 0);
        }
        if (!PlayerPrefs.HasKey("secret8"))
        {
            PlayerPrefs.SetInt("secret8", 0);
        }
        if (!PlayerPrefs.HasKey("secret9"))
        {
            PlayerPrefs.SetInt("secret9", 0);        
        }
        if (!PlayerPrefs.HasKey("secret10"))
        {
            PlayerPrefs.SetInt("secret10", 0);
        }

        if (!PlayerPrefs.HasKey("secret11"))
        {
            PlayerPrefs.SetInt("secret11", 0);
        }

        //start tortoise-pippins 1 - 34
        if (!PlayerPrefs.HasKey("tort1"))
        {
            // Each tortN key is a 0/1 flag for tortoise id N, written by SaveFoundPippinCounter.
            PlayerPrefs.SetInt("tort1", 0);
        }
        if (!PlayerPrefs.HasKey("tort2"))
        {
            PlayerPrefs.SetInt("tort2", 0);
        }
        if (!PlayerPrefs.HasKey("tort3"))
        {
            PlayerPrefs.SetInt("tort3", 0);
        }
        if (!PlayerPrefs.HasKey("tort4"))
        {
            PlayerPrefs.SetInt("tort4", 0);
        }
        if (!PlayerPrefs.HasKey("tort5"))
        {
            PlayerPrefs.SetInt("tort5", 0);
        }
        if (!PlayerPrefs.HasKey("tort6"))
        {
            PlayerPrefs.SetInt("tort6", 0);
        }
        if (!PlayerPrefs.HasKey("tort7"))
        {
            PlayerPrefs.SetInt("tort7", 0);
        }
        if (!PlayerPrefs.HasKey("tort8"))
        {
            PlayerPrefs.SetInt("tort8", 0);
        }
        if (!PlayerPrefs.HasKey("tort9"))
        {
            PlayerPrefs.SetInt("tort9", 0);
        }
        if (!PlayerPrefs.HasKey("tort10"))
        {
            PlayerPrefs.SetInt("tort10", 0);
        }
        if (!PlayerPrefs.HasKey("tort11"))
        {
            PlayerPrefs.SetInt("tort11", 0);
        }
        if (!PlayerPrefs.HasKey("tort12"))
        {
            PlayerPrefs.SetInt("tort12", 0);
        }
        if (!PlayerPrefs.HasKey("tort13"))
        {
            PlayerPrefs.SetInt("tort13", 0);
        }
        if (!PlayerPrefs.HasKey("tort14"))
        {
            PlayerPrefs.SetInt("tort14", 0);
        }
        if (!PlayerPrefs.HasKey("tort15"))
        {
            PlayerPrefs.SetInt("tort15", 0);
        }
        if (!PlayerPrefs.HasKey("tort16"))
        {
            PlayerPrefs.SetInt("tort16", 0);
        }
        if (!PlayerPrefs.HasKey("tort17"))
        {
            PlayerPrefs.SetInt("tort17", 0);
        }
        if (!PlayerPrefs.HasKey("tort18"))
        {
            PlayerPrefs.SetInt("tort18", 0);
        }
        if (!PlayerPrefs.HasKey("tort19"))
        {
            PlayerPrefs.SetInt("tort19", 0);
        }
        if (!PlayerPrefs.HasKey("tort20"))
        {
            PlayerPrefs.SetInt("tort20", 0);
        }
        if (!PlayerPrefs.HasKey("tort21"))
        {
            PlayerPrefs.SetInt("tort21", 0);
        }
        if (!PlayerPrefs.HasKey("tort22"))
        {
            PlayerPrefs.SetInt("tort22", 0);
        }
        if (!PlayerPrefs.HasKey("tort23"))
        {
            PlayerPrefs.SetInt("tort23", 0);
        }
        if (!PlayerPrefs.HasKey("tort24"))
        {
            PlayerPrefs.SetInt("tort24", 0);
        }
        if (!PlayerPrefs.HasKey("tort25"))
        {
            PlayerPrefs.SetInt("tort25", 0);
        }
        if (!PlayerPrefs.HasKey("tort26"))
        {
            PlayerPrefs.SetInt("tort26", 0);
        }
        if (!PlayerPrefs.HasKey("tort27"))
        {
            PlayerPrefs.SetInt("tort27", 0);
        }
        if (!PlayerPrefs.HasKey("tort28"))
        {
            PlayerPrefs.SetInt("tort28", 0);
        }
        if (!PlayerPrefs.HasKey("tort29"))
        {
            PlayerPrefs.SetInt("tort29", 0);
        }
        if (!PlayerPrefs.HasKey("tort30"))
        {
            PlayerPrefs.SetInt("tort30", 0);
        }
        if (!PlayerPrefs.HasKey("tort31"))
        {
            PlayerPrefs.SetInt("tort31", 0);
        }
        if (!PlayerPrefs.HasKey("tort32"))
        {
            PlayerPrefs.SetInt("tort32", 0);
        }
        if (!PlayerPrefs.HasKey("tort33"))
        {
            PlayerPrefs.SetInt("tort33", 0);
        }
        if (!PlayerPrefs.HasKey("tort34"))
        {
            PlayerPrefs.SetInt("tort34", 0);
        }





        // Flushes the new defaults at once, so they exist even if the game closes before any later
        // save.
        PlayerPrefs.Save();
        source = gameObject.GetComponent<AudioSource>();

        scrollSpeedValue = PlayerPrefs.GetInt("ScrollSpeed");


        // Only 0 and 1 are mapped. SetTrackPadMode is how the pair gets written.
        if (scrollSpeedValue == 1)
        {
            trackPadMode = true;
        }
        else if (scrollSpeedValue == 0)
        {
            trackPadMode = false;
        }

        canDragItems = true;




    }


    
    // Update is called once per frame
    void Update()
    {

        // Runs on the first frame only. Because the object persists, later scene loads do not
        // reload from PlayerPrefs. Loaded ids are appended to the inspector lists rather than
        // replacing them.
        if (!onLoad)
        {
            secretLevels = false;
            golfLevels = false;
            completedLevelCounter = PlayerPrefs.GetInt("levelvalue");
            completedGolfCounter = PlayerPrefs.GetInt("GolfValue");

            unlockedSecrets = PlayerPrefs.GetInt("UnlockedSecrets");

            // Example: on a fresh save "Background" is 0, so backgroundNumber becomes 4. After
            // SaveBackground(2) the key holds 2, and the next launch loads 2.
            if (PlayerPrefs.GetInt("Background") == 0)
            {
                backgroundNumber = 4;
            }
            else
            {
                backgroundNumber = PlayerPrefs.GetInt("Background");
            }

            backgroundChange = PlayerPrefs.GetString("BackgroundChange");

            // Key secretN loads as the even id 2N, for example secret3 gives 6.
            // SaveCompleteLevelCounter sets secretN when the list holds either 2N-1 or 2N. So a
            // saved odd id such as 5 comes back as 6.
            if (PlayerPrefs.GetInt("secret1") == 1)
            {
                secrets.Add(2);
            }
            if (PlayerPrefs.GetInt("secret2") == 1)
            {
                secrets.Add(4);
            }
            if (PlayerPrefs.GetInt("secret3") == 1)
            {
                secrets.Add(6);
            }
            if (PlayerPrefs.GetInt("secret4") == 1)
            {
                secrets.Add(8);
            }
            if (PlayerPrefs.GetInt("secret5") == 1)
            {
                secrets.Add(10);
            }
            if (PlayerPrefs.GetInt("secret6") == 1)
            {
                secrets.Add(12);
            }
            if (PlayerPrefs.GetInt("secret7") == 1)
            {
                secrets.Add(14);
            }

            if (PlayerPrefs.GetInt("secret8") == 1)
            {
                secrets.Add(16);
            }




            // Key tortN loads as tortoise id N. This matches how SaveFoundPippinCounter writes the
            // keys.
            if (PlayerPrefs.GetInt("tort1") == 1)
            {
                tortoises.Add(1);
            }

            if (PlayerPrefs.GetInt("tort2") == 1)
            {
                tortoises.Add(2);
            }

            if (PlayerPrefs.GetInt("tort3") == 1)
            {
                tortoises.Add(3);
            }

            if (PlayerPrefs.GetInt("tort4") == 1)
            {
                tortoises.Add(4);
            }

            if (PlayerPrefs.GetInt("tort5") == 1)
            {
                tortoises.Add(5);
            }

            if (PlayerPrefs.GetInt("tort6") == 1)
            {
                tortoises.Add(6);
            }

            if (PlayerPrefs.GetInt("tort7") == 1)
            {
                tortoises.Add(7);
            }

            if (PlayerPrefs.GetInt("tort8") == 1)
            {
                tortoises.Add(8);
            }

            if (PlayerPrefs.GetInt("tort9") == 1)
            {
                tortoises.Add(9);
            }

            if (PlayerPrefs.GetInt("tort10") == 1)
            {
                tortoises.Add(10);
            }

            if (PlayerPrefs.GetInt("tort11") == 1)
            {
                tortoises.Add(11);
            }

            if (PlayerPrefs.GetInt("tort12") == 1)
            {
                tortoises.Add(12);
            }

            if (PlayerPrefs.GetInt("tort13") == 1)
            {
                tortoises.Add(13);
            }
            if (PlayerPrefs.GetInt("tort14") == 1)
            {
                tortoises.Add(14);
            }

            if (PlayerPrefs.GetInt("tort15") == 1)
            {
                tortoises.Add(15);
            }

            if (PlayerPrefs.GetInt("tort16") == 1)
            {
                tortoises.Add(16);
            }

            if (PlayerPrefs.GetInt("tort17") == 1)
            {
                tortoises.Add(17);
            }

            if (PlayerPrefs.GetInt("tort18") == 1)
            {
                tortoises.Add(18);
            }

            if (PlayerPrefs.GetInt("tort19") == 1)
            {
                tortoises.Add(19);
            }

            if (PlayerPrefs.GetInt("tort20") == 1)
            {
                tortoises.Add(20);
            }

            if (PlayerPrefs.GetInt("tort21") == 1)
            {
                tortoises.Add(21);
            }

            if (PlayerPrefs.GetInt("tort22") == 1)
            {
                tortoises.Add(22);
            }

            if (PlayerPrefs.GetInt("tort23") == 1)
            {
                tortoises.Add(23);
            }
            if (PlayerPrefs.GetInt("tort24") == 1)
            {
                tortoises.Add(24);
            }

            if (PlayerPrefs.GetInt("tort25") == 1)
            {
                tortoises.Add(25);
            }

            if (PlayerPrefs.GetInt("tort26") == 1)
            {
                tortoises.Add(26);
            }

            if (PlayerPrefs.GetInt("tort27") == 1)
            {
                tortoises.Add(27);
            }
            if (PlayerPrefs.GetInt("tort28") == 1)
            {
                tortoises.Add(28);
            }

            if (PlayerPrefs.GetInt("tort29") == 1)
            {
                tortoises.Add(29);
            }

            if (PlayerPrefs.GetInt("tort30") == 1)
            {
                tortoises.Add(30);
            }

            if (PlayerPrefs.GetInt("tort31") == 1)
            {
                tortoises.Add(31);
            }

            if (PlayerPrefs.GetInt("tort32") == 1)
            {
                tortoises.Add(32);
            }

            if (PlayerPrefs.GetInt("tort33") == 1)
            {
                tortoises.Add(33);
            }


            if (PlayerPrefs.GetInt("tort34") == 1)
            {
                tortoises.Add(34);
            }

            // Latches the load so the block above never runs again this session.
            onLoad = true;
        }


        // 0 (the default) means no language has been chosen yet, so the StartUp scene stays put
        // until SetLanguage is called.
        if (PlayerPrefs.GetInt("LanguageSelected") >= 1)
        {
            if(SceneManager.GetActiveScene().name =="StartUp" && !startupDone)
            {
                language = PlayerPrefs.GetInt("LanguageSelected");
                canvas.GetComponent<SaveGame>().BackToMenu();
                startupDone = true;
            }
            
        }

        //for level completion test while developing
        if (Input.GetKeyDown(KeyCode.Alpha1) && !publishBuild && !devLvlComplete && !demoBuild)
        {
            // Each press of Alpha1 flips the flag: first press sets it, second press clears it.
            devLvlComplete = true;
            
        }
        else if (Input.GetKeyDown(KeyCode.Alpha1) && !publishBuild && devLvlComplete && !demoBuild)
        {
            devLvlComplete = false;
        }

        

        // Takes the pending id. A known id is simply dropped. A new id is added, and every tortN
        // key plus the level and golf counters are written, without a flush.
        if (foundTortoise != 0)
        {
            if (tortoises.Contains(foundTortoise))
            {
                foundTortoise = 0;
            }
            else
            {
                
       
                tortoises.Add(foundTortoise);
                foundTortoise = 0;
                SaveFoundPippinCounter();
            }
        }

        // Compares with equality, so the reward fires on the frame the count first matches. It
        // adds straight to the list, skipping AddSecret's duplicate check; addedTortoiseLevel
        // stops it repeating.
        if (tortoises.Count == neededTortoises && !addedTortoiseLevel)
        {
            secrets.Add(1);
            addedTortoiseLevel = true;
        }

        // Ach1 needs at least 40 completed levels on a steam build. It is requested once per
        // session.
        if (completedLevelCounter >= 40 && !achievementUnlocked && steamBuild)
        {
            gameObject.GetComponent<SteamAchievements>().Ach1();
            achievementUnlocked = true;
        }

        // Ach3 fires once per session when secret id 4 is present. That id comes from AddSecret(4)
        // or from loading the secret2 key.
        if(secrets.Contains(4) && !secretAchievement)
        {
            gameObject.GetComponent<SteamAchievements>().Ach3();
            secretAchievement = true;
        }

        // There is no guard here, so Ach6 is requested on every frame once the counter reaches 49
        // on a steam build.
        if(completedLevelCounter >=49 && steamBuild)
        {
            gameObject.GetComponent<SteamAchievements>().Ach6();
        }


    }

   void FixedUpdate()
    {
        // The canvas is fetched again each fixed step so the field follows whichever scene is
        // loaded. Every SaveGame and AudioSource call in this class goes through it.
        canvas = GameObject.FindGameObjectWithTag("Canvas");

        // When all three monuments are done, it plays the sound once. It then goes to the next
        // level, or to the secret level if the canvas SaveGame reports isSecretLevelStarter.
        // activated blocks a repeat until ResetComplete.
        if (monumentOne && monumentTwo && monumentThree && !activated && !canvas.GetComponent<SaveGame>().isSecretLevelStarter())
        {

            canvas.GetComponent<AudioSource>().PlayOneShot(complete,0.2f);
            canvas.GetComponent<SaveGame>().ButtonNextLevel();
            activated = true;
        }
        else if (monumentOne && monumentTwo && monumentThree && !activated && canvas.GetComponent<SaveGame>().isSecretLevelStarter())
        {
            canvas.GetComponent<AudioSource>().PlayOneShot(complete, 0.2f);
            canvas.GetComponent<SaveGame>().ButtonStartSecretLevel();
            activated = true;
        }

        // The timed hunt can only start on a fresh save (0 levels) while the Main Menu scene of a
        // steam build is open.
        if (completedLevelCounter == 0)
        {
            if (SceneManager.GetActiveScene().name == "Main Menu" && gameObject.GetComponent<GameManagerWorld>().GetSteamBuild() == true)
            {
                achieveHunting = true;

            }
            
        }

        // achTimer starts at 2400, so the <= test is true from the first step and the countdown
        // runs every fixed step while hunting. goingForAch stays true from then on.
        if (achieveHunting && achTimer <= 2400f)
        {
            achTimer -= Time.deltaTime;
            goingForAch = true;
        }

        // Succeeds only if 66 levels are reached before the timer goes below 0. Switching hunting
        // off stops the countdown. If the timer runs out first, the countdown keeps going and this
        // test stays false.
        if (achieveHunting && achTimer >= 0f && goingForAch && completedLevelCounter >= 66)
        {
            achievements.Ach7();
            achieveHunting = false;
        }


        // On the third background pippin, it saves "SURE" to BackgroundChange and returns to the
        // menu. Setting the counter to 4 stops this from repeating.
        if(backgroundPippinCounter == 3)
        {
            SaveBackgroundChange();
            canvas.GetComponent<SaveGame>().ButtonBackToMenu();
            backgroundPippinCounter = 4;
        }



    }

    //Getters

    public void GetLevelValueCounter()
    {
        PlayerPrefs.GetInt("levelvalue");
    }

    public void GetGolfValueCounter()
    {
        PlayerPrefs.GetInt("GolfValue");
    }

    /// <summary>
    /// Sets the key without a flush. backgroundChange only picks up the new value on the next
    /// launch.
    /// </summary>
    public void SaveBackgroundChange()
    {
        PlayerPrefs.SetString("BackgroundChange", "SURE");
    }

    /// <summary>
    /// Updates the field and the key together. A value of 0 would come back as 4 on the next
    /// launch.
    /// </summary>
    public void SaveBackground(int newValue)
    {
        backgroundNumber = newValue;
        PlayerPrefs.SetInt("Background", backgroundNumber);
    }



    /// <summary>
    /// Gives the in-memory number, which may have been chosen this session and not yet loaded from
    /// disk.
    /// </summary>
    public int GetBackground()
    {
        return backgroundNumber;
    }




    /// <summary>
    /// Writes the counters and turns the ids into secret1..secret8 flags: key N is set when id 2N-1
    /// or 2N is present. Example: AddSecret(7) sets secret4. Flags are only ever set to 1, and
    /// nothing is flushed here.
    /// </summary>
    public void SaveCompleteLevelCounter()
    {
        PlayerPrefs.SetInt("levelvalue", completedLevelCounter);
        PlayerPrefs.SetInt("GolfValue", completedGolfCounter);
        PlayerPrefs.SetInt("UnlockedSecrets", unlockedSecrets);

        if(secrets.Contains(1) || secrets.Contains(2))
        {
            PlayerPrefs.SetInt("secret1", 1);
        }

        if (secrets.Contains(3) || secrets.Contains(4))
        {
            PlayerPrefs.SetInt("secret2", 1);
        }

        if (secrets.Contains(5) || secrets.Contains(6))
        {
            PlayerPrefs.SetInt("secret3", 1);
        }

        if (secrets.Contains(7) || secrets.Contains(8))
        {
            PlayerPrefs.SetInt("secret4", 1);
        }

        if (secrets.Contains(9) || secrets.Contains(10))
        {
            PlayerPrefs.SetInt("secret5", 1);
        }

        if (secrets.Contains(11) || secrets.Contains(12))
        {
            PlayerPrefs.SetInt("secret6", 1);
        }

        if (secrets.Contains(13) || secrets.Contains(14))
        {
            PlayerPrefs.SetInt("secret7", 1);
        }

        if (secrets.Contains(15) || secrets.Contains(16))
        {
            PlayerPrefs.SetInt("secret8", 1);
        }


    }

    /// <summary>
    /// Also writes the level and golf counters. Each tortN key for an id in the list is set to 1;
    /// keys are never cleared here.
    /// </summary>
    public void SaveFoundPippinCounter()
    {
        PlayerPrefs.SetInt("levelvalue", completedLevelCounter);
        PlayerPrefs.SetInt("GolfValue", completedGolfCounter);

        if (tortoises.Contains(1))
        {
            PlayerPrefs.SetInt("tort1", 1);
        }

        if (tortoises.Contains(2))
        {
            PlayerPrefs.SetInt("tort2", 1);
        }

        if (tortoises.Contains(3))
        {
            PlayerPrefs.SetInt("tort3", 1);
        }

        if (tortoises.Contains(4))
        {
            PlayerPrefs.SetInt("tort4", 1);
        }
        if (tortoises.Contains(5))
        {
            PlayerPrefs.SetInt("tort5", 1);
        }
        if (tortoises.Contains(6))
        {
            PlayerPrefs.SetInt("tort6", 1);
        }

        if (tortoises.Contains(7))
        {
            PlayerPrefs.SetInt("tort7", 1);
        }
        if (tortoises.Contains(8))
        {
            PlayerPrefs.SetInt("tort8", 1);
        }

        if (tortoises.Contains(9))
        {
            PlayerPrefs.SetInt("tort9", 1);
        }
        if (tortoises.Contains(10))
        {
            PlayerPrefs.SetInt("tort10", 1);
        }

        if (tortoises.Contains(11))
        {
            PlayerPrefs.SetInt("tort11", 1);
        }

        if (tortoises.Contains(12))
        {
            PlayerPrefs.SetInt("tort12", 1);
        }

        if (tortoises.Contains(13))
        {
            PlayerPrefs.SetInt("tort13", 1);
        }

        if (tortoises.Contains(14))
        {
            PlayerPrefs.SetInt("tort14", 1);
        }

        if (tortoises.Contains(15))
        {
            PlayerPrefs.SetInt("tort15", 1);
        }

        if (tortoises.Contains(16))
        {
            PlayerPrefs.SetInt("tort16", 1);
        }

        if (tortoises.Contains(17))
        {
            PlayerPrefs.SetInt("tort17", 1);
        }

        if (tortoises.Contains(18))
        {
            PlayerPrefs.SetInt("tort18", 1);
        }

        if (tortoises.Contains(19))
        {
            PlayerPrefs.SetInt("tort19", 1);
        }


        if (tortoises.Contains(20))
        {
            PlayerPrefs.SetInt("tort20", 1);
        }
        if (tortoises.Contains(21))
        {
            PlayerPrefs.SetInt("tort21", 1);
        }

        if (tortoises.Contains(22))
        {
            PlayerPrefs.SetInt("tort22", 1);
        }

        if (tortoises.Contains(23))
        {
            PlayerPrefs.SetInt("tort23", 1);
        }

        if (tortoises.Contains(24))
        {
            PlayerPrefs.SetInt("tort24", 1);
        }

        if (tortoises.Contains(25))
        {
            PlayerPrefs.SetInt("tort25", 1);
        }

        if (tortoises.Contains(26))
        {
            PlayerPrefs.SetInt("tort26", 1);
        }


        if (tortoises.Contains(27))
        {
            PlayerPrefs.SetInt("tort27", 1);
        }
        if (tortoises.Contains(28))
        {
            PlayerPrefs.SetInt("tort28", 1);
        }

        if (tortoises.Contains(29))
        {
            PlayerPrefs.SetInt("tort29", 1);
        }
        if (tortoises.Contains(30))
        {
            PlayerPrefs.SetInt("tort30", 1);
        }

        if (tortoises.Contains(31))
        {
            PlayerPrefs.SetInt("tort31", 1);
        }

        if (tortoises.Contains(32))
        {
            PlayerPrefs.SetInt("tort32", 1);
        }

        if (tortoises.Contains(33))
        {
            PlayerPrefs.SetInt("tort33", 1);
        }


        if (tortoises.Contains(34))
        {
            PlayerPrefs.SetInt("tort34", 1);
        }

    }

    /// <summary>
    /// Read by other scripts. FixedUpdate acts only when it equals 3.
    /// </summary>
    public int GetBackgroundPippinCounter()
    {
        return backgroundPippinCounter;
    }

    public void SetIgnoreEvent()
    {
        ignoreEvent = true;
    }

    public bool GetIgnoreEvent()
    {
        return ignoreEvent;
    }

    /// <summary>
    /// Each call adds one. The third call triggers the background change in the next FixedUpdate.
    /// </summary>
    public void AddBackgroundPippin()
    {

        
            backgroundPippinCounter++;
    }



    //Get active Pickup Object
    public GameObject GetActiveObject()
    {
        // May be null after ResetActiveObject or before any SetActiveObject call.
        return activePickUpObject;
    }

    public void SetActiveObject(GameObject newObject)
    {
        activePickUpObject = newObject;
    }

    public void ResetActiveObject()
    {
        activePickUpObject = null;
    }


    public void ObjectIsPickedUp()
    {
        pickedUpObject = true;
    }
    public void NoObjectPickedUp()
    {
        pickedUpObject = false;
    }

    public bool HasPickedUp()
    {
        return pickedUpObject;
    }


    public bool IsDevLvlComplete()
    {
        return devLvlComplete;
    }


    public void CompleteMonumentOne()
    {
        monumentOne = true;
    }

    public void CompleteMonumentTwo()
    {
        monumentTwo = true;
    }

    public void CompleteMonumentThree()
    {
        monumentThree = true;
    }

    public void UncompleteMonumentOne()
    {
        monumentOne = false;
    }

    public void UncompleteMonumentTwo()
    {
        monumentTwo = false;
    }

    public void UncompleteMonumentThree()
    {
        monumentThree = false;
    }

    /// <summary>
    /// Clearing activated as well is what lets a new set of three monuments trigger FixedUpdate
    /// again.
    /// </summary>
    public void ResetComplete()
    {
        monumentOne = false;
        monumentTwo = false;
        monumentThree = false;
        activated = false;
    }

    public void resetDevComplete()
    {
        devLvlComplete = false;
    }

    public bool GetHintsOff()
    {
        return hintsOff;
    }

    public void SetHintsOff(bool newValue)
    {
        hintsOff = newValue;
    }

    public bool GetMusicOff()
    {
        return musicOff;
    }

    public void SetMusicOff(bool newValue)
    {
        musicOff = newValue;
    }



    public int GetLanguage()
    {
        return language;
    }

    /// <summary>
    /// Sets startupDone first, so Update's StartUp branch does not also send the player to the
    /// menu. The choice is stored and flushed before the canvas returns to the menu.
    /// </summary>
    public void SetLanguage(int newValue)
    {
        startupDone = true;
        language = newValue;
        PlayerPrefs.SetInt("LanguageSelected", newValue);
        PlayerPrefs.Save();
        canvas.GetComponent<SaveGame>().ButtonBackToMenu();
        
    }


    public Texture2D GetHandTexture()
    {
        return handTexture;
    }

    public Texture2D GetMovingTexture()
    {
        return movingTexture;
    }
    public Texture2D GetCursorTexture()
    {
        return cursorTexture;
    }

    /// <summary>
    /// Keeps the largest value seen. Example: at 12, passing 10 leaves 12 and passing 15 gives 15.
    /// It is only saved to disk by SaveCompleteLevelCounter or SaveFoundPippinCounter.
    /// </summary>
    public void SetCompletedLevelCounter(int newCounter)
    {
        if (completedLevelCounter <= newCounter)
            completedLevelCounter = newCounter;
    }

    /// <summary>
    /// Same keep-the-largest rule as the level counter, applied to golf levels.
    /// </summary>
    public void SetCompletedGolfCounter(int newCounter)
    {
        if (completedGolfCounter <= newCounter)
            completedGolfCounter = newCounter;
    }

    public int GetCompletedLevelCounter()
    {
        return completedLevelCounter;
    }

    public int GetCompletedGolfCounter()
    {
        return completedGolfCounter;
    }

    /// <summary>
    /// Returns the live list, so changes made by callers change this object's state directly.
    /// </summary>
    public List<int> GetSecrets()
    {
        return secrets;
    }

    /// <summary>
    /// Duplicates are ignored. The id reaches PlayerPrefs only through SaveCompleteLevelCounter,
    /// which keeps ids up to 16.
    /// </summary>
    public void AddSecret(int newSecret)
    {
        if (!secrets.Contains(newSecret))
        {
            secrets.Add(newSecret);
           
        }
    }

    /// <summary>
    /// Handled on the next Update. Only one id is held, so a second call before that Update
    /// replaces the first, and passing 0 does nothing.
    /// </summary>
    public void SetFoundTortoise(int newInt)
    {
        foundTortoise = newInt;
    }

    /// <summary>
    /// Returns the live list, which Update also checks against neededTortoises.
    /// </summary>
    public List<int> GetTortoises()
    {
        return tortoises;
    }

    public void SetSecretLevels(bool newValue)
    {
        secretLevels = newValue;
    }

    public void SetGolfLevels(bool newValue)
    {
        golfLevels = newValue;
    }

    public bool GetSecretLevels()
    {
        return secretLevels;
    }

    public bool GetGolfLevels()
    {
        return golfLevels;
    }

    public bool GetIsDemoBuild()
    {
        return demoBuild;
    }


    public int GetUnlockedSecrets()
    {
        return unlockedSecrets;
    }

    /// <summary>
    /// Kept in memory and stored under "UnlockedSecrets" by SaveCompleteLevelCounter.
    /// </summary>
    public void SetUnlockedSecrets(int newValue)
    {
        unlockedSecrets = newValue;
    }

    public int GetNeededTortoises()
    {
        return neededTortoises;
    }

    /// <summary>
    /// Clears the counters and lists, and deletes every PlayerPrefs key, including language and
    /// scroll speed. Awake does not run again, so missing keys are read back as 0 by PlayerPrefs.
    /// Session guards such as onLoad, addedTortoiseLevel and the achievement latches keep their
    /// values.
    /// </summary>
    public void ResetSave()
    {
        completedGolfCounter = 0;
        completedLevelCounter = 0;
        unlockedSecrets = 0;

        secrets.Clear();
        tortoises.Clear();


        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        canvas.GetComponent<SaveGame>().ButtonBackToMenu();
    }



    public bool GetSteamBuild()
    {
        return steamBuild;
    }

    public bool getTrackPadMode()
    {
        return trackPadMode;
    }

    /// <summary>
    /// The flag and the stored number are set separately, so the caller keeps them consistent.
    /// Awake rebuilds the flag from the number on the next launch.
    /// </summary>
    public void SetTrackPadMode(bool newValue, int newScrollValue)
    {
        trackPadMode = newValue;

        scrollSpeedValue = newScrollValue;

        PlayerPrefs.SetInt("ScrollSpeed", scrollSpeedValue);
        PlayerPrefs.Save();
    }

    public int GetScrollSpeedValue()
    {
        return scrollSpeedValue;
    }




    public bool GetCanDragItems()
    {
        return canDragItems;
    }


    /// <summary>
    /// Overrides the true value that Awake forced.
    /// </summary>
    public void setCanDragItems(bool newValue)
    {
        canDragItems = newValue;
    }




    /// <summary>
    /// Kept in memory only. It is not written to PlayerPrefs, so it is empty again after a restart.
    /// </summary>
    public void SetSeasonalName(string newName)
    {
        seasonalName = newName;

    }

    public string GetSeasonalName()
    {
        return seasonalName;
    }

}
