// Stand-in for the Unity engine's object model (UnityEngine): Object with the engine's fake null,
// GameObject, Component, Transform, Behaviour, MonoBehaviour, coroutines and the serialisation
// attributes. Plain code that runs the game's scripts through Host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Models the engine's objects on a destroyed flag: == and the bool conversion treat a
    /// destroyed Object as null, and component lookups skip destroyed entries. Each GameObject
    /// registers itself with Host and keeps its Transform as its first component. New components go
    /// to Host for field setup and, unless the object is an asset, to Host.Added. SetActive and
    /// Behaviour.enabled compare isActiveAndEnabled before and after a change to decide on OnEnable
    /// or OnDisable. Destroy, Instantiate and coroutines are passed on to Host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class Object
    {
        internal bool destroyed;
        public string name { get; set; } = "";

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) { return an && bn; }
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj, float t = 0f) { Host.QueueDestroy(obj, t); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            // The root of the hierarchy is marked whatever object is passed, so a child keeps its
            // whole tree; Unity applies this only to root objects and warns for others.
            if (go != null) { go.transform.root.gameObject.keepOnLoad = true; }
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Host.Clone(original, position, rotation, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Host.Clone(original, position, rotation, parent); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Host.Clone(original, null, null, parent); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isAsset;
        internal bool keepOnLoad;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.Register(this);
            foreach (Type t in components) { AddComponent(t); }
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) { return; }
            List<Behaviour> before = transform.GetComponentsInChildren<Behaviour>(true).Where(b => b.isActiveAndEnabled).ToList();
            activeSelfValue = value;
            foreach (Behaviour b in transform.GetComponentsInChildren<Behaviour>(true))
            {
                bool now = b.isActiveAndEnabled, was = before.Contains(b);
                if (was && !now) { Host.Send(b, "OnDisable"); }
                else if (!was && now && b.awoken) { Host.Send(b, "OnEnable"); }
                else if (b.gameObject.activeInHierarchy) { Host.Wake(b); }
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            Host.InitFields(c);
            components.Add(c);
            if (!isAsset) { Host.Added(c); }
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return transform.GetComponentsInChildren<T>(includeInactive); }

        public static GameObject Find(string name)
        {
            // Only the part after the last slash is matched against the names of active scene
            // objects, so a path such as a/b finds any active b; Unity follows the path down the
            // hierarchy.
            if (name.Contains("/")) { name = name.Substring(name.LastIndexOf('/') + 1); }
            return Host.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>
        /// An unknown tag simply gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Host.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public new string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return transform.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        internal bool awoken, started;
        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value) { return; }
                bool was = isActiveAndEnabled;
                enabledValue = value;
                if (awoken && was && !isActiveAndEnabled) { Host.Send(this, "OnDisable"); }
                else if (awoken && !was && isActiveAndEnabled) { Host.Send(this, "OnEnable"); }
            }
        }
        public bool isActiveAndEnabled { get { return enabledValue && owner != null && owner.activeInHierarchy; } }
    }

    public class ScriptableObject : Object { }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly string methodName;
        internal object waitingOn;
        internal bool done;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            stack.Push(routine);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Host.FindMethod(GetType(), methodName);
            return Host.StartCoroutine(this, (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { null }), methodName);
        }
    }
}
