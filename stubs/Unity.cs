// A plain stand-in for the Unity engine, the host, which can't be had here: only the members the game's
// code calls, and what the host needs to build and run a scene. What a player would see or hear is printed
// as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class GameObject
    {
        private static readonly List<GameObject> all = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;

        public bool activeSelf { get; private set; }

        // The scene's objects come with their parent and whether they start shown, as a scene file sets them.
        public GameObject(string name, Transform parent = null, bool active = true)
        {
            this.name = name;
            activeSelf = active;
            transform = new Transform { gameObject = this, parent = parent };
            parent?.children.Add(transform);
            all.Add(this);
        }

        internal string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;

        // Newest first, so that a scene built again stands in front of the one before.
        public static GameObject Find(string name) => all.FindLast(item => item.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            // Awake runs here even on an inactive object; Unity calls Awake only once the object
            // is active.
            Call(component, "Awake");
            return component;
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf)
            {
                Console.WriteLine(path + (value ? " shown" : " hidden"));
            }
            activeSelf = value;
        }

        // As Unity calls a script's Awake, Start and Update: by name, whether public or private.
        public void SendMessage(string method)
        {
            foreach (Component component in components.ToArray())
            {
                Call(component, method);
            }
        }

        private static void Call(Component component, string method)
        {
            // A component without the method is skipped silently, while Unity's SendMessage by
            // default logs an error when nothing receives the message.
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(component, null);
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component, IEnumerable
    {
        public Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 angles;

        public Vector3 localEulerAngles
        {
            get => angles;
            set => Console.WriteLine(gameObject.path + " turns to " + (angles = value).z + " degrees");
        }

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string name in path.Split('/'))
            {
                found = found?.children.Find(child => child.name == name);
            }
            return found;
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Animator : Component
    {
        private bool on = true;

        public bool enabled
        {
            get => on;
            set => Console.WriteLine(gameObject.path + ((on = value) ? " animation runs" : " animation stops"));
        }

        public void Play(string stateName) => Console.WriteLine(gameObject.path + " plays " + stateName);
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound " + name + " plays");
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("sound " + name + " stops");
        }
    }

    public static class AudioListener
    {
        private static float master = 1;

        public static float volume
        {
            get => master;
            set => Console.WriteLine("master volume " + (master = value));
        }
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("the device vibrates");
    }

    public static class Time
    {
        // Set by the host before each frame's Update.
        public static float deltaTime;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void SetInt(string key, int value) => prefs[key] = value;
        /// <summary>
        /// A missing key throws KeyNotFoundException here, where Unity's GetInt returns 0.
        /// </summary>
        public static int GetInt(string key) => (int)prefs[key];
        public static void SetString(string key, string value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out object value) ? (string)value : defaultValue;
        public static void DeleteKey(string key) => prefs.Remove(key);
        public static void DeleteAll() => prefs.Clear();
        /// <summary>
        /// Does nothing, while Unity writes the prefs to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}
