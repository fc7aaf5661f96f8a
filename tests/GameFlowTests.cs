/*
 * Drives the game's menus, save progress, level select, secrets, tortoise pippins, options, music,
 * achievements and intro through xUnit facts, each building only the objects its scene would hold.
 * A fact creates objects through the GameTest helpers and the local builders at the bottom (Menu,
 * Launcher, Chapters, Pillar, SecretZone), advances time with Host.Step or Host.RunFor, and
 * asserts on object activity, PlayerPrefs keys, Animator flags and recorded audio. A scene change
 * is checked by registering a builder with Host.RegisterScene, calling Scenes.AnswerAnimator,
 * stepping and reading Host.ActiveScene. The builder makes the new scene's canvas, so Save()
 * afterwards returns a different SaveGame, as J4 asserts.
 */
using System.Linq;
using Steamworks;
using TMPro;
using Trail;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Menus, progress and level select (J3-J19).</summary>
public class GameFlowTests : GameTest
{
    /// <summary>
    /// One clip instance shared by every fact and set as each SaveGame's clickSound by Menu; click
    /// counts compare recorded clips against this instance.
    /// </summary>
    static readonly AudioClip click = Clip("click");
    /// <summary>
    /// Chapter ids in the order of AssertChapter's open index: indices 0 to 4 are chapters 1 to 5,
    /// and index 5 is the secret chapter, whose field names Part builds differently.
    /// </summary>
    static readonly string[] chapters = { "1", "2", "3", "4", "5", "s" };

    [Fact]
    public void J3_ChooseLanguage()
    {
        GameManagerWorld m = Manager();
        Canvas(true);
        // Both language objects start hidden, and the option component is given a Button so its
        // interactable state can be read.
        GameObject chinese = Hidden("Chinese"), spanish = Hidden("Spanish");
        LanguageSelect select = Obj("Languages").AddComponent<LanguageSelect>();
        Set(select, "chinese", chinese, "spanish", spanish);
        SetLanguageInOptions option = Obj("Option", typeof(Button)).AddComponent<SetLanguageInOptions>();
        Host.Step(2);
        // After SetLanguage(12), neither object is expected to be active. Choosing 3 through the
        // option then shows only the Spanish object and stores 3 under LanguageSelected.
        m.SetLanguage(12);
        Host.Step();
        Assert.False(chinese.activeSelf || spanish.activeSelf);
        option.SetOptionsLanguage(3);
        Host.Step();
        Assert.True(spanish.activeSelf && !chinese.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("LanguageSelected"));
        // The Main Menu builder makes options for languages 2 and 3 through their thisLanguage
        // field. With 3 stored, only the option for the current language is expected to be
        // non-interactable.
        Host.RegisterScene("Main Menu", () =>
        {
            Canvas(true);
            foreach (int n in new[] { 2, 3 }) { Host.Set(Obj("Option" + n, typeof(Button)).AddComponent<SetLanguageInOptions>(), "thisLanguage", n); }
        });
        Scenes.AnswerAnimator();
        Host.Step(2);
        Assert.Equal("Main Menu", Host.ActiveScene);
        Assert.True(GameObject.Find("Option2").GetComponent<Button>().interactable);
        Assert.False(GameObject.Find("Option3").GetComponent<Button>().interactable);
    }

    [Fact]
    public void J4_MenuNavigation()
    {
        // The GameManager's AudioSource plays the music whose fade-out each press is checked
        // against.
        AudioSource music = Manager().GetComponent<AudioSource>();
        // Every destination scene gets a builder that makes a fresh canvas with SaveGame, so each
        // press in the loop acts on the SaveGame of the scene reached last.
        foreach (string scene in new[] { "Main Menu", "Tutorial", "LevelSelect", "Options", "DioramaMode", "Golf1" }) { Host.RegisterScene(scene, () => Menu()); }
        Host.Step();
        Host.StartScene("Main Menu");
        Host.Step();
        // Each entry holds a press, the Animator bool it must raise and the scene expected after
        // the transition. The last two entries run while Golf1 is active, so both the Reset button
        // and the R key are expected to reload Golf1.
        var steps = new (System.Action<SaveGame> press, string flag, string scene)[]
        {
            (s => s.ButtonStartNewGame(), "NewGame", "Tutorial"), (s => s.ButtonLevelSelect(), "LevelSelect", "LevelSelect"),
            (s => s.ButtonToOptions(), "Options", "Options"), (s => s.ButtonDioramaMode(), "DioramaMode", "DioramaMode"),
            (s => s.ButtonBackToMenu(), "MainMenu", "Main Menu"), (s => { s.SetSpecialLevelName("Golf1"); s.ButtonSpecialLevel(); }, "SpecialLevel", "Golf1"),
            (s => s.ButtonReset(), "Reset", "Golf1"), (s => Host.Press(KeyCode.R), "Reset", "Golf1")
        };
        foreach (var (press, flag, scene) in steps)
        {
            SaveGame s = Save();
            press(s);
            // Within one second of a press, the music is expected to be at volume 0 (to three
            // decimals) and the click recorded on the SaveGame's source.
            Host.RunFor(1f);
            Assert.True(s.GetComponent<Animator>().GetBool(flag));
            Assert.Equal(0f, music.volume, 3);
            Assert.Contains(click, s.GetComponent<AudioSource>().played);
            Scenes.AnswerAnimator();
            Host.Step(2);
            Assert.Equal(scene, Host.ActiveScene);
            // The scene change must have built a new canvas. Otherwise the next iteration would
            // press buttons on the old SaveGame.
            Assert.NotSame(s, Save());
        }
    }

