// Stand-in for the Unity engine, the host program, which does not run here and no registry serves.
// It holds only what the game's scripts and their host call: scene objects and components, the player
// loop that the host runs (Awake, OnEnable, Start, Update, coroutines, Invoke, LateUpdate, OnDisable),
// PlayerPrefs in memory, and a Social sign-in. Nothing is drawn, and objects have no parents, so a
// local position is a world position.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Destroy here accepts only a GameObject, since a component throws on the cast, and takes
        /// effect at once. Unity also destroys components and waits until the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = (GameObject)obj;
            go.SetActive(false);
            PlayerLoop.objects.Remove(go);
            go.destroyed = true;
        }

        /// <summary>
        /// The copy keeps the original's name, unlike Unity, which appends (Clone).
        /// </summary>
        public static T Instantiate<T>(T original) where T : Component
        {
            GameObject copy = original.gameObject.Copy();
            return (T)copy.components[original.gameObject.components.IndexOf(original)];
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            if (value == active)
                return;
            active = value;
            if (value)
            {
                Wake();
                return;
            }
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && m.onEnabled)
                {
                    m.onEnabled = false;
                    m.Send("OnDisable");
                }
            PlayerLoop.pending.RemoveAll(p => p.owner.gameObject == this);
        }

        internal void Wake()
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m)
                {
                    if (!m.awoken)
                    {
                        m.awoken = true;
                        m.Send("Awake");
                    }
                    if (active && !m.onEnabled)
                    {
                        m.onEnabled = true;
                        m.Send("OnEnable");
                    }
                }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T)
                    return (T)(object)c;
            return default(T);
        }

        /// <summary>
        /// Awake and OnEnable wait for the next Frame or SetActive(true) here, unlike Unity, which
        /// calls them inside AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.go = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return PlayerLoop.objects.Find(go => go.active && go.tag == tag);
        }

        // A copy with copies of its components, whose references to this object and its components
        // point at the copy.
        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.components.Clear();
            Dictionary<Object, Object> map = new Dictionary<Object, Object> { { this, copy } };
            foreach (Component c in components)
            {
                Component n = c.Clone();
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Component n in copy.components)
                for (Type t = n.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object value = f.GetValue(n) as Object, mapped;
                        if (value != null && map.TryGetValue(value, out mapped))
                            f.SetValue(n, mapped);
                    }
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        internal Component Clone()
        {
            Component c = (Component)MemberwiseClone();
            if (c is MonoBehaviour m)
                m.awoken = m.onEnabled = m.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles;

        public Vector3 localPosition { get { return position; } set { position = value; } }

        /// <summary>
        /// The angles are added straight to eulerAngles, unlike Unity, which composes the rotation
        /// about the object's own axes.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
        }

        public void LookAt(Vector3 worldPosition)
        {
            double x = worldPosition.x - position.x, y = worldPosition.y - position.y, z = worldPosition.z - position.z;
            eulerAngles = new Vector3((float)(-Math.Atan2(y, Math.Sqrt(x * x + z * z)) * 180 / Math.PI), (float)(Math.Atan2(x, z) * 180 / Math.PI), 0);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, onEnabled, started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Runs the coroutine up to its first yield now; the player loop goes on with it.
        public void StartCoroutine(string methodName)
        {
            new Pending { owner = this, routine = (IEnumerator)Send(methodName) }.Resume();
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.pending.Add(new Pending { owner = this, method = methodName, at = Time.time + time });
        }

        internal object Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method == null ? null : method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    // A coroutine or an Invoke waiting for its time.
    class Pending
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal float at;

        internal void Resume()
        {
            PlayerLoop.pending.Remove(this);
            if (method != null)
            {
                owner.Send(method);
                return;
            }
            if (!routine.MoveNext() || !owner.onEnabled)
                return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            at = Time.time + (wait != null ? wait.seconds : 0);
            PlayerLoop.pending.Add(this);
        }
    }

    // What the host calls to run the scene, a frame at a time.
    public static class PlayerLoop
    {
        public const float step = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> pending = new List<Pending>();
        // Runs after the scripts' Update, as the tween library does.
        public static event Action afterUpdate;
        static int frames;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--)
                Frame();
        }

        public static void Frame()
        {
            frames++;
            // Every frame lasts exactly step seconds here, unlike Unity, where deltaTime follows
            // real elapsed time.
            Time.deltaTime = step;
            Time.time = frames * step;
            foreach (GameObject go in objects.ToArray())
                if (go.activeSelf)
                    go.Wake();
            foreach (MonoBehaviour m in Live())
                if (m.onEnabled && !m.started)
                {
                    m.started = true;
                    m.Send("Start");
                }
            Send("Update");
            if (afterUpdate != null)
                afterUpdate();
            foreach (Pending p in pending.ToArray())
                if (pending.Contains(p) && p.at <= Time.time)
                    p.Resume();
            Send("LateUpdate");
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour m in Live())
                if (m.onEnabled && m.started)
                    m.Send(message);
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                foreach (Component c in go.components)
                    if (c is MonoBehaviour m && m.onEnabled)
                        live.Add(m);
            return live;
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

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)Math.PI / 180f;

        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Logs the address instead of opening it, unlike Unity.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }
    }

    public static class PlayerPrefs
    {
        public static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return saved.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            integers.TryGetValue(name, out value);
            return value;
        }
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            Debug.Log("AudioSource " + name + " plays");
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    // The sign-in service: it answers yes unless a test's own call sets signInAccepted to false.
    public static class Social
    {
        public static bool signInAccepted = true;
        public static readonly SocialPlatforms.ILocalUser localUser = new LocalUser();

        public static void LoadAchievements(Action<SocialPlatforms.IAchievement[]> callback)
        {
            Debug.Log("Social: achievements loaded");
            callback(new SocialPlatforms.IAchievement[0]);
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Social: leaderboard UI shown");
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("Social: achievements UI shown");
        }

        class LocalUser : SocialPlatforms.ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                callback(signInAccepted);
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface IAchievement
    {
    }
}
