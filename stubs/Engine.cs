// Stands in for the Unity engine, which is the host of src/ and can't run here: objects, components,
// their messages, coroutines and the frame loop, with only what src/ calls. Frames.Run is the stand-in's
// own call that runs frames, as the host's loop would. No rendering, physics, sound device or editor.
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

        internal virtual bool Exists => !destroyed;

        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || ((a is null || !a.Exists) && (b is null || !b.Exists));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        // The object gets no more messages at once and leaves the scene at the end of the frame.
        public static void Destroy(Object obj) => obj.destroyed = true;

        // Clones the object and its components with their field values; a field that points at the
        // original's own GameObject, Transform or component points at the clone's counterpart.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.parent = parent;
            var counterparts = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance) { [original] = clone, [original.transform] = clone.transform };
            foreach (Component component in original.components.Skip(1))
                counterparts[component] = clone.Add((Component)Activator.CreateInstance(component.GetType()));
            foreach (var (from, to) in original.components.Zip(clone.components).Skip(1))
            {
                for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(from);
                        field.SetValue(to, value is Object own && counterparts.TryGetValue(own, out Object copy) ? copy : value);
                    }
                if (to is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
            }
            clone.Enable();
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            scene.Add(this);
        }

        // Its behaviours wake at the start of the next frame, before any Start.
        public T AddComponent<T>() where T : Component, new() => Add(new T());

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Deactivating ends the coroutines of its behaviours; activating runs OnEnable again.
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) Enable();
            else Coroutine.running.RemoveAll(c => c.owner.gameObject == this);
        }

        internal void Enable()
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                if (Exists && activeSelf) behaviour.Enable();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Exists => gameObject.Exists;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        // Disabling stops Update only; enabling again runs OnEnable.
        public bool enabled
        {
            get => isEnabled;
            set
            {
                bool wasEnabled = isEnabled;
                isEnabled = value;
                if (value && !wasEnabled && awoken && gameObject.activeSelf) Send("OnEnable");
            }
        }

        // Messages are found by name, private or public.
        internal object Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (enabled && Exists) Send("OnEnable");
        }

        public Coroutine StartCoroutine(IEnumerator routine) => new Coroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Send(methodName));
        public void StopCoroutine(Coroutine routine) => routine.Stop();
    }

    // Runs at once up to its first yield, then resumes once a frame when what it yielded is met.
    public class Coroutine
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        int frame;
        Func<bool> ready;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            running.Add(this);
            Step();
        }

        internal void Stop() => running.Remove(this);

        internal void Resume()
        {
            if (!running.Contains(this)) return;
            if (!owner.Exists || !owner.gameObject.activeSelf) Stop();
            else if (Time.frameCount > frame && (ready == null || ready())) Step();
        }

        void Step()
        {
            if (!routine.MoveNext())
            {
                Stop();
                return;
            }
            frame = Time.frameCount;
            double end = Time.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            ready = routine.Current is WaitUntil until ? until.predicate : () => Time.now >= end - 1e-4;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
    }

    public static class Time
    {
        internal static double now;
        internal static int frameCount;
        public static float deltaTime { get; private set; }

        internal static void Advance(float step)
        {
            deltaTime = step;
            now += step;
            frameCount++;
        }
    }

    // The stand-in's own call: the host's loop, driven by the caller.
    public static class Frames
    {
        // Runs frames of `step` seconds of game time until `seconds` have passed. A frame: Awake and
        // OnEnable of behaviours not yet awake, Start of new ones, Update, coroutines, then the
        // destroyed objects leave.
        public static void Run(float seconds, float step = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--)
            {
                Time.Advance(step);
                foreach (MonoBehaviour b in Live()) if (!b.awoken && Runs(b)) b.Enable();
                foreach (MonoBehaviour b in Live()) if (!b.started && b.enabled && Runs(b))
                {
                    b.started = true;
                    b.Send("Start");
                }
                foreach (MonoBehaviour b in Live()) if (b.started && b.enabled && Runs(b)) b.Send("Update");
                foreach (Coroutine c in Coroutine.running.ToList()) c.Resume();
                GameObject.scene.RemoveAll(g => g.destroyed);
            }
        }

        static List<MonoBehaviour> Live() => GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        static bool Runs(MonoBehaviour b) => b.Exists && b.gameObject.activeSelf;
    }

    public class HideInInspector : Attribute { }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
