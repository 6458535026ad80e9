// Stand-in for the Unity engine (not Unity itself): a plain object tree, components, scripts and
// coroutines, written from what the game scripts and the example host call. Engine.Frame plays
// the engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base of everything in the scene and of assets; false in a test once destroyed.</summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, map);
            copy.transform.localPosition = source.transform.position;
            foreach (Component component in map.Values.OfType<Component>())
            {
                RemapFields(component, map);
            }
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform root = copy is GameObject go ? go.transform : ((Component)(Object)copy).transform;
            root.position = position;
            root.localRotation = rotation;
            return copy;
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform.GetType()) { tag = source.tag };
            copy.activeSelfValue = source.activeSelf;
            copy.transform.CopyFrom(source.transform);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.MemberwiseClone();
                copy.Attach(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                Clone(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        /// <summary>Points a copied script's fields that named the original tree at the copy.</summary>
        static void RemapFields(Component component, Dictionary<Object, Object> map)
        {
            for (Type type = component.GetType(); type.Assembly != typeof(Object).Assembly; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(component) is Object value && map.TryGetValue(value, out Object copy))
                    {
                        field.SetValue(component, copy);
                    }
                }
            }
        }

        /// <summary>
        /// Destruction here is immediate: the object leaves the scene and tests false at once, and
        /// a GameObject is also unparented. Unity defers destruction to the end of the current
        /// frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.SetParent(null, false);
                go.DestroyTree();
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
                Engine.behaviours.Remove(component as MonoBehaviour);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, typeof(Transform)) { }

        /// <summary>With typeof(RectTransform) the object gets a RectTransform as its Transform.</summary>
        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            // Of the given types only RectTransform is looked at. Unity also adds a component for
            // each other type listed.
            transform = componentTypes.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes. Unity also calls OnEnable or OnDisable on the object's
            // scripts.
            activeSelfValue = value;
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            component.destroyed = false;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                behaviour.ResetState();
                Engine.behaviours.Add(behaviour);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>Depth first, this object first; inactive objects and their children are skipped.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            if (!activeSelfValue)
            {
                return new T[0];
            }
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public static GameObject Find(string name)
        {
            // Names are compared whole, so a name with slashes finds nothing here, unlike Unity,
            // which reads it as a path.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }

        /// <summary>Calls the named method, with one argument, on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                // A script without the method is passed over silently. By default Unity logs an
                // error when no script receives the message.
                Engine.FindMethod(behaviour.GetType(), methodName, 1)?.Invoke(behaviour, new[] { value });
            }
        }

        internal void DestroyTree()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Component component in components)
            {
                component.destroyed = true;
                Engine.behaviours.Remove(component as MonoBehaviour);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.DestroyTree();
            }
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
    }

    /// <summary>Position is the parent's position plus the local one (translation only).</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion localRotation
        {
            get { return Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z); }
            set { localEulerAngles = value.eulerAngles; }
        }

        internal virtual void CopyFrom(Transform source)
        {
            localPosition = source.localPosition;
            localScale = source.localScale;
            localEulerAngles = source.localEulerAngles;
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
        }

        public Transform GetChild(int index) { return children[index]; }

        public Transform Find(string childName)
        {
            // Only direct children are searched by name, unlike Unity, where a slash-separated
            // path descends through the hierarchy.
            return children.FirstOrDefault(c => c.name == childName);
        }

        public Transform FindChild(string childName) { return Find(childName); }

        public void Rotate(Vector3 axis, float angle)
        {
            // The angle is added to the Euler angles one axis at a time. Unity instead composes a
            // rotation about the axis.
            localEulerAngles = localEulerAngles + axis * angle;
        }
    }

    public class RectTransform : Transform
    {
        public Rect rect;

        public Vector2 anchoredPosition { get { return localPosition; } }

        internal override void CopyFrom(Transform source)
        {
            base.CopyFrom(source);
            rect = ((RectTransform)source).rect;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Scripts: Awake, Start, Update and LateUpdate are called by Engine.Frame.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal void ResetState()
        {
            awoken = started = false;
            coroutines = new List<Coroutine>();
        }

        public static void print(object message) { Debug.Log(message); }

        /// <summary>Runs the routine up to its first yield now, the rest in later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            Engine.Step(coroutine);
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName, 0).Invoke(this, null));
        }

        public void StopAllCoroutines()
        {
            coroutines.ForEach(c => c.done = true);
            coroutines.Clear();
        }
    }

    /// <summary>The host's side of the engine: the frame loop and a reset of the scene.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static int frameCount;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Every object of the scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            Resources.assets.Clear();
            Input.touch = null;
            Time.time = 0;
        }

        /// <summary>A method of that name and parameter count, of the type or a base class, any access.</summary>
        public static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            if (!methods.TryGetValue((type, name, parameterCount), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameterCount);
                }
                methods[(type, name, parameterCount)] = method;
            }
            return method;
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return behaviours.ToList().Where(b => !b.destroyed && b.gameObject.activeInHierarchy);
        }

        static void Call(MonoBehaviour behaviour, string name)
        {
            if (!behaviour.destroyed)
            {
                FindMethod(behaviour.GetType(), name, 0)?.Invoke(behaviour, null);
            }
        }

        internal static void Step(Coroutine coroutine)
        {
            if (coroutine.done || !coroutine.routine.MoveNext())
            {
                coroutine.done = true;
                return;
            }
            coroutine.frame = frameCount;
            // Any yielded value other than WaitForSeconds resumes the next frame, so a yielded
            // coroutine or enumerator is not waited for as it is in Unity.
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        /// <summary>
        /// One frame: pending Awake then Start of active scripts, then Update, coroutines and
        /// LateUpdate of active, enabled scripts.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            bool pending = true;
            while (pending)
            {
                // Awake of a new script waits for the next Frame here. Unity calls it as soon as
                // the script is added to or instantiated on an active object.
                List<MonoBehaviour> toAwake = Running().Where(b => !b.awoken).ToList();
                toAwake.ForEach(b => { b.awoken = true; Call(b, "Awake"); });
                List<MonoBehaviour> toStart = Running().Where(b => !b.started && b.enabled).ToList();
                toStart.ForEach(b => { b.started = true; Call(b, "Start"); });
                pending = toAwake.Count + toStart.Count > 0;
            }
            foreach (MonoBehaviour behaviour in Running().Where(b => b.enabled))
            {
                Call(behaviour, "Update");
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToList())
                {
                    if (coroutine.frame < frameCount && Time.time >= coroutine.resumeAt)
                    {
                        Step(coroutine);
                    }
                }
                behaviour.coroutines.RemoveAll(c => c.done);
            }
            foreach (MonoBehaviour behaviour in Running().Where(b => b.enabled))
            {
                Call(behaviour, "LateUpdate");
            }
            Input.EndFrame();
        }
    }
}
