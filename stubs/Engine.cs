// Stand-in for the Unity engine (UnityEngine): a plain host, not a rebuilt engine, that runs the
// scripts, with only the members that src/, the example and the tests call. This file: objects,
// their lifecycle and coroutines, and Engine, the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661 // == and != compare as the engine does; Equals stays by reference

namespace UnityEngine
{
    /// <summary>The host's side: runs frames, and starts afresh as a new run of the game would.</summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        static int frame;

        /// <summary>Each frame wakes what AddComponent left pending, then runs Start, Update and coroutines.</summary>
        public static void Frames(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                Time.time = frame * FrameTime;
                List<MonoBehaviour> behaviours = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
                behaviours.ForEach(b => b.Refresh());
                foreach (MonoBehaviour b in behaviours.Where(b => b.on && !b.started))
                {
                    b.started = true;
                    b.Call("Start");
                }
                foreach (MonoBehaviour b in behaviours.Where(b => b.on && b.started)) b.Call("Update");
                foreach (MonoBehaviour b in behaviours) b.RunCoroutines();
                frame++;
            }
        }

        public static void Reset()
        {
            foreach (GameObject g in GameObject.all)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            GameObject.all.Clear();
            frame = 0;
            Time.time = 0;
            PlayerPrefs.values.Clear();
            SceneManagement.SceneManager.active = default;
            Advertisements.Advertisement.Reset();
            ChartboostSDK.Chartboost.Reset();
            Social.Reset();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// This is always 0.02, unlike Unity's deltaTime, which follows each frame's measured real
        /// duration.
        /// </summary>
        public static float deltaTime => Engine.FrameTime;
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object equals null and is false, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        /// <summary>The copy's references to the original's parts point at their copies; it wakes at once.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = GameObject.Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>())
                for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(b);
                        if (value is Object[] array)
                        {
                            value = array = (Object[])array.Clone();
                            for (int i = 0; i < array.Length; i++)
                                if (array[i] is not null) array[i] = map.GetValueOrDefault(array[i], array[i]);
                        }
                        f.SetValue(b, value is Object o ? map.GetValueOrDefault(o, o) : value);
                    }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Refresh();
            return copy;
        }

        /// <summary>At once: OnDisable runs, then the object and its children are null.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject can be destroyed here: the cast throws for a component, whereas
            // Unity's Destroy removes just that component.
            var g = (GameObject)obj;
            if (!g) return;
            g.transform.parent = null;
            List<GameObject> tree = g.Tree();
            // Only OnDisable runs, never OnDestroy, which Unity also calls on each destroyed
            // script; Unity also defers the destruction to the end of the frame.
            tree.ForEach(d => d.components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Refresh(false)));
            foreach (GameObject d in tree)
            {
                d.destroyed = true;
                d.components.ForEach(c => c.destroyed = true);
                GameObject.all.Remove(d);
            }
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new();
        internal readonly List<Component> components = new();
        internal bool kept;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Refresh();
        }

        internal void Refresh() => Tree().ForEach(g => g.components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Refresh()));

        internal List<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this).ToList();

        /// <summary>It wakes with the next frame, as a loading scene's components do.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs Awake and OnEnable inside AddComponent when the object is active; here
            // the component waits for a Refresh from the next Frames call, SetActive or
            // Instantiate.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) received |= b.Call(methodName);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        internal static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components)
            {
                Component k = c.Clone();
                k.gameObject = copy;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, on, started;
        List<(IEnumerator routine, float resumeAt)> routines = new();

        public void StartCoroutine(IEnumerator routine)
        {
            // A yield that is not WaitForSeconds resumes at the current time, so a coroutine
            // started in Start or Update continues in the same frame's RunCoroutines pass, unlike
            // Unity, where yield return null waits for the next frame.
            if (routine.MoveNext()) routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal void RunCoroutines()
        {
            foreach (var r in routines.ToList())
                if (on && Time.time >= r.resumeAt && routines.Remove(r)) StartCoroutine(r.routine);
        }

        internal void Refresh(bool alive = true)
        {
            bool active = alive && gameObject.activeInHierarchy;
            if (active == on) return;
            on = active;
            if (active)
            {
                if (!awoken)
                {
                    awoken = true;
                    Call("Awake");
                }
                Call("OnEnable");
            }
            else
            {
                routines.Clear();
                Call("OnDisable");
            }
        }

        internal bool Call(string method)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            return m != null;
        }

        internal override Component Clone()
        {
            var b = (MonoBehaviour)base.Clone();
            b.awoken = b.on = b.started = false;
            b.routines = new();
            return b;
        }
    }

    /// <summary>No scale.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 up => rotation * new Vector3(0, 1, 0);
        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
