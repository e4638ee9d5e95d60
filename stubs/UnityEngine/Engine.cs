// Stand-in for the rest of the Unity engine API the scripts call: Time, Input, Screen, Camera,
// Application, PlayerPrefs (kept in a file), Debug, QualitySettings, Handheld, audio, renderers,
// materials, particles, TextMesh, textures, sprites, WWW (real download) and WaitForSeconds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime => 0.02f;
        public static int frameCount { get; internal set; }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>Pointer and touches, set by the host before each frame.</summary>
    public static class Input
    {
        static bool held, pressed;
        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }

        public static void SetMouse(Vector3 position, bool down)
        {
            mousePosition = position;
            pressed |= down && !held;
            held = down;
        }

        internal static void EndFrame() { pressed = false; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public static Camera main => Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

        Vector3 View(Vector3 screen, float depth)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0), aspect = (float)Screen.width / Screen.height;
            return new Vector3((screen.x / Screen.width * 2 - 1) * tan * aspect * depth, (screen.y / Screen.height * 2 - 1) * tan * depth, depth);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * View(position, position.z); }
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * View(position, 1)); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string identifier = "com.example.blockcity";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void OpenURL(string url) { Console.WriteLine("[open] " + url); }
        public static void Quit() { Console.WriteLine("[quit]"); Host.quit = true; }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }

    /// <summary>Kept in a JSON file that outlives the run; its place is filePath, by default the
    /// PLAYERPREFS_PATH variable or PlayerPrefs.json in the working folder.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.json";
        static Store store;
        static Store Data => store ??= File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();

        public static string filePath { get { return path; } set { path = value; store = null; } }
        public static bool HasKey(string key) { return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return Data.floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Forget(key); Data.ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Forget(key); Data.floats[key] = value; Save(); }
        public static void SetString(string key, string value) { Forget(key); Data.strings[key] = value; Save(); }

        public static void DeleteKey(string key) { Forget(key); Save(); }
        static void Forget(string key) { Data.ints.Remove(key); Data.floats.Remove(key); Data.strings.Remove(key); }

        public static void DeleteAll() { store = new Store(); Save(); }
        public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(Data)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class Handheld
    {
        public static void Vibrate() { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        /// <summary>The clips played, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip); }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class Material : Object
    {
        public Color color;
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[1];
        public Material material { get { return materials[0]; } set { materials[0] = value; } }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public Color startColor;
        public float startSpeed;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Texture2D : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Downloads for real: file URLs at once, http and https in the background. A relative
    /// address is taken from the program's folder.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task<byte[]> download;
        byte[] data;
        string failure;

        public WWW(string url)
        {
            try
            {
                var uri = new Uri(new Uri(AppContext.BaseDirectory), url);
                if (uri.IsFile) data = File.ReadAllBytes(uri.LocalPath);
                else if (uri.Scheme == "http" || uri.Scheme == "https") download = client.GetByteArrayAsync(uri);
                else failure = "Unsupported URL: " + url;
            }
            catch (Exception e) { failure = e.Message; }
        }

        public bool isDone => download == null || download.IsCompleted;
        public string error { get { Finish(); return failure; } }
        public byte[] bytes { get { Finish(); return data ?? new byte[0]; } }
        public string text => Encoding.UTF8.GetString(bytes);

        void Finish()
        {
            if (download == null || data != null || failure != null) return;
            try { data = download.GetAwaiter().GetResult(); }
            catch (Exception e) { failure = e.GetBaseException().Message; }
        }

        // The stand-in holds managed memory only, so there is nothing native to release.
        public void Dispose() { }

        // Takes the size from a PNG's header; anything else leaves the texture as it was.
        public void LoadImageIntoTexture(Texture2D texture)
        {
            byte[] b = bytes;
            if (b.Length < 24 || b[1] != 'P' || b[2] != 'N' || b[3] != 'G') return;
            texture.width = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
            texture.height = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
        }
    }
}
