// Stand-in for the Unity engine (UnityEngine), which is not rebuilt: the members the game's scripts
// call, plus the few a host needs to build a scene (GameObject, AddComponent), step a frame
// (Engine.Step) and feed input (Input's fields).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unity's bool and == also treat a destroyed object as null. This stub has no Destroy, so
        /// they are plain null and reference checks.
        /// </summary>
        public static implicit operator bool(Object o) => (object)o != null;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !ReferenceEquals(a, b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object => Engine.Active<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Active<T>().ToArray();
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
                (component as MonoBehaviour)?.Enable();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Deactivating sends nothing here, while Unity sends OnDisable to the object's enabled
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            activeSelf = value;
            if (value)
                foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                    behaviour.Enable();
        }
    }

    /// <summary>
    /// In Unity a component's name is its GameObject's name. Here Component inherits its own name
    /// field, which stays null unless set.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        bool awake, started;
        readonly List<Coroutine> routines = new List<Coroutine>();

        // Messages are the scripts' own methods, private ones too, found by name.
        internal object Send(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

        internal void Enable()
        {
            if (!awake)
            {
                awake = true;
                Send("Awake");
            }
            Send("OnEnable");
        }

        internal void StartOnce()
        {
            if (!started)
            {
                started = true;
                Send("Start");
            }
        }

        internal void Tick()
        {
            if (started)
                Send("Update");
        }

        public Coroutine StartCoroutine(string methodName)
        {
            Coroutine coroutine = new Coroutine { name = methodName, routine = (IEnumerator)Send(methodName) };
            routines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        public void StopCoroutine(string methodName) => routines.RemoveAll(c => c.name == methodName);

        /// <summary>
        /// Unity stops an object's coroutines when the object is deactivated. Here they only pause,
        /// since only active objects run them, and they resume if the object is activated again.
        /// </summary>
        internal void RunCoroutines()
        {
            foreach (Coroutine coroutine in routines.ToList())
                if (routines.Contains(coroutine) && (coroutine.wait -= Time.deltaTime) <= 0)
                    Resume(coroutine);
        }

        void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
                routines.Remove(coroutine);
            else
                coroutine.wait = coroutine.routine.Current is WaitForSeconds w ? w.seconds : 0;
        }
    }

    public class Coroutine
    {
        internal string name;
        internal IEnumerator routine;
        internal float wait;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// The host's frame: physics, Update, coroutines, a pending scene load, then Start for new scripts.
    /// </summary>
    public static class Engine
    {
        internal static List<T> Active<T>() =>
            GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();

        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            if (Time.timeScale > 0)
                Physics.Simulate();
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
                behaviour.Tick();
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
                behaviour.RunCoroutines();
            Input.mouseButtonUp = false;
            SceneManager.Apply();
            // Start runs before a script's first Update, so before the host's next input too.
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
                behaviour.StartOnce();
        }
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

        /// <summary>
        /// An index other than 0 or 1 gives z here, while Unity throws for an index outside 0 to 2.
        /// </summary>
        public float this[int index] => index == 0 ? x : index == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Unity's order: z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    /// <summary>
    /// Unlike Unity's camera, the ray ignores the camera's rotation and projection.
    /// </summary>
    public class Camera : Behaviour
    {
        // A screen point is that far from the camera across its view, looking along +z.
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position + new Vector3(pos.x, pos.y, 0), new Vector3(0, 0, 1));
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    /// <summary>
    /// A box of the given size around its transform's position.
    /// </summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal float Min(int axis) => transform.position[axis] - size[axis] / 2;
        internal float Max(int axis) => transform.position[axis] + size[axis] / 2;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// A ray starting inside a box hits it at distance 0 here, while Unity's Raycast does not
        /// report colliders that contain the ray's origin.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            foreach (Collider c in Engine.Active<Collider>())
            {
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i];
                    if (d == 0)
                    {
                        if (o < c.Min(i) || o > c.Max(i))
                            far = -1;
                        continue;
                    }
                    float t1 = (c.Min(i) - o) / d, t2 = (c.Max(i) - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && (hitInfo.collider == null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = c, distance = near };
            }
            return hitInfo.collider != null;
        }

        /// <summary>
        /// Only trigger overlaps are reported, as OnTriggerStay each frame and OnTriggerExit once
        /// the boxes part. Unlike Unity, there is no OnTriggerEnter, no Rigidbody is needed, and
        /// solid boxes get no collision response.
        /// </summary>
        internal static void Simulate()
        {
            List<Collider> colliders = Engine.Active<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && Enumerable.Range(0, 3).All(k => a.Min(k) <= b.Max(k) && b.Min(k) <= a.Max(k)))
                    {
                        now.Add((a, b));
                        Message(a, b, "OnTriggerStay");
                    }
                }
            foreach ((Collider a, Collider b) in contacts.Except(now))
                Message(a, b, "OnTriggerExit");
            contacts = now;
        }

        static void Message(Collider a, Collider b, string method)
        {
            foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                script.Send(method, b);
            foreach (MonoBehaviour script in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                script.Send(method, a);
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    /// <summary>
    /// The host sets the fields; a mouse release lasts one frame.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButtonUp;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// Only the left button is tracked, while Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseButtonUp;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process and are not saved to disk as in Unity.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out object value) && value is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out object value) && value is string s ? s : "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        Android = 11,
        LinuxPlayer = 13
    }

    public static class Application
    {
        public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        public static event Action quitting;

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            quitting?.Invoke();
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // There is no sound device: sources play nothing, the listener keeps its volume.
    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }
}
