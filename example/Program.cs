using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part for the first scene, "StartUp". It makes the objects that the
/// scene holds, runs frames, lets the player pick a language when none is saved (as the language
/// button does), answers the Canvas animator with SaveGame's loader (as the animation's event does)
/// and prints where the game stands.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.RegisterScene("StartUp", () => { Scenes.Manager(); Scenes.Canvas(true); });
        Host.RegisterScene("Main Menu", () => Scenes.Canvas(true));
        Host.StartScene("StartUp");
        bool languageScreen = false;
        for (int frame = 0; frame < 150; frame++)
        {
            Host.Step();
            if (frame == 30 && Host.ActiveScene == "StartUp")
            {
                languageScreen = true;
                GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerWorld>().SetLanguage(1);
            }
            Scenes.AnswerAnimator();
        }
        Console.WriteLine(languageScreen ? "Language screen: picked language 1" : "Language screen: skipped (language saved)");
        Console.WriteLine("Active scene: " + Host.ActiveScene);
        Console.WriteLine("Language: " + PlayerPrefs.GetInt("LanguageSelected") + ", completed levels: " + PlayerPrefs.GetInt("levelvalue")
            + ", golf: " + PlayerPrefs.GetInt("GolfValue") + ", unlocked secrets: " + PlayerPrefs.GetInt("UnlockedSecrets"));
    }
}

/// <summary>The objects that every scene holds, made as the scene files make them.</summary>
public static class Scenes
{
    static readonly string[][] loaders =
    {
        new[] { "NewGame", "StartNewGame" }, new[] { "LevelSelect", "LoadLevelSelect" }, new[] { "SecretLevel", "StartSecretLevel" },
        new[] { "NextLevel", "NextLevel" }, new[] { "SpecialLevel", "SpecialLevel" }, new[] { "MainMenu", "BackToMenu" },
        new[] { "Options", "ToOptions" }, new[] { "LoadGame", "LoadLevel" }, new[] { "DioramaMode", "DioramaMode" }, new[] { "Reset", "ResetScene" }
    };

    /// <summary>The GameManager object of the StartUp scene; it outlives scene loads.</summary>
    public static GameObject Manager()
    {
        GameObject manager = new GameObject("GameManager", typeof(GameManagerWorld), typeof(AudioSource), typeof(SteamAchievements), typeof(SteamManager));
        manager.tag = "GameManager";
        // The scene counts the pippins the save keys tort1 to tort34 hold.
        Host.Set(manager.GetComponent<GameManagerWorld>(), "neededTortoises", 34);
        return manager;
    }

    /// <summary>The Canvas with SaveGame and the menu, hint and music objects it reads.</summary>
    public static SaveGame Canvas(bool mainMenu)
    {
        GameObject canvas = new GameObject("Canvas", typeof(Canvas), typeof(Animator), typeof(AudioSource));
        canvas.tag = "Canvas";
        SaveGame save = canvas.AddComponent<SaveGame>();
        Host.Set(save, "isMainMenu", mainMenu);
        Host.Set(save, "inGameMenu", Child(canvas, "InGameMenu"));
        Host.Set(save, "victoryScreen", Child(canvas, "VictoryScreen"));
        Child(canvas, "InGameMenuCamera");
        foreach (string hint in new[] { "hints1", "hints2", "hints3" }) { Host.Set(save, hint, Child(canvas, hint, typeof(Image))); }
        Host.Set(save, "pippinHint", Child(canvas, "PippinHint", typeof(RawImage)));
        Host.Set(save, "hintsButton", Child(canvas, "HintsButton", typeof(Image), typeof(Button)).GetComponent<Button>());
        Host.Set(save, "musicButton", Child(canvas, "MusicButton", typeof(Image), typeof(Button)).GetComponent<Button>());
        Host.Set(save, "pippin", Child(canvas, "Pippin"));
        Child(canvas, "PippinIcon", typeof(RawImage));
        return save;
    }

    public static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject child = new GameObject(name, components);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>What the Canvas animation's events do: a set bool runs SaveGame's matching loader.</summary>
    public static void AnswerAnimator()
    {
        GameObject canvas = GameObject.FindGameObjectWithTag("Canvas");
        if (canvas == null) { return; }
        Animator anim = canvas.GetComponent<Animator>();
        foreach (string[] pair in loaders)
        {
            if (!anim.GetBool(pair[0])) { continue; }
            anim.SetBool(pair[0], false);
            typeof(SaveGame).GetMethod(pair[1]).Invoke(canvas.GetComponent<SaveGame>(), null);
        }
    }
}
