// Stand-in for the Unity engine: only the members the scripts call, and the host's calls (Engine) that run the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// In this stub only the object's own components are copied, shallowly, and no children;
        /// Unity clones the whole hierarchy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            source.components.Skip(1).ToList().ForEach(component => copy.Add((Component)component.MemberwiseClone()));
            return (T)(object)(original is GameObject ? copy : copy.components[source.components.IndexOf(original as Component)]);
        }

        /// <summary>
        /// In this stub the object is unparented, deactivated and forgotten at once, and a
        /// Component argument fails the cast. Unity destroys after the current frame's update and
        /// also accepts components.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = (GameObject)obj;
            gameObject.transform.SetParent(null);
            gameObject.SetActive(false);
            GameObject.all.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// Searches inactive children too in this stub, while Unity skips inactive objects by
        /// default.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class => GetComponent<T>() ?? transform.children.Select(child => child.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Transform parent { get; private set; }
        public List<Transform> children = new List<Transform>();

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Resume(new Coroutine { owner = this, routine = routine });
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float resumeAt;
    }

    /// <summary>
    /// Counted here in fixed 0.1-second Engine frames, not in Unity's scaled game time.
    /// </summary>
    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero => new Vector3();
        public static Vector3 one => new Vector3 { x = 1, y = 1, z = 1 };
        public static Vector3 operator *(float d, Vector3 v) => new Vector3 { x = d * v.x, y = d * v.y, z = d * v.z };
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public class Animator : Component
    {
        /// <summary>
        /// Does nothing in this stub; Unity's Animator plays the named state.
        /// </summary>
        public void Play(string stateName)
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>
        /// Prints the clip name instead of playing sound, unlike Unity.
        /// </summary>
        public void Play() => Console.WriteLine("Audio: plays " + clip.name);
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => Console.WriteLine("Audio: plays " + clip.name + " once");
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public enum KeyCode { None, Escape }

    public static class Application
    {
        public static bool quitRequested;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Only sets a flag here; Unity closes the player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public static class Input
    {
        internal static KeyCode pressed;
        public static bool GetKeyDown(KeyCode key) => key == pressed;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        public static void Load(string path)
        {
            file = path;
            values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        public static void Save()
        {
            if (file != null)
            {
                File.WriteAllText(file, JsonSerializer.Serialize(values));
            }
        }

        public static string GetString(string key, string defaultValue = "") => values.GetValueOrDefault(key, defaultValue);
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => int.Parse(GetString(key, defaultValue.ToString()));
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static float GetFloat(string key, float defaultValue = 0f) => float.Parse(GetString(key, defaultValue.ToString()));
        public static void SetFloat(string key, float value) => SetString(key, value.ToString());
    }

    /// <summary>The host's calls: frames of game time, messages, keys, and a restart that forgets every object.</summary>
    public static class Engine
    {
        public const float FrameTime = 0.1f;
        static int frameCount;
        static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
        static List<Coroutine> running = new List<Coroutine>();

        public static void Frame()
        {
            frameCount++;
            List<MonoBehaviour> live = Live();
            live.Where(awoken.Add).ToList().ForEach(behaviour => Call(behaviour, "Awake"));
            live.Where(started.Add).ToList().ForEach(behaviour => Call(behaviour, "Start"));
            live.ForEach(behaviour => Call(behaviour, "Update"));
            foreach (Coroutine coroutine in running.Where(c => frameCount > c.frame && frameCount * FrameTime >= c.resumeAt).ToList())
            {
                running.Remove(coroutine);
                if (coroutine.owner.gameObject.activeInHierarchy)
                {
                    Resume(coroutine);
                }
            }
            Input.pressed = KeyCode.None;
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
            {
                Frame();
            }
        }

        public static void Send(string message, params object[] args) => Live().ForEach(behaviour => Call(behaviour, message, args));

        public static void Reset()
        {
            GameObject.all.Clear();
            running.Clear();
        }

        internal static Coroutine Resume(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
            {
                coroutine.frame = frameCount;
                coroutine.resumeAt = frameCount * FrameTime + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0f);
                running.Add(coroutine);
            }
            return coroutine;
        }

        static List<MonoBehaviour> Live() => GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && behaviour.gameObject.activeInHierarchy)
            {
                method.Invoke(behaviour, args);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public virtual string text { get; set; } = "";
    }
}
