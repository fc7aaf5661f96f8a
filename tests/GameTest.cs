using System;
using System.IO;
using System.Linq;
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

    /// <summary>A body at the scene's root with no parent, such as the player, at the position.</summary>
    protected static GameObject Stray(Vector3 position) { return Obj("Player", position, typeof(Rigidbody), typeof(BoxCollider)); }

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
        return Add<ScaleObject>(go, "size", size, "objectSmallSize", 0.5f, "objectNormalSize", 1f, "objectBigSize", 2f);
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

    /// <summary>Points at the object and presses (or releases) the left button for the frames: down, then drag.</summary>
    protected static void Hold(ScaleObject so, bool down = true, int frames = 2)
    {
        Host.Pointer = so.gameObject;
        Host.SetMouseButton(0, down);
        Host.Step(frames);
    }

    /// <summary>The main camera: above the centre looking straight down with the mouse at the screen's centre, or at the origin.</summary>
    protected static GameObject MainCamera(bool above = true)
    {
        GameObject cam = Obj("Camera", typeof(Camera));
        cam.tag = "MainCamera";
        if (above)
        {
            cam.transform.position = new Vector3(0, 10, 0);
            cam.transform.rotation = Quaternion.Euler(90, 0, 0);
            Host.MousePosition = new Vector3(960, 540, 0);
        }
        return cam;
    }

    /// <summary>The target circle and its rest point, which every level has (ScaleObject finds the circle when it wakes).</summary>
    protected static GameObject Circle(Vector3 rest)
    {
        Obj("Rest", rest).tag = "RestPoint";
        GameObject circle = Obj("Circle", typeof(TargetCirkle));
        circle.tag = "TargetCirkle";
        return circle;
    }

    /// <summary>Adds a component and sets its serialized fields (name, value, ...), as the scene does.</summary>
    protected static T Add<T>(GameObject go, params object[] fields) where T : Component { return Set(go.AddComponent<T>(), fields); }

    /// <summary>Sets serialized fields as a scene does: name, value, ... (a ScaleObject given stands for its object).</summary>
    protected static T Set<T>(T target, params object[] fields) where T : UnityEngine.Object
    {
        for (int i = 0; i < fields.Length; i += 2) { Host.Set(target, (string)fields[i], fields[i + 1] is ScaleObject so ? so.gameObject : fields[i + 1]); }
        return target;
    }

    /// <summary>An inactive object.</summary>
    protected static GameObject Hidden(string name)
    {
        GameObject go = Obj(name);
        go.SetActive(false);
        return go;
    }

    protected static ParticleSystem Particles(string name) { return Obj(name, typeof(ParticleSystem)).GetComponent<ParticleSystem>(); }

    protected static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    protected static bool Played(GameObject go, AudioClip clip) { return go.GetComponent<AudioSource>().played.Contains(clip); }

    /// <summary>Which of the objects are active, as "1" and "0" in order.</summary>
    protected static string On(params GameObject[] gs) { return string.Concat(gs.Select(g => g.activeSelf ? "1" : "0")); }

    /// <summary>Asserts the value is within 0.01 of the expected.</summary>
    protected static void Near(float expected, float actual) { Assert.InRange(actual, expected - 0.01f, expected + 0.01f); }

    /// <summary>Asserts the point is within 0.01 of the expected.</summary>
    protected static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual); }
}
