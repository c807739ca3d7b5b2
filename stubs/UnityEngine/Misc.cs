// Stand-in for the Unity engine API (Debug, Application, Screen, Resources, art placeholders, components with state only) — written for this project; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }
        public static void LogException(Exception exception) { Write(exception, LogType.Exception); }

        static void Write(object message, LogType type)
        {
            var text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            var callback = Application.s_LogCallback;
            // Only an Exception message passes its stack trace to the callback; other messages
            // pass an empty string, unlike Unity, which passes the trace of the logging call.
            if (callback != null) callback(text, (message as Exception)?.StackTrace ?? "", type);
        }
    }

    public enum SystemLanguage { English = 10, Unknown = 42 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        internal static LogCallback s_LogCallback;

        public static void RegisterLogCallback(LogCallback handler) { s_LogCallback = handler; }
        public static string persistentDataPath { get { Directory.CreateDirectory(Host.DataPath); return Host.DataPath; } }
        /// <summary>
        /// These are fixed values here, unlike Unity, which reports the device and network.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static bool runInBackground { get; set; }
        /// <summary>
        /// Only logs the address, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080 }; } }
        /// <summary>
        /// Width and height change at once here, unlike Unity, which applies a new resolution when
        /// the current frame ends.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static class QualitySettings { public static int vSyncCount { get; set; } = 1; }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "Host"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        /// <summary>
        /// Always Handheld here, whatever the host is.
        /// </summary>
        public static DeviceType deviceType { get { return DeviceType.Handheld; } }
        public static string deviceUniqueIdentifier { get { return "host-" + Environment.MachineName.GetHashCode().ToString("x8"); } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    /// <summary>No keyboard or touch here: nothing is ever pressed.</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static void ResetInputAxes() { }
    }

    /// <summary>Registered prefabs (Host.RegisterPrefab) and TextAssets from Host.ResourcesRoot.</summary>
    public static class Resources
    {
        static readonly string[] s_Extensions = { "", ".xml", ".txt", ".json", ".bytes" };

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        /// <summary>
        /// Where Unity's Resources.Load gives null for a missing asset, this loader returns a
        /// placeholder for art types.
        /// </summary>
        static Object Load(string path, Type type)
        {
            if (Host.HasPrefab(path) && (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
            {
                var t = Host.GetTemplate(path);
                return typeof(Component).IsAssignableFrom(type) ? (Object)t.GetComponent(type) : t;
            }
            if ((type == typeof(Object) || type == typeof(TextAsset)) && Host.ResourcesRoot != null)
                foreach (var ext in s_Extensions)
                {
                    var file = Path.Combine(Host.ResourcesRoot, path + ext);
                    if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
                }
            // Art that nothing registered is a blank placeholder named after its path.
            if (type != typeof(Object) && type != typeof(TextAsset) && type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
                return Placeholders.Art(type, path);
            return null;
        }

        /// <summary>
        /// Completes at once and frees nothing, unlike Unity, which unloads assets over time.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    // ---------------- art: blank placeholders ----------------

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
    }

    public class Texture : Object
    {
        internal int m_Width = 2, m_Height = 2;
        public int width { get { return m_Width; } }
        public int height { get { return m_Height; } }
    }

    public sealed class Texture2D : Texture
    {
        internal byte[] m_Data;
        public Texture2D() { }
        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
        /// <summary>
        /// Returns the stored bytes, or an empty array, rather than encoding the pixels as PNG the
        /// way Unity does.
        /// </summary>
        public byte[] EncodeToPNG() { return m_Data ?? new byte[0]; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>
        /// Pivot and pixelsPerUnit are ignored here, and the sprite takes the texture's name.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" };
        }
    }

    public sealed class AudioClip : Object { }
    public sealed class AnimationClip : Object { }
    public class AssetBundle : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        public Material() { }
        /// <summary>A copy of the source's values, as Unity's copy constructor makes an instance.</summary>
        public Material(Material source) { if (source != null) m_Values = new Dictionary<string, object>(source.m_Values); }
        public void SetColor(string name, Color value) { m_Values[name] = value; }
        public void SetFloat(string name, float value) { m_Values[name] = value; }
    }

    public class RuntimeAnimatorController : Object { }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> m_Clips = new Dictionary<string, AnimationClip>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimationClip this[string name]
        {
            get { AnimationClip c; return m_Clips.TryGetValue(name, out c) ? c : null; }
            set { m_Clips[name] = value; }
        }
    }

    public class ScriptableObject : Object { }

    // ---------------- components that keep their state only ----------------

    public struct AnimatorStateInfo { }

    public sealed class Animator : Behaviour
    {
        internal string m_State;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public void Play(string stateName) { m_State = stateName; }
        /// <summary>
        /// The weight is ignored here.
        /// </summary>
        public void SetLayerWeight(int layerIndex, float weight) { }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public sealed class AudioSource : Behaviour
    {
        [NonSerialized] bool m_Playing;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get { return m_Playing; } }
        public void Play() { m_Playing = clip != null; }
        public void Stop() { m_Playing = false; }
        /// <summary>
        /// Both PlayOneShot overloads play nothing here, and isPlaying stays unchanged.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public sealed class ParticleSystem : Component
    {
        [NonSerialized] bool m_Playing;
        public bool isStopped { get { return !m_Playing; } }
        public void Play() { m_Playing = true; }
        public void Stop() { m_Playing = false; }
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>An orthographic camera at the origin: world x/y map to screen pixels around the screen centre.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x + Screen.width / 2f, position.y + Screen.height / 2f, position.z);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public Camera worldCamera { get; set; }
    }

    public sealed class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }

    public sealed class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f, 0);
            return true;
        }
    }

    // ---------------- immediate-mode GUI (nothing is drawn) ----------------

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public class GUIStyleState { public Color textColor; }
    public class GUIStyle
    {
        public int fontSize;
        public FontStyle fontStyle;
        public GUIStyleState normal = new GUIStyleState();
    }
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}