    [Fact]
    public void J5_InGameMenu()
    {
        Manager();
        SaveGame s = Menu();
        Host.Step(2);
        // Both objects are read from SaveGame's own fields, so the fact follows whatever the
        // canvas points at.
        GameObject menu = Host.Get<GameObject>(s, "inGameMenu"), cam = Host.Get<GameObject>(s, "inGameMenuCamera");
        // Escape opens the menu and its camera. The first ButtonOptions closes both, and the
        // second reopens them with the menu back at scale 1 within 0.1 seconds.
        Host.Press(KeyCode.Escape);
        Assert.True(menu.activeSelf && cam.activeSelf && s.InGameMenuIsActive());
        s.ButtonOptions();
        Assert.False(menu.activeSelf || cam.activeSelf || s.InGameMenuIsActive());
        s.ButtonOptions();
        Host.RunFor(0.1f);
        Assert.True(menu.activeSelf && cam.activeSelf);
        Assert.Equal(1f, menu.transform.localScale.x, 2);
        Host.Press(KeyCode.Escape);
        Assert.False(menu.activeSelf || cam.activeSelf);
        // Four clicks are expected: two Escape presses and two ButtonOptions calls.
        Assert.Equal(4, s.GetComponent<AudioSource>().played.Count(c => c == click));
        // In the main menu scene (Menu(true)), Escape is expected to leave the in-game menu
        // closed.
        Host.RegisterScene("Main Menu", () => Menu(true));
        s.BackToMenu();
        Host.Step(2);
        Host.Press(KeyCode.Escape);
        Assert.False(Host.Get<GameObject>(Save(), "inGameMenu").activeSelf || Save().InGameMenuIsActive());
    }

    [Fact]
    public void J6_LevelSelectChapters()
    {
        // Progress 30 with one unlocked secret is expected to open chapter index 2 ("3") on row 3
        // when the level select starts.
        PlayerPrefs.SetInt("levelvalue", 30);
        PlayerPrefs.SetInt("UnlockedSecrets", 1);
        Level();
        LevelSelect ls = Chapters();
        Host.RunFor(0.5f);
        AssertChapter(ls, 2, 3);
        // Each tuple holds a chapter's select method, the chapter index that must be open and the
        // row GetSelectedRow must report. Rows do not follow chapter order: the secret chapter
        // reports row 4, while chapters 4 and 5 report rows 5 and 6.
        foreach (var (select, open, row) in new (System.Action, int, int)[]
            { (ls.select1, 0, 1), (ls.select2, 1, 2), (ls.select4, 3, 5), (ls.select5, 4, 6), (ls.selectSecrets, 5, 4), (ls.select3, 2, 3) })
        {
            select();
            Host.RunFor(0.5f);
            AssertChapter(ls, open, row);
        }
    }

    [Fact]
    public void J7_LaunchLevel()
    {
        Manager();
        SaveGame s = Menu();
        Host.Step(2);
        PlayLevel a = Launcher("Level5"), b = Launcher("Level6");
        // The model whose yaw is checked is the one set in the launcher's level field.
        Transform model = Host.Get<GameObject>(a, "level").transform;
        // Hovering a launcher selects its level. The model's yaw is expected to differ from 0
        // after two steps and to be back at 0 after another 0.3 seconds.
        Host.Pointer = a.gameObject;
        Host.Step(2);
        Assert.Equal("Level5", s.levelThatIsSelected);
        Assert.NotEqual(0f, model.eulerAngles.y, 1);
        Host.RunFor(0.3f);
        Assert.Equal(0f, model.eulerAngles.y, 2);
        // Once Level5 is pressed, hovering and pressing Level6 changes neither the selection nor
        // the sound count: a single click is recorded, and Level5 is the scene loaded.
        a.PlayThisLevel();
        Host.Pointer = b.gameObject;
        Host.Step();
        b.PlayThisLevel();
        Assert.Equal("Level5", s.levelThatIsSelected);
        Assert.Single(s.GetComponent<AudioSource>().played);
        Scenes.AnswerAnimator();
        Host.Step();
        Assert.Equal("Level5", Host.ActiveScene);
    }

