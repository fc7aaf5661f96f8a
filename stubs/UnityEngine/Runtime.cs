// Stand-in for the rest of the Unity engine runtime that the scripts touch (UnityEngine): Time, Input
// (set by the driver through Host), PlayerPrefs (memory, saved to a plain key/value file), Debug,
// Cursor, Screen, Application, RenderSettings, and plain holders for audio, animation, particles,
// renderers, materials and textures. Texture2D.EncodeToPNG writes a real PNG of its (blank) pixels.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Time and Input read their values from Host. PlayerPrefs loads Host.PrefsPath lazily on first
    /// use into one dictionary and writes it back as tab-separated key, type and value lines only
    /// on Save or Application.Quit. Clear drops that dictionary, so the next access reloads the
    /// file. The remaining classes mostly record what the scripts ask of them so it can be
    /// inspected afterwards.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = Host.FrameTime;
        /// <summary>
        /// Returns the frame time unchanged; Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        /// <summary>
        /// The fixed step is Host.FrameTime and cannot be set, whereas Unity's is a separate
        /// settable value (0.02 by default).
        /// </summary>
        public static float fixedDeltaTime { get { return Host.FrameTime; } }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, LeftShift, RightShift, LeftControl, RightControl
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.GetKeyDown(key); }
        public static bool GetMouseButton(int button) { return Host.GetButton(button, 0); }
        public static bool GetMouseButtonDown(int button) { return Host.GetButton(button, 1); }
        public static bool GetMouseButtonUp(int button) { return Host.GetButton(button, 2); }
        public static float GetAxis(string axisName) { return Host.GetAxis(axisName); }
        public static Vector3 mousePosition { get { return Host.MousePosition; } }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(Host.PrefsPath))
                    {
                        foreach (string line in File.ReadAllLines(Host.PrefsPath))
                        {
                            string[] p = line.Split('\t');
                            if (p.Length < 3) { continue; }
                            string v = string.Join("\t", p.Skip(2));
                            values[p[0]] = p[1] == "int" ? int.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                        }
                    }
                }
                return values;
            }
        }

        internal static void Clear() { values = null; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { object v; return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { object v; return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            File.WriteAllLines(Host.PrefsPath, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static Texture2D texture { get; set; }
        /// <summary>
        /// The hotspot and cursor mode are ignored; the texture is only kept in a property that
        /// Unity does not have.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Cursor.texture = texture; }
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height are settable values with fixed defaults here; in Unity they are
        /// read-only and follow the window.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }
        public static bool isPlaying { get { return true; } }
        /// <summary>The game's data folder; GAME_DATA overrides the default in the system's temp folder.</summary>
        public static string dataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA") ?? Path.Combine(Path.GetTempPath(), "game", "Data");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        /// <summary>
        /// Saves PlayerPrefs and raises quitRequested instead of ending the program, as Unity's
        /// Quit does in a player.
        /// </summary>
        public static void Quit() { PlayerPrefs.Save(); quitRequested = true; }
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>Every clip this source played, one-shots and Play() alike, in order.</summary>
        public List<AudioClip> played = new List<AudioClip>();

        /// <summary>
        /// isPlaying stays true until Stop because no clip ever finishes here; in Unity it turns
        /// false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; played.Add(clip); }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// Nothing is played and volumeScale is ignored; the clip is only appended to played.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { played.Add(clip); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool b && b; }
    }

    public class Animation : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public int playCount;
        public void Play() { isPlaying = true; playCount++; }
        public void Stop() { isPlaying = false; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { color = source.color; name = source.name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture2D : Texture
    {
        readonly Color32[] pixels;
        readonly bool alpha;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            alpha = textureFormat != TextureFormat.RGB24;
            pixels = new Color32[width * height];
        }

        /// <summary>The screen holds no drawn picture here, so the pixels read stay as they are (blank).</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            int channels = alpha ? 4 : 3;
            byte[] raw = new byte[height * (width * channels + 1)];
            int i = 0;
            for (int y = height - 1; y >= 0; y--)
            {
                raw[i++] = 0;
                for (int x = 0; x < width; x++)
                {
                    Color32 c = pixels[y * width + x];
                    raw[i++] = c.r; raw[i++] = c.g; raw[i++] = c.b;
                    if (alpha) { raw[i++] = c.a; }
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            byte[] header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = (byte)(alpha ? 6 : 2);
            Chunk(png, "IHDR", header);
            MemoryStream z = new MemoryStream();
            using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) { zs.Write(raw, 0, raw.Length); }
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteBigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] len = new byte[4], crc = new byte[4];
            byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            WriteBigEndian(len, 0, (uint)data.Length);
            WriteBigEndian(crc, 0, Crc(body));
            s.Write(len); s.Write(body); s.Write(crc);
        }

        static uint Crc(byte[] data)
        {
            uint c = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                c ^= b;
                for (int k = 0; k < 8; k++) { c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
            }
            return c ^ 0xFFFFFFFF;
        }
    }

    public class Sprite : Object { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Host.ActiveScene }; }
        public static void LoadScene(string sceneName) { Host.RequestScene(sceneName); }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Only imported by the scripts.</summary>
    public class EventSystem : Behaviour { }
}

namespace UnityEngine.Rendering
{
    /// <summary>Only imported by the scripts.</summary>
    public enum ShadowCastingMode { Off, On }
}

namespace UnityEngine.Playables
{
    /// <summary>Only imported by the scripts.</summary>
    public class PlayableDirector : Behaviour { }
}
