using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset host with its own empty save file, and builds the few objects its
/// job needs, as a scene would.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        Host.PrefsPath = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
        File.Delete(Host.PrefsPath);
    }

    /// <summary>The GameManager object (GameManagerWorld, AudioSource, Steam) as the StartUp scene makes it.</summary>
    protected static GameManagerWorld Manager() { return Scenes.Manager().GetComponent<GameManagerWorld>(); }

    /// <summary>A level's Canvas with SaveGame (or the main menu's).</summary>
    protected static SaveGame Canvas(bool mainMenu = false) { return Scenes.Canvas(mainMenu); }

    /// <summary>The manager, a level's Canvas and the level's "Objects" parent, awake and started.</summary>
    protected static GameManagerWorld Level()
    {
        GameManagerWorld manager = Manager();
        Canvas();
        Obj("Objects").tag = "Objects";
        Host.Step(2);
        return manager;
    }

    protected static GameObject Obj(string name, params Type[] components) { return new GameObject(name, components); }

    protected static GameObject Obj(string name, Vector3 position, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.position = position;
        return go;
    }

    /// <summary>A trigger volume at the position.</summary>
    protected static GameObject Trigger(string name, Vector3 position, params Type[] components)
    {
        GameObject go = Obj(name, position, components);
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    /// <summary>An object the player can drag and resize (ScaleObject), at the given size and place.</summary>
    protected static ScaleObject Scalable(string name, int size = 1, Vector3 position = default(Vector3), string tag = "Object")
    {
        GameObject go = Obj(name, position, typeof(AudioSource), typeof(Rigidbody), typeof(BoxCollider));
        go.tag = tag;
        float scale = size == 0 ? 0.5f : size == 1 ? 1f : 2f;
        go.transform.localScale = new Vector3(scale, scale, scale);
        ScaleObject so = go.AddComponent<ScaleObject>();
        Host.Set(so, "size", size);
        Host.Set(so, "objectSmallSize", 0.5f);
        Host.Set(so, "objectNormalSize", 1f);
        Host.Set(so, "objectBigSize", 2f);
        return so;
    }

    /// <summary>Points at the object and presses G (grow) or S (shrink), as the player does.</summary>
    protected static void Resize(ScaleObject so, bool grow)
    {
        Host.Pointer = so.gameObject;
        Host.Step();
        Host.Press(grow ? KeyCode.G : KeyCode.S);
        Host.Pointer = null;
        Host.RunFor(0.5f);
    }

    protected static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    protected static bool Played(GameObject go, AudioClip clip) { return go.GetComponent<AudioSource>().played.Contains(clip); }
}