    [Fact]
    public void J8_PaymentCheck()
    {
        Manager();
        SaveGame s = Menu();
        Host.Step(2);
        PlayLevel last = Launcher("Level9");
        // With finalFreeTrailLevel set and no grant, pressing is expected to request quitting and
        // play the click, while leaving NextLevel unset.
        Host.Set(last, "finalFreeTrailLevel", true);
        Host.Pointer = last.gameObject;
        Host.Step();
        last.PlayThisLevel();
        Assert.True(Application.quitRequested);
        Assert.Contains(click, s.GetComponent<AudioSource>().played);
        Assert.False(s.GetComponent<Animator>().GetBool("NextLevel"));
        // After PaymentsKit.GrantForTest, the same press is expected to load Level9.
        PaymentsKit.GrantForTest(UUID.FromString("00000000-0000-0000-0000-000000000000"));
        last.PlayThisLevel();
        Scenes.AnswerAnimator();
        Host.Step();
        Assert.Equal("Level9", Host.ActiveScene);
    }

    [Fact]
    public void J9_CompleteLevel()
    {
        // With stored progress 3, completing level 4 is expected to raise levelvalue to 4.
        PlayerPrefs.SetInt("levelvalue", 3);
        GameManagerWorld m = Level();
        AudioClip done = Clip("complete");
        Host.Set(m, "complete", done);
        SaveGame s = Host.Set(Save(), "levelNumber", 4);
        MonumentPillars[] pillars = { Pillar(1), Pillar(2), Pillar(3) };
        Host.Step(2);
        // Each pillar starts 5 above its target at the same x (see Pillar). Lowering it by 5 puts
        // it on the MonumentTarget trigger, after which its lights must be on and it must refuse
        // scaling.
        foreach (MonumentPillars p in pillars) { p.transform.position += new Vector3(0, -5, 0); }
        Host.Step(3);
        Assert.All(pillars, p => Assert.True(Host.Get<GameObject>(p, "completeLights").activeSelf && p.GetComponent<ScaleObject>().GetCantScale()));
        // The pillar icon is expected to be tinted to exactly this colour.
        Assert.True(GameObject.Find("Pillar2_Icon").GetComponent<Image>().color == new Color32(255, 255, 225, 255));
        Assert.True(Played(s.gameObject, done));
        Scenes.AnswerAnimator();
        Host.Step();
        Assert.Equal("LevelSelect", Host.ActiveScene);
        Assert.Equal(4, PlayerPrefs.GetInt("levelvalue"));
        // Replaying level 2 and calling NextLevel must not lower progress: both the manager's
        // counter and levelvalue stay at 4.
        SaveGame replay = Host.Set(Menu(), "levelNumber", 2);
        Host.Step();
        replay.NextLevel();
        Assert.Equal(4, m.GetCompletedLevelCounter());
        Assert.Equal(4, PlayerPrefs.GetInt("levelvalue"));
    }

