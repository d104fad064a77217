// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Audio), which cannot run
// here: a plain object model, life cycle and clock that let the game's scripts run as Unity runs
// them. It draws nothing and plays no sound; the host (example/) loads the scene and steps frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object =>
            Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool m_Active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new RectTransform());
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => m_Active;
        public bool activeInHierarchy => m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            m_Active = value;
            Host.Sync(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent required in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType))
                    Attach((Component)Activator.CreateInstance(required.type));
            return Attach(new T());
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool live, awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.Schedule(this, time, repeatRate, () => Host.Send(this, methodName));

        public void CancelInvoke() => Host.Cancel(this);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            Host.Sync(gameObject);
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public void Rotate(Vector3 axis, float angle) =>
            localEulerAngles = new Vector3(localEulerAngles.x + axis.x * angle, localEulerAngles.y + axis.y * angle, localEulerAngles.z + axis.z * angle);
    }

    /// <summary>
    /// The scene's animations: each clip is started by a trigger, or when its object is shown, and
    /// calls its end event's function on the object's scripts when it ends.
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed = 1;
        readonly Dictionary<int, (float length, string function)> m_Clips = new Dictionary<int, (float, string)>();

        public static int StringToHash(string name) => name.Aggregate(17, (hash, c) => hash * 31 + c);

        /// <summary>
        /// Adds the clip that <paramref name="trigger"/> starts (null: the clip played on showing).
        /// </summary>
        public void AddClip(string trigger, float length, string endFunction) =>
            m_Clips[StringToHash(trigger ?? string.Empty)] = (length, endFunction);

        public void SetTrigger(int id)
        {
            if (live) Play(id);
        }

        internal void Play(int id)
        {
            Host.Cancel(this);
            if (m_Clips.TryGetValue(id, out var clip) && speed != 0)
                Host.Schedule(this, clip.length / speed, 0, () =>
                {
                    foreach (var script in gameObject.components.OfType<MonoBehaviour>().ToList())
                        Host.Send(script, clip.function);
                });
        }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
    }

    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts = true;
        public bool interactable = true;
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 forward = new Vector3(0, 0, 1);
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static readonly Color red = new Color(1, 0, 0, 1);
        public static readonly Color white = new Color(1, 1, 1, 1);
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        public static float PingPong(float t, float length)
        {
            float repeated = t - (float)Math.Floor(t / (length * 2)) * length * 2;
            return length - Math.Abs(repeated - length);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static string persistentDataPath =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? "save").FullName;

        public static RuntimePlatform platform =>
            OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer
            : OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;

        public static void OpenURL(string url) => Console.WriteLine("Opens " + url);
    }

    /// <summary>
    /// Keeps its values in a file in the save folder, so they last across starts.
    /// </summary>
    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, int> Read() => File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(FilePath))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            var values = Read();
            values[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
    }

    /// <summary>
    /// Handed on to System.Text.Json, with public fields only, as Unity serializes.
    /// </summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers = { info =>
                {
                    foreach (var property in info.Properties.Where(p => p.AttributeProvider is PropertyInfo).ToList())
                        info.Properties.Remove(property);
                } }
            }
        };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), s_Options);

        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, s_Options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException(e.Message, e);
            }
        }
    }

    /// <summary>
    /// Stands in for the phone's Java side: records each call, and prints an activity's start.
    /// </summary>
    public class AndroidJavaObject
    {
        readonly string m_ClassName;
        readonly List<string> m_Calls = new List<string>();

        public AndroidJavaObject(string className) { m_ClassName = className; }

        public T GetStatic<T>(string fieldName) =>
            (T)(typeof(T) == typeof(string) ? (object)fieldName : new AndroidJavaObject(fieldName));

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            m_Calls.Add(methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "startActivity")
                Console.WriteLine("Starts activity " + string.Join(" ", args.OfType<AndroidJavaObject>().Select(o => o.m_ClassName + " " + string.Join(" ", o.m_Calls))));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// <summary>
    /// The host's side of the engine: loads the scene built so far, steps frames, quits and unloads.
    /// </summary>
    public static class Host
    {
        class Timer
        {
            public Behaviour owner;
            public float due, rate;
            public Action action;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> s_Timers = new List<Timer>();
        static bool s_Loaded;

        static IEnumerable<MonoBehaviour> LiveScripts() =>
            objects.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.live).ToList();

        /// <summary>
        /// Awake then OnEnable on each active script, in the order the objects were made.
        /// </summary>
        public static void Load()
        {
            s_Loaded = true;
            foreach (var gameObject in objects.ToList()) Sync(gameObject);
        }

        /// <summary>
        /// Moves the clock on, runs pending Starts, Updates, then the Invokes and clip ends due.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var script in LiveScripts().Where(b => !b.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (var script in LiveScripts().Where(b => b.started)) Send(script, "Update");
            Timer timer;
            while ((timer = s_Timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).FirstOrDefault()) != null)
            {
                if (timer.rate > 0) timer.due += timer.rate;
                else s_Timers.Remove(timer);
                timer.action();
            }
        }

        public static void Quit()
        {
            foreach (var script in LiveScripts()) Send(script, "OnApplicationQuit");
        }

        /// <summary>
        /// OnDisable on each live script, then destroys every object and empties the clock.
        /// </summary>
        public static void Unload()
        {
            foreach (var script in LiveScripts()) Send(script, "OnDisable");
            foreach (var component in objects.SelectMany(g => g.components)) component.destroyed = true;
            foreach (var gameObject in objects) gameObject.destroyed = true;
            objects.Clear();
            s_Timers.Clear();
            s_Loaded = false;
            Time.time = 0;
        }

        internal static void Schedule(Behaviour owner, float delay, float rate, Action action) =>
            s_Timers.Add(new Timer { owner = owner, due = Time.time + delay, rate = rate, action = action });

        internal static void Cancel(Behaviour owner) => s_Timers.RemoveAll(t => ReferenceEquals(t.owner, owner));

        /// <summary>
        /// Brings the scripts of an object and its children in line with whether each is now active
        /// in the hierarchy: Awake (once) and OnEnable when it becomes active, OnDisable when not.
        /// </summary>
        internal static void Sync(GameObject gameObject)
        {
            if (!s_Loaded) return;
            bool active = gameObject.activeInHierarchy;
            foreach (var behaviour in gameObject.components.OfType<Behaviour>().OrderBy(b => b is Animator).ToList())
            {
                if (behaviour.live == active) continue;
                behaviour.live = active;
                if (behaviour is Animator animator)
                {
                    if (active) animator.Play(Animator.StringToHash(string.Empty));
                    else Cancel(animator);
                }
                else if (behaviour is MonoBehaviour script)
                {
                    if (active && !script.awoken)
                    {
                        script.awoken = true;
                        Send(script, "Awake");
                    }
                    Send(script, active ? "OnEnable" : "OnDisable");
                }
            }
            foreach (var child in gameObject.transform.children.ToList()) Sync(child.gameObject);
        }

        /// <summary>
        /// Calls the script's method of that name and no parameters, private ones included.
        /// </summary>
        internal static void Send(MonoBehaviour script, string methodName)
        {
            for (var type = script.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method == null) continue;
                try
                {
                    method.Invoke(script, null);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text;
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> m_Values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            m_Values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => m_Values.TryGetValue(name, out value);
    }
}
