// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, ScriptableObject and StateMachineBehaviour. Written for this project from the
// way its scripts call the engine; it is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        // As in Unity, a destroyed object compares equal to null and converts to false.
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
            {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Clone(original, null, false);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Clone(original, null, false);
            Transform t = TransformOf(copy);
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return Clone(original, parent, worldPositionStays);
        }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.Destroy(obj, t);
        }

        /// <summary>
        /// The root of the target's hierarchy is found and kept, so a child's whole tree survives
        /// loading; Unity keeps only root objects and, for a child, logs a warning and keeps
        /// nothing.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = TransformOf(target);
            while (t.parentTransform != null)
            {
                t = t.parentTransform;
            }
            t.gameObject.keptOnLoad = true;
        }

        static Transform TransformOf(Object o)
        {
            return o is GameObject go ? go.transform : ((Component)o).transform;
        }

        // Copies the original's whole GameObject, named "<name>(Clone)": children, tag, layer,
        // active state and every component with its field values (a readonly field keeps the
        // copy's own). References into the copied hierarchy are pointed at the copies; references
        // outside it are kept.
        static T Clone<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            GameObject source = TransformOf(original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            if (parent != null && !worldPositionStays)
            {
                copy.transform.SetParent(parent, false);
            }
            else
            {
                copy.transform.localPosition = source.transform.position;
                copy.transform.localRotation = source.transform.rotation;
                copy.transform.SetParent(parent, true);
            }
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelf = source.activeSelf;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        /// <summary>
        /// Every instance field that is not readonly is copied, private and [NonSerialized] ones
        /// included, where Unity copies only serialized fields and leaves the rest at their initial
        /// values; a List or other class-typed value ends up shared by original and copy, where
        /// Unity gives the copy its own serialized list.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsInitOnly)
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped))
            {
                return mapped;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            return value;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;

        public Transform transform { get; }
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Engine.objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool active
        {
            get { return activeSelf; }
            set { SetActive(value); }
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes; Unity also calls OnEnable or OnDisable on the behaviours of the
        /// object and its active children.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (GetComponent(need.type) == null)
                {
                    AddComponent(need.type);
                }
            }
            return Attach((Component)Activator.CreateInstance(type, true));
        }

        Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T one)
                {
                    found.Add(one);
                }
            }
            return found.ToArray();
        }

        // Finds an active object by name, or by a path of names such as "Player/sound/WoodBreakSound".
        public static GameObject Find(string name)
        {
            // Splitting on '/' leaves an empty first name for a leading slash, which a root object
            // never matches, so "/Player" finds nothing here where Unity finds the root named
            // Player.
            string[] path = name.Split('/');
            foreach (GameObject go in Engine.Live())
            {
                if (go.activeInHierarchy && go.Matches(path, path.Length - 1))
                {
                    return go;
                }
            }
            return null;
        }

        bool Matches(string[] path, int last)
        {
            if (name != path[last])
            {
                return false;
            }
            Transform up = transform.parentTransform;
            return last == 0 || (up != null && up.gameObject.Matches(path, last - 1));
        }

        /// <summary>
        /// An undefined tag just gives null here; Unity throws a UnityException for it.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.Live())
            {
                if (go.activeInHierarchy && go.tag == tag)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Inactive objects in the chain are searched too; Unity's GetComponentInParent skips them
        /// unless told to include inactive ones.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parentTransform)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so changing it calls no OnEnable or OnDisable, as Unity's enabled
        /// property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
            return new Coroutine();
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.FindMessage(GetType(), methodName);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopAllCoroutines()
        {
            Engine.StopRoutines(this);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Later(this, methodName, time);
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class StateMachineBehaviour : ScriptableObject
    {
    }

    public sealed class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped; Unity's attribute keeps it in a header field.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