    [Fact]
    public void J10_SecretLevels()
    {
        GameManagerWorld m = Level();
        // With secretLevelStarter set, completing the pillars is expected to raise SecretLevel.
        // After LevelSelect loads, secret 3 is recorded, one secret counts as unlocked, and the
        // secret chapter (index 5, row 4) is open.
        Host.Set(Save(), "secretLevelStarter", true);
        MonumentPillars[] pillars = { Pillar(1), Pillar(2), Pillar(3) };
        LevelSelect ls = null;
        // The builder assigns ls, so the chapter state of the newly loaded scene can be asserted.
        Host.RegisterScene("LevelSelect", () => { Canvas(); Obj("Objects").tag = "Objects"; ls = Chapters(); });
        Host.Step(2);
        foreach (MonumentPillars p in pillars) { p.transform.position += new Vector3(0, -5, 0); }
        Host.Step(3);
        Assert.True(Save().GetComponent<Animator>().GetBool("SecretLevel"));
        Scenes.AnswerAnimator();
        Host.RunFor(0.5f);
        Assert.Contains(3, m.GetSecrets());
        Assert.Equal(1, m.GetUnlockedSecrets());
        AssertChapter(ls, 5, 4);
        ScaleObject gem = Scalable("Gem", 1, new Vector3(0, 5, 0));
        // The gem starts 5 above the zone at the origin at size 1, and the zone wants size 0.
        // Moving the gem to (0.2, 0, 0) while it is still at size 1 is expected to add nothing.
        AddSecretLevel zone = SecretZone(Vector3.zero, gem, 5, 0), star = SecretZone(new Vector3(50, 0, 0), null, 7, 0);
        Host.Step(2);
        gem.transform.position = new Vector3(0.2f, 0, 0);
        Host.Step(2);
        Assert.DoesNotContain(5, m.GetSecrets());
        // Shrinking the gem there snaps it to the zone's position and freezes it (kinematic, no
        // further scaling). It also activates the zone, records secret 5, plays the confetti once
        // and raises LevelSelect.
        Resize(gem, false);
        Assert.Equal(Vector3.zero, gem.transform.position);
        Assert.True(gem.GetComponent<Rigidbody>().isKinematic && gem.GetCantScale() && zone.activated);
        Assert.Contains(5, m.GetSecrets());
        Assert.Equal(1, zone.GetComponent<ParticleSystem>().playCount);
        Assert.True(Save().GetComponent<Animator>().GetBool("LevelSelect"));
        // The star zone has no secret object and records its secret when DoAddSecret is called
        // directly.
        star.DoAddSecret();
        Assert.Contains(7, m.GetSecrets());
        Assert.Equal(1, star.GetComponent<ParticleSystem>().playCount);
    }

    [Fact]
    public void J11_TortoisePippins()
    {
        GameManagerWorld m = Level();
        AudioClip chime = Clip("chime");
        foreach (int n in new[] { 5, 6 })
        {
            // Pippins 5 and 6 stand at x 25 and 30. A click is expected to shrink a pippin to
            // 0.0001 within 0.5 seconds, disable its collider and store 1 under tort5 or tort6.
            // The total of two chimes after the loop means the second click on a shrunk pippin
            // plays nothing.
            Pippin p = Scalable("Pippin" + n, 1, new Vector3(5 * n, 0, 0)).gameObject.AddComponent<Pippin>();
            Set(p, "pippinNumber", n, "pippinSound", chime);
            Host.Step();
            Host.Click(p.gameObject);
            Host.RunFor(0.5f);
            Assert.Equal(0.0001f, p.transform.localScale.x, 4);
            Assert.False(p.GetComponent<Collider>().enabled);
            Assert.Equal(1, PlayerPrefs.GetInt("tort" + n));
            Host.Click(p.gameObject);
        }
        Assert.True(GameObject.Find("PippinIcon").GetComponent<RawImage>().color == new Color32(255, 255, 225, 255));
        Assert.Equal(2, Save().GetComponent<AudioSource>().played.Count(c => c == chime));
        Assert.Equal(new[] { 5, 6 }, m.GetTortoises());
        // The Level6 canvas has pippinNumber 6. Since tort6 is stored, the scene's pippin is
        // expected to start hidden and no PippinIcon to be found.
        Host.RegisterScene("Level6", () => Host.Set(Canvas(), "pippinNumber", 6));
        Host.StartScene("Level6");
        Host.Step();
        Assert.False(Host.Get<GameObject>(Save(), "pippin").activeSelf);
        Assert.Null(GameObject.Find("PippinIcon"));
        // tort6 must still read 1 after ExitGame and Host.Reset.
        Save().ExitGame();
        Host.Reset();
        Assert.Equal(1, PlayerPrefs.GetInt("tort6"));
    }

