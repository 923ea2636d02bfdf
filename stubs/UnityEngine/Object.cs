// Stand-in for the game engine's object model (UnityEngine): Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform, with only the members the game's scripts call.
// The lifecycle behind them (Awake, OnEnable, Start, steps, coroutines) lives in EngineHost.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Engine objects keep their state in plain fields and hand creation, destruction, activation
    /// changes and coroutines to EngineHost. GameObject's constructor registers the object with
    /// EngineHost and gives it its Transform as first component. SetActive and enabled call
    /// EngineHost.Refresh only on a real change; SetParent calls it on every call.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute { }

    public class Object
    {
        internal bool destroyed;
        string _name = "";

        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>False for a missing or destroyed object, as the engine answers.</summary>
        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned in this stub, because a component passed in fails
            // the cast with InvalidCastException; Unity clones that component's object and returns
            // the matching component.
            return EngineHost.Instantiate((GameObject)original, position, rotation);
        }

        public static void Destroy(Object obj) { EngineHost.Destroy(obj); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool asset;
        readonly Transform _transform;

        public string tag = "Untagged";

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            _transform = new Transform { owner = this };
            components.Add(_transform);
            EngineHost.objects.Add(this);
        }

        public Transform transform { get { return _transform; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (_transform.parentTransform == null || _transform.parentTransform.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            EngineHost.Refresh(this);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        /// <summary>This object's components, then its children's, depth first; only those on active objects.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            if (!activeInHierarchy) return found.ToArray();
            found.AddRange(components.OfType<T>());
            foreach (Transform child in _transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new() { return (T)EngineHost.AddComponent(this, typeof(T)); }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                EngineHost.Refresh(owner);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// This stub returns nothing, unlike Unity, which returns a Coroutine handle that
        /// StopCoroutine accepts; here only StopAllCoroutines ends a routine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { EngineHost.StartCoroutine(this, routine); }
        public void StopAllCoroutines() { EngineHost.StopCoroutines(this); }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get { return parentTransform; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            EngineHost.Refresh(owner);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
