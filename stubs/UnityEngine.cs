// Stand-in for the Unity engine (UnityEngine), which no registry serves: only the members that
// src/ calls, plus Engine, the player loop that the example runs in Unity's place. No rendering,
// no physics and no scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The player loop. RunFrame runs one frame: Start once before a behaviour's first Update,
    /// Update on every active behaviour (and OnDrawGizmos in the editor), coroutines resumed, due
    /// Destroys carried out. Awake runs when a component is added to an active object, or when
    /// its object is first activated.
    /// </summary>
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float wake; }

        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static List<GameObject> objects = new();
        internal static Dictionary<Object, float> doomed = new();
        static List<Routine> routines = new();

        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Gizmos.spheres.Clear();
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!b.enabled || !b.gameObject.activeSelf) continue;
                if (!b.started) { b.started = true; Call(b, "Start"); }
                Call(b, "Update");
                // Unity runs Start on every new behaviour before any Update of that frame. Here
                // Start and Update run behaviour by behaviour, so one behaviour's Update can come
                // before another's Start.
                if (Application.isEditor) Call(b, "OnDrawGizmos");
            }
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeSelf) routines.Remove(r);
                else if (Time.time >= r.wake) Step(r);
            }
            foreach (Object o in doomed.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
            {
                doomed.Remove(o);
                o.destroyed = true;
                if (o is GameObject g) { objects.Remove(g); g.components.ForEach(c => c.destroyed = true); }
            }
        }

        /// <summary>Empties the scene and forgets prefs, assets and time, as on a new install.</summary>
        public static void Reset()
        {
            objects.Clear(); doomed.Clear(); routines.Clear(); PlayerPrefs.values.Clear();
            Resources.assets.Clear(); Gizmos.spheres.Clear();
            Time.time = Time.deltaTime = 0; Time.timeScale = 1;
            Application.isEditor = false; Application.loadedLevel = 0; Application.loadedLevelName = null;
        }

        internal static MethodInfo Method(MonoBehaviour b, string name) => b.GetType().GetMethod(name, Flags);

        /// <summary>Calls the method if b has it, with value when it takes one.</summary>
        internal static object Call(MonoBehaviour b, string method, object value = null)
        {
            MethodInfo m = Method(b, method);
            return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal static void Awaken(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (!r.body.MoveNext()) routines.Remove(r);
            else r.wake = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>False for null and for a destroyed object.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>Copies a GameObject with its components' field values; Awake runs on the copy.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            foreach (Component c in source.components)
            {
                // The shallow copy keeps reference fields pointing at the source's objects.
                // Unity's Instantiate instead points references to the source's own components at
                // the clone's.
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                if (clone is Transform t) copy.transform = t;
                if (clone is MonoBehaviour b) b.awoken = b.started = false;
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(source.activeSelf);
            return copy as T;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            if (!Engine.doomed.TryGetValue(obj, out float due) || Time.time + t < due) Engine.doomed[obj] = Time.time + t;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList().ForEach(Engine.Awaken);
        }

        /// <summary>A Transform subclass such as RectTransform takes the place of the transform.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform t)
            {
                if (transform != null) { components.Remove(transform); t.position = transform.position; t.rotation = transform.rotation; }
                transform = t;
            }
            components.Add(component);
            if (activeSelf && component is MonoBehaviour b) Engine.Awaken(b);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method on every MonoBehaviour of this object, with value when it takes one.</summary>
        public void SendMessage(string methodName, object value)
        {
            MonoBehaviour[] receivers = components.OfType<MonoBehaviour>().Where(b => Engine.Method(b, methodName) != null).ToArray();
            foreach (MonoBehaviour b in receivers) Engine.Call(b, methodName, value);
            if (receivers.Length == 0) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>There is no hierarchy here, so this looks on the object itself.</summary>
        public T GetComponentInChildren<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs to the first yield now; WaitForSeconds counts scaled time.</summary>
        public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>Turns about the vertical axis to face the target.</summary>
        public void LookAt(Vector3 target)
        {
            double half = Math.Atan2(target.x - position.x, target.z - position.z) / 2;
            rotation = new Quaternion(0, (float)Math.Sin(half), 0, (float)Math.Cos(half));
        }
    }

    /// <summary>A UI rectangle of width by height, its pivot in the middle.</summary>
    public class RectTransform : Transform
    {
        public float width, height;

        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            fourCornersArray[0] = new Vector3(-width / 2, -height / 2, 0);
            fourCornersArray[1] = new Vector3(-width / 2, height / 2, 0);
            fourCornersArray[2] = new Vector3(width / 2, height / 2, 0);
            fourCornersArray[3] = new Vector3(width / 2, -height / 2, 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0, 1);
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static readonly System.Random random = new();
        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        /// <summary>The last frame's time, times timeScale.</summary>
        public static float deltaTime;
        public static float timeScale = 1;
        /// <summary>Scaled time since the start.</summary>
        public static float time;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key) => values.GetValueOrDefault(key) is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    /// <summary>Scenes are not written, so a level load is only recorded and logged.</summary>
    public static class Application
    {
        public static bool isEditor;
        public static int loadedLevel;
        public static string loadedLevelName;

        /// <summary>
        /// Only logged. Unity's OpenURL opens the address in the browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Open " + url);

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Debug.Log("Load level " + index);
        }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Debug.Log("Load level " + name);
        }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new();

        /// <summary>Registers a prefab under name; it leaves the scene, as an asset is not in it.</summary>
        public static void Add(string name, GameObject prefab)
        {
            Engine.objects.Remove(prefab);
            assets[name] = prefab;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = assets.GetValueOrDefault(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    /// <summary>Records the spheres drawn in the last frame, in place of the Scene view.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static List<(Color color, Vector3 center, float radius)> spheres = new();
        public static void DrawSphere(Vector3 center, float radius) => spheres.Add((color, center, radius));
    }

    public class AudioSource : Behaviour
    {
        public bool mute, isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// An empty body: Unity plays the clip; here nothing sounds and isPlaying does not change.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AudioClip : Object { }

    public class AudioListener : Behaviour { }

    public class Animator : Behaviour
    {
        public float speed = 1;
        /// <summary>
        /// An empty body: Unity switches the animator to that state; here the call has no effect.
        /// </summary>
        public void Play(string stateName) { }
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// An empty body: Unity fades to the named clip; here nothing changes.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityEngine.SceneManagement { }