    [Fact]
    public void J11_TortoiseDisplays()
    {
        // Tortoises 3 and 7 are stored and two are needed. The counter is expected to read 2, both
        // rewards to be shown and the counter panel hidden.
        PlayerPrefs.SetInt("tort3", 1);
        PlayerPrefs.SetInt("tort7", 1);
        PlayerPrefs.SetInt("UnlockedSecrets", 1);
        Host.Set(Level(), "neededTortoises", 2);
        TextMeshProUGUI count = Obj("Count", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        Host.Set(count.gameObject.AddComponent<TortoiseCounterDisplay>(), "counter", count);
        GameObject panel = Obj("TortoiseCounter", typeof(DisableTortoiseCounter));
        GameObject[] rewards = { Hidden("Reward1"), Hidden("Reward2") };
        Host.Set(Obj("Rewards").AddComponent<AllTortoisesSecrets>(), "objects", rewards);
        // Launcher paints every marker black. Level7's marker, whose pippin number 7 is stored,
        // must turn white, while Level4's stays black.
        Image found = Marker(Launcher("Level7", 7)), missing = Marker(Launcher("Level4", 4));
        Host.Step();
        Assert.Equal("2", count.text);
        Assert.All(rewards, r => Assert.True(r.activeSelf));
        Assert.False(panel.activeSelf);
        Assert.True(found.color == Color.white);
        Assert.True(missing.color == Color.black);
    }

    [Fact]
    public void J12_Backgrounds()
    {
        Level();
        GameObject icons = Hidden("PippinIcons");
        for (int i = 0; i < 3; i++)
        {
            // Three background pippins at x 0, 5 and 10 share one icon group. After all three are
            // clicked, the icons show, BackgroundChange holds SURE and the MainMenu flag is
            // raised.
            UnlockBackgrounds pip = Obj("BackgroundPippin" + i, new Vector3(5 * i, 0, 0), typeof(BoxCollider)).AddComponent<UnlockBackgrounds>();
            Host.Set(pip, "pippinIcons", icons);
            Host.Step();
            Host.Click(pip.gameObject);
        }
        Assert.True(icons.activeSelf);
        Assert.Equal("SURE", PlayerPrefs.GetString("BackgroundChange"));
        Assert.True(Save().GetComponent<Animator>().GetBool("MainMenu"));
        ResizeButton diorama = null;
        // The Main Menu builder creates both background buttons hidden. After the scene loads, the
        // fact expects Find to return them and the diorama ResizeButton's active field to be true.
        Host.RegisterScene("Main Menu", () =>
        {
            Canvas(true);
            ActivateBackgroundChange change = Obj("BackgroundChange").AddComponent<ActivateBackgroundChange>();
            diorama = Obj("Diorama", typeof(Button)).AddComponent<ResizeButton>();
            Host.Set(diorama, "but", diorama.GetComponent<Button>());
            Set(change, "button1", Hidden("Background1"), "button2", Hidden("Background2"), "dioramaButton", diorama.gameObject);
        });
        Scenes.AnswerAnimator();
        Host.Step(2);
        Assert.Equal("Main Menu", Host.ActiveScene);
        Assert.True(GameObject.Find("Background1") != null && GameObject.Find("Background2") != null);
        Assert.True(Host.Get<bool>(diorama, "active"));

        ThemeChanger theme = Obj("Theme", typeof(AudioSource)).AddComponent<ThemeChanger>();
        GameObject light = Hidden("ThemeLight"), ground = Obj("Ground", typeof(MeshRenderer));
        GameObject[] others = { Obj("Light1"), Obj("Light2") };
        Material grass = new Material();
        AudioClip wind = Clip("wind");
        Set(theme, "themeLight", light, "groundPlane", ground, "groundMat", grass, "otherLights", others, "backgroundNoise", wind);
        // value1 to value4 become the bytes 50, 100, 150 and 200. The fact expects these as the
        // RGBA of RenderSettings.ambientLight after SetTheme.
        for (int i = 1; i <= 4; i++) { Host.Set(theme, "value" + i, (byte)(50 * i)); }
        Host.Step();
        theme.SetTheme();
        // The wind clip is expected to be playing on the AudioSource of the object tagged
        // GameManager.
        AudioSource noise = GameObject.FindGameObjectWithTag("GameManager").GetComponent<AudioSource>();
        Assert.True(light.activeSelf && noise.isPlaying && noise.clip == wind);
        Assert.Same(grass, ground.GetComponent<Renderer>().material);
        Assert.All(others, g => Assert.False(g.activeSelf));
        Assert.True(RenderSettings.ambientLight == new Color32(50, 100, 150, 200));
    }

    [Fact]
    public void J13_Options()
    {
        // Progress 9 and tortoise 2 are stored, so deleting the save has something to clear.
        PlayerPrefs.SetInt("levelvalue", 9);
        PlayerPrefs.SetInt("tort2", 1);
        GameManagerWorld m = Manager();
        SaveGame s = Host.Set(Menu(), "optionsMenu", true);
        Button slow = Btn("Slow"), normal = Btn("Normal"), delete = Btn("Delete");
        GameObject yes = Hidden("Yes"), no = Hidden("No");
        Set(s, "slowSpeedButton", slow.gameObject, "normalSpeedButton", normal.gameObject, "deleteSaveButton", delete.gameObject, "yes", yes, "no", no);
        Host.Step(2);
        // With normal speed current, only the Slow button is interactable. SlowSpeed and
        // NormalSpeed swap that, toggle track-pad mode and store ScrollSpeed 1 or 0.
        Assert.True(slow.interactable && !normal.interactable);
        Image hint = Host.Get<GameObject>(s, "hints1").GetComponent<Image>();
        s.ButtonDisplayHints();
        Assert.True(m.GetHintsOff() && !hint.enabled);
        s.ButtonDisplayHints();
        Assert.True(!m.GetHintsOff() && hint.enabled);
        s.SlowSpeed();
        Assert.True(m.getTrackPadMode() && !slow.interactable && normal.interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("ScrollSpeed"));
        s.NormalSpeed();
        Assert.True(!m.getTrackPadMode() && slow.interactable && !normal.interactable);
        Assert.Equal(0, PlayerPrefs.GetInt("ScrollSpeed"));
        // Delete asks for confirmation. No hides Yes and No and re-enables Delete, keeping
        // progress at 9. Yes clears the counter, the tortoises and the tort2 key, then returns to
        // Main Menu with levelvalue 0.
        s.ButtonDeleteSave();
        Assert.True(!delete.interactable && yes.activeSelf && no.activeSelf);
        s.No();
        Assert.True(delete.interactable && !yes.activeSelf && !no.activeSelf);
        Assert.Equal(9, m.GetCompletedLevelCounter());
        s.ButtonDeleteSave();
        s.Yes();
        Assert.Equal(0, m.GetCompletedLevelCounter());
        Assert.Empty(m.GetTortoises());
        Assert.False(PlayerPrefs.HasKey("tort2"));
        Scenes.AnswerAnimator();
        Host.Step();
        Assert.Equal("Main Menu", Host.ActiveScene);
        Assert.Equal(0, PlayerPrefs.GetInt("levelvalue"));
    }

    [Fact]
    public void J14_Music()
    {
        GameManagerWorld m = Manager();
        AudioClip[] tracks = { Clip("a"), Clip("b"), Clip("c") };
        GameObject player = Obj("Music", typeof(AudioSource));
        player.tag = "MusicPlayer";
        Host.Set(player.AddComponent<MusicPlayer>(), "musicTracks", tracks);
        SaveGame s = Menu();
        Host.Step(2);
        AudioSource music = player.GetComponent<AudioSource>();
        // On start, MusicPlayer is expected to play one of the tracks. After Stop it plays again
        // within one step, so two plays are recorded.
        Assert.True(music.isPlaying);
        Assert.Contains(music.clip, tracks);
        music.Stop();
        Host.Step();
        Assert.True(music.isPlaying);
        Assert.Equal(2, music.played.Count);
        // Muting takes effect within three steps. Unmuting resumes playback (third recorded play),
        // and ButtonNextTrack records a fourth, all drawn from the three tracks.
        s.ButtonMuteMusic();
        Host.Step(3);
        Assert.True(m.GetMusicOff() && !music.isPlaying);
        s.ButtonMuteMusic();
        Host.Step();
        Assert.True(!m.GetMusicOff() && music.isPlaying);
        s.ButtonNextTrack();
        Assert.Equal(4, music.played.Count);
        Assert.All(music.played, c => Assert.Contains(c, tracks));
        // Mute, unmute and next track each play the shared click once.
        Assert.Equal(3, s.GetComponent<AudioSource>().played.Count(c => c == click));
    }

    [Fact]
    public void J15_Achievements()
    {
        PlayerPrefs.SetInt("levelvalue", 40);
        GameManagerWorld m = Level();
        // Level() has already stepped without steamBuild, so nothing is stored yet. Setting
        // steamBuild and stepping with progress 40 stores ACH_WIN_THE_GAME only.
        Assert.False(SteamUserStats.IsStored("ACH_WIN_THE_GAME"));
        Host.Set(m, "steamBuild", true);
        AddSecretLevel jungle = SecretZone(Vector3.zero, null, 4, 1);
        GameObject cat = Obj("Cat", new Vector3(5, 0, 0), typeof(AudioSource), typeof(ParticleSystem), typeof(BoxCollider));
        Host.Set(cat.AddComponent<Cat>(), "smoke", cat.GetComponent<ParticleSystem>());
        Host.Step();
        Assert.True(SteamUserStats.IsStored("ACH_WIN_THE_GAME"));
        Assert.False(SteamUserStats.IsStored("ACH_FROM_THE_BEGINNING") || SteamUserStats.IsStored("ACH_JUNGLE"));
        // Adding secret 4 through a zone with achNumber 1 is expected to store both ACH_JUNGLE and
        // ACH_FROM_THE_BEGINNING on the next step. Clicking the Cat stores ACH_CAT at once.
        jungle.DoAddSecret();
        Host.Step();
        Assert.True(SteamUserStats.IsStored("ACH_JUNGLE") && SteamUserStats.IsStored("ACH_FROM_THE_BEGINNING"));
        Host.Click(cat);
        Assert.True(SteamUserStats.IsStored("ACH_CAT"));
    }

    [Fact]
    public void J16_DeveloperCompletion()
    {
        GameManagerWorld m = Level();
        GameObject victory = Host.Get<GameObject>(Save(), "victoryScreen");
        // Alpha1 toggles the victory screen and the developer completion flag. With publishBuild
        // or demoBuild set, it must not show the screen; each flag is cleared again before the
        // next is tried.
        Host.Press(KeyCode.Alpha1);
        Assert.True(victory.activeSelf && m.IsDevLvlComplete());
        Host.Press(KeyCode.Alpha1);
        Assert.False(victory.activeSelf);
        foreach (string build in new[] { "publishBuild", "demoBuild" })
        {
            Host.Set(m, build, true);
            Host.Press(KeyCode.Alpha1);
            Assert.False(victory.activeSelf);
            Host.Set(m, build, false);
        }
    }

    [Fact]
    public void J17_Quit()
    {
        Manager();
        // Menu(true) builds the main menu canvas. ExitGame is expected to request quitting and
        // play the click.
        SaveGame s = Menu(true);
        Host.Step(2);
        Assert.False(Application.quitRequested);
        s.ExitGame();
        Assert.True(Application.quitRequested);
        Assert.Contains(click, s.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void J18_StartUpScript()
    {
        // The StartUp scene holds the manager and a StartUpScript. One step after it starts, the
        // active scene is expected to be Main Menu.
        Host.RegisterScene("StartUp", () => { Scenes.Manager(); Obj("StartUp", typeof(StartUpScript)); });
        Host.StartScene("StartUp");
        Host.Step();
        Assert.Equal("Main Menu", Host.ActiveScene);
    }

    [Fact]
    public void J19_TrailerIntro()
    {
        TrailerIntro intro = Obj("Intro", typeof(AudioSource)).AddComponent<TrailerIntro>();
        // These fields are assigned directly rather than through Set. sizeable and otherText start
        // at scale 0, so growth can be measured.
        intro.sizeable = Obj("Sizeable");
        intro.otherText = Obj("OtherText");
        GameObject[] texts = { intro.puzzle = Hidden("Puzzle"), intro.explore = Hidden("Explore"), intro.resize = Hidden("Resize") };
        intro.sizeable.transform.localScale = intro.otherText.transform.localScale = Vector3.zero;
        intro.clip = Clip("type");
        Host.Step();
        // F1 grows sizeable to 1 within 0.2 seconds. F2, F3 and F4 then scale otherText to 1, 2
        // and 3 and show only Puzzle, Explore or Resize in turn.
        Host.Press(KeyCode.F1);
        Host.RunFor(0.2f);
        Assert.Equal(1f, intro.sizeable.transform.localScale.x, 3);
        KeyCode[] keys = { KeyCode.F2, KeyCode.F3, KeyCode.F4 };
        for (int i = 0; i < 3; i++)
        {
            Host.Press(keys[i]);
            Host.RunFor(0.2f);
            Assert.Equal(i + 1f, intro.otherText.transform.localScale.x, 3);
            for (int j = 0; j < 3; j++) { Assert.Equal(i == j, texts[j].activeSelf); }
        }
        // Four key presses in all, and four plays of the typing clip are expected.
        Assert.Equal(4, intro.GetComponent<AudioSource>().played.Count(c => c == intro.clip));
    }

    /// <summary>
    /// Finds the SaveGame on the object tagged Canvas. After a scene change it returns the new
    /// scene's SaveGame, so facts call it again instead of keeping an older one.
    /// </summary>
    static SaveGame Save() { return GameObject.FindGameObjectWithTag("Canvas").GetComponent<SaveGame>(); }

    /// <summary>
    /// Builds the canvas and sets its clickSound to the shared click, so the facts can count
    /// clicks.
    /// </summary>
    static SaveGame Menu(bool mainMenu = false) { return Host.Set(Canvas(mainMenu), "clickSound", click); }

    static Button Btn(string name) { return Obj(name, typeof(Button)).GetComponent<Button>(); }

    /// <summary>A level-select button with its model and pippin marker.</summary>
    static PlayLevel Launcher(string levelName, int pippin = 0)
    {
        // The button gets a BoxCollider, so it can be pointed at. Its model and marker are named
        // after the level, and pippin 0 is the default.
        PlayLevel p = Obj(levelName + "Button", typeof(Button), typeof(BoxCollider)).AddComponent<PlayLevel>();
        Set(p, "canvas", Save().gameObject, "levelName", levelName, "level", Obj(levelName + "Model"),
            "tortoiseTarget", Obj(levelName + "Marker", typeof(Image)), "pippinNumber", pippin);
        // Markers start black, so a fact can tell when one turns white.
        Marker(p).color = Color.black;
        return p;
    }

    static Image Marker(PlayLevel p) { return Host.Get<GameObject>(p, "tortoiseTarget").GetComponent<Image>(); }

    /// <summary>Level select: row, button row and button per chapter ("s" secret).</summary>
    static LevelSelect Chapters()
    {
        // For each chapter id, sets the row, button row and button fields named by Part. Each is
        // made active, and each button interactable.
        LevelSelect ls = Obj("LevelSelect", typeof(AudioSource)).AddComponent<LevelSelect>();
        foreach (string id in chapters)
        {
            Host.Set(ls, Part("Row", id), Obj("Row" + id));
            Host.Set(ls, Part("ButtonRow", id), Obj("ButtonRow" + id));
            Host.Set(ls, Part("Button", id), Btn("Button" + id));
        }
        return ls;
    }

    /// <summary>
    /// Builds a chapter part's field name. Part("ButtonRow", "2") lowers the first letter and gives
    /// "buttonRow2", while the secret id "s" gives "secretsButtonRow".
    /// </summary>
    static string Part(string kind, string id) { return id == "s" ? "secrets" + kind : char.ToLower(kind[0]) + kind.Substring(1) + id; }

    /// <summary>
    /// Checks that GetSelectedRow returns row. Of all six chapters, only index open may have its
    /// row and button row shown and its button non-interactable, and its row must be at scale 1 (to
    /// two decimals).
    /// </summary>
    static void AssertChapter(LevelSelect ls, int open, int row)
    {
        Assert.Equal(row, ls.GetSelectedRow());
        for (int i = 0; i < chapters.Length; i++)
        {
            Assert.Equal(i == open, Host.Get<GameObject>(ls, Part("Row", chapters[i])).activeSelf);
            Assert.Equal(i == open, Host.Get<GameObject>(ls, Part("ButtonRow", chapters[i])).activeSelf);
            Assert.Equal(i != open, Host.Get<Button>(ls, Part("Button", chapters[i])).interactable);
        }
        Assert.Equal(1f, Host.Get<GameObject>(ls, Part("Row", chapters[open])).transform.localScale.x, 2);
    }

    /// <summary>Pillar n at size 2 above its MonumentTarget, with lights and icon.</summary>
    static MonumentPillars Pillar(int n)
    {
        // Size 2 gives scale 2 through Scalable. The pillar stands at (10n, 5, 0) over a trigger
        // tagged MonumentTarget at (10n, 0, 0) and sets the bool field pillar1, pillar2 or pillar3
        // named by n.
        MonumentPillars p = Scalable("Pillar" + n, 2, new Vector3(10 * n, 5, 0)).gameObject.AddComponent<MonumentPillars>();
        Set(p, "pillar" + n, true, "completeLights", Hidden("Lights" + n));
        Obj("Pillar" + n + "_Icon", typeof(Image));
        Trigger("Target" + n, new Vector3(10 * n, 0, 0)).tag = "MonumentTarget";
        return p;
    }

    /// <summary>An AddSecretLevel trigger wanting the object at size 0.</summary>
    static AddSecretLevel SecretZone(Vector3 at, ScaleObject secretObject, int secret, int achNumber)
    {
        // Save() must already find a canvas, since the zone's canvas field takes that object's
        // Canvas component. A null secretObject is passed on as null instead of being
        // dereferenced.
        AddSecretLevel zone = Trigger("SecretZone" + secret, at, typeof(AudioSource), typeof(ParticleSystem)).AddComponent<AddSecretLevel>();
        return Set(zone, "canvas", Save().GetComponent<Canvas>(), "secretObject", secretObject == null ? null : secretObject.gameObject,
            "secret", secret, "achNumber", achNumber, "confetti", zone.GetComponent<ParticleSystem>());
    }
}
