// Stand-in for the Unity engine's core (not Unity itself): objects, components and the frame loop
// that sends the scripts their messages (Awake, OnEnable, Start, Update, LateUpdate), Invoke timers
// and coroutines. Physics, rendering and sound are not simulated; a host (the example or a test)
// builds the scene in code and calls Engine.Frame to advance the game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (bool)a || (bool)b ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destruction happens at once and sends no OnDisable or OnDestroy. Unity delays it until
        /// after the current Update loop and sends both messages.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
                foreach (Component c in go.components) c.destroyed = true;
                Engine.objects.Remove(go);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
            if (obj) obj.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// On activation, only behaviours that have already had Awake get OnEnable; the rest get
        /// Awake on the next Frame, whereas Unity runs Awake at once. Deactivation sends no
        /// OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            active = value;
            if (!wasActive && activeInHierarchy)
                foreach (Behaviour b in components.OfType<Behaviour>().Where(b => b.awake && b.enabled).ToList()) Engine.Send(b, "OnEnable");
        }

        /// <summary>
        /// No Awake is sent here; it waits for the next Frame, while Unity calls Awake during
        /// AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>
        /// A method that no behaviour has is skipped silently, whereas Unity's default options log
        /// an error for a message with no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Behaviour b in components.OfType<Behaviour>().ToList()) Engine.Send(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public new string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awake, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => Engine.timers.Add((this, methodName, Time.time + time));

        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Engine.Coroutine { owner = this, routine = routine };
            if (coroutine.Step()) Engine.coroutines.Add(coroutine);
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Positions are world positions that are not tied to the parent, so moving a parent leaves
        /// its children where they are, unlike Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        // No hierarchy of rotations is kept, so the local rotation is the rotation.
        public Quaternion localRotation { get => rotation; set => rotation = value; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    /// <summary>
    /// Does Unity's part of running the scripts: Frame advances the game by one frame.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> timers = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frameCount;

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;
            public int frame;

            public bool Step()
            {
                if (!routine.MoveNext()) return false;
                frame = frameCount;
                // Anything yielded other than WaitForSeconds, such as an AsyncOperation or another
                // IEnumerator, waits just one frame here, while Unity waits for it to finish.
                resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
                return true;
            }
        }

        internal static void Send(Behaviour target, string message, object value = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
                methods[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        static List<Behaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).ToList();

        /// <summary>Sends the message to every started, enabled behaviour of an active object.</summary>
        static void SendToRunning(string message)
        {
            foreach (Behaviour b in Live())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
        }

        /// <summary>Runs one frame of the given length in seconds, scaled by Time.timeScale.</summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (GameObject o in objects.ToList())
                foreach (Behaviour b in o.components.OfType<Behaviour>().ToList())
                    if (!b.awake && o.activeInHierarchy)
                    {
                        b.awake = true;
                        Send(b, "Awake");
                        if (b.enabled && o.activeInHierarchy) Send(b, "OnEnable");
                    }
            foreach (Behaviour b in Live())
                if (b.awake && b.enabled && !b.started && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
            SendToRunning("Update");
            foreach (var timer in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
            {
                timers.Remove(timer);
                if (timer.target) Send(timer.target, timer.method);
            }
            foreach (Coroutine c in coroutines.Where(c => c.frame < frameCount && c.resumeAt <= Time.time).ToList())
                if (!c.owner || !c.owner.gameObject.activeInHierarchy || !c.Step()) coroutines.Remove(c);
            SendToRunning("LateUpdate");
            foreach (AsyncOperation load in loads.ToList())
            {
                load.progress = Math.Min(0.9f, load.progress + 0.3f);
                if (load.progress < 0.9f) continue;
                loads.Remove(load);
                SceneManagement.SceneManager.LoadScene(load.sceneIndex);
                load.isDone = true;
            }
        }

        /// <summary>Runs frames of 1/50 s each for the given number of seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 50); i++) Frame(0.02f);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal int sceneIndex;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
