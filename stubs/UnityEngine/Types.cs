// Stand-in for the Unity engine, the host program (not rebuilt): the small types and services the scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component { }
    public class Canvas : Component { }
    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// In this stub isPlaying stays true once set; in Unity it turns false when a non-looping
        /// clip ends or the source stops.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public class SerializeField : System.Attribute { }
    public class HideInInspector : System.Attribute { }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
        public static void LogError(object message) => System.Console.Error.WriteLine(message);
    }

    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
    }

    public static class Application
    {
        /// <summary>
        /// This stub only logs the URL, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Open URL: " + url);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() => prefs.Clear();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            System.Action calls;
            public void AddListener(System.Action call) => calls += call;
            public void Invoke() => calls?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    /// <summary>
    /// Scene files are not written: the host registers a builder for each scene name, which makes
    /// what the scene holds.
    /// </summary>
    public static class SceneManager
    {
        public static readonly Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>();

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!builders.TryGetValue(sceneName, out var build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded");
                return null;
            }
            if (mode == LoadSceneMode.Single)
                foreach (var g in GameObject.all.ToArray())
                    if (!g.keptOnLoad)
                        Object.Destroy(g);
            build();
            Engine.Awake();
            // The scene is built and awakened within this call, and isDone is already true, unlike
            // Unity, where an async load completes in later frames.
            return new AsyncOperation { isDone = true };
        }
    }
}
