// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts
// (and Position) call, behaving as Unity does as far as they can tell, plus a small player loop
// (Engine) that a host drives in Unity's place. No drawing and no real sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject
    {
        public string name, tag;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        public bool active => activeSelf;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only sets the flag; unlike Unity, no OnEnable or OnDisable runs on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A method that no script has is skipped silently here, where Unity's default logs an
        /// error for a message with no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (activeSelf)
                foreach (var script in components.OfType<MonoBehaviour>().ToList()) script.Call(methodName, value);
        }

        /// <summary>
        /// A tag that was never defined gives null here; Unity throws for it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            if (Method(methodName) == null)
                Console.WriteLine($"Trying to Invoke method: {GetType().Name}.{methodName} couldn't be called.");
            else
                Engine.invokes.Add((this, methodName, Time.time + time));
        }

        /// <summary>
        /// Removes the component at once, where Unity destroys it at the end of the frame.
        /// </summary>
        public static void Destroy(Component component) => component.gameObject.components.Remove(component);

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

        MethodInfo Method(string name) =>
            GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        internal void Call(string name, object value = null)
        {
            var method = Method(name);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null,
                method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position;
        public Quaternion rotation;

        // About z only, as in these 2D scenes.
        public void Rotate(Vector3 eulers, Space relativeTo) =>
            rotation = Quaternion.Euler(0, 0, rotation.eulerAngles.z + eulers.z);
    }

    public struct Quaternion
    {
        float z;

        public Vector3 eulerAngles => new Vector3(0, 0, (z % 360 + 360) % 360);

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { z = z };

        /// <summary>
        /// Interpolates the z angle directly, so 0 to 270 passes 135 halfway; Unity's Lerp takes
        /// the shorter way, through 315.
        /// </summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) =>
            Euler(0, 0, a.z + (b.z - a.z) * Math.Clamp(t, 0, 1));
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta) return target;
            float part = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * part, current.y + dy * part, current.z + dz * part);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
    }

    public enum Space { World, Self }

    public enum CursorMode { Auto, ForceSoftware = 2 }

    public class AudioClip
    {
        public string name;
    }

    public class Texture2D
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Collider2D : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        /// <summary>
        /// Stays true once Play is called; in Unity it turns false when the clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }
        // No speaker here: each clip played is kept in this list.
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            isPlaying = true;
            played.Add(clip);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => played.Add(clip);
    }

    public static class Cursor
    {
        public static Texture2D texture;
        public static Vector2 hotspot;
        public static CursorMode mode;

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) =>
            (Cursor.texture, Cursor.hotspot, mode) = (texture, hotspot, cursorMode);
    }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
    }

    public static class Time
    {
        public static float deltaTime => Engine.frameTime;
        public static float time => Engine.frames * Engine.frameTime;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, so values last until the process ends; Unity saves them to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool hasQuit { get; private set; }
        public static void Quit() => hasQuit = true;
    }

    // The player loop that Unity runs; here a host drives it.
    public static class Engine
    {
        internal const float frameTime = 0.02f;
        internal static int frames;
        internal static bool mouseDown;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour script, string method, float time)> invokes =
            new List<(MonoBehaviour, string, float)>();

        public static void Frame()
        {
            frames++;
            float now = Time.time + 0.001f;
            var due = invokes.Where(i => i.time <= now).OrderBy(i => i.time).ToList();
            invokes.RemoveAll(i => i.time <= now);
            foreach (var (script, method, _) in due)
                if (InScene(script)) script.Call(method);

            var scripts = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => Runs(s) && !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts.Where(s => Runs(s) && s.started)) script.Call("Update");
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Frame();
        }

        // A frame in which the left button goes down, on gameObject's collider where one is given.
        public static void Click(GameObject gameObject)
        {
            mouseDown = true;
            gameObject?.SendMessage("OnMouseDown");
            Frame();
            mouseDown = false;
        }

        static bool InScene(MonoBehaviour script) =>
            objects.Contains(script.gameObject) && script.gameObject.components.Contains(script);

        static bool Runs(MonoBehaviour script) => InScene(script) && script.enabled && script.gameObject.activeSelf;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static Scene active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// Swaps scenes at once and raises sceneLoaded before returning; Unity finishes the load in
        /// the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.objects.RemoveAll(g => !g.kept);
            active = new Scene { buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public Color color;
        public int fontSize;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Image : MonoBehaviour
    {
        public Color color;
    }
}
