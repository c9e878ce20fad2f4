// Stand-in for Unity's object model (UnityEngine.dll): Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and the script attributes. A destroyed object compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed;
            bool bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return this == (o as Object); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object Instantiate(Object original) { return Prefab.Instantiate(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Prefab.Instantiate(original, position, rotation);
        }
        public static void Destroy(Object obj) { Engine.Destroy(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }
        /// <summary>
        /// Returns only the name; Unity appends the type in parentheses, as in "Cube
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Newtonsoft.Json.Linq.JObject prefab;     // set on a template from Resources
        internal bool keep, everActive;
        bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (inScene) Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            if (active == value) return;
            // Turning an object off sends no OnDisable here, unlike Unity.
            active = value;
            if (value && activeInHierarchy) Engine.Activate(this);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return GetComponent(type, 0); }
        internal Component GetComponent(Type type, int index)
        {
            return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).Skip(index).FirstOrDefault();
        }
        public Component[] GetComponents() { return components.Where(c => !c.destroyed).ToArray(); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            }
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && Engine.building == 0) Engine.Awake(c);
            return c;
        }

        /// <summary>Finds an active object by name.</summary>
        public static GameObject Find(string name)
        {
            // Matches the whole name only; Unity also accepts a '/'-separated path through the
            // hierarchy.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>()
        {
            if (gameObject.activeInHierarchy)
            {
                T own = GetComponent<T>();
                if (own != null) return own;
            }
            foreach (Transform child in transform)
            {
                T found = child.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it sends no OnEnable or OnDisable, unlike Unity's property, and
        /// it only decides whether Engine sends Start, FixedUpdate and Update.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine { routine = routine, owner = this };
            Engine.Resume(co);
            return co;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal int frame;
    }

    public sealed class WaitForEndOfFrame { }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition { get; set; }
        Vector3 localEuler;
        public Vector3 localEulerAngles
        {
            get { return localEuler; }
            set { localEuler = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360)); }
        }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
            }
        }
        public Transform root { get { return _parent == null ? this : _parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        /// <summary>
        /// Only the parents' z turn is applied, so x and y angles never move a child, unlike
        /// Unity's full 3D rotation.
        /// </summary>
        float parentAngle { get { return _parent == null ? 0 : _parent.eulerAngles.z; } }
        Vector3 parentScale { get { return _parent == null ? new Vector3(1, 1, 1) : _parent.lossyScale; } }
        public Vector3 lossyScale
        {
            get { Vector3 p = parentScale; return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z); }
        }
        /// <summary>World position: the parent's position, z turn and scale applied (2D).</summary>
        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }
        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector2 r = Turn(new Vector2(p.x * s.x, p.y * s.y), eulerAngles.z);
            Vector3 o = position;
            return new Vector3(o.x + r.x, o.y + r.y, o.z + p.z * s.z);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, o = position;
            Vector2 r = Turn(new Vector2(p.x - o.x, p.y - o.y), -eulerAngles.z);
            return new Vector3(r.x / s.x, r.y / s.y, (p.z - o.z) / s.z);
        }
        internal static Vector2 Turn(Vector2 v, float degrees)
        {
            double a = degrees * Mathf.Deg2Rad;
            return new Vector2((float)(v.x * Math.Cos(a) - v.y * Math.Sin(a)), (float)(v.x * Math.Sin(a) + v.y * Math.Cos(a)));
        }
        public Vector3 eulerAngles
        {
            get { return new Vector3(localEulerAngles.x, localEulerAngles.y, Mathf.Repeat(localEulerAngles.z + parentAngle, 360)); }
            set { localEulerAngles = new Vector3(value.x, value.y, value.z - parentAngle); }
        }
        public Quaternion rotation
        {
            get { return Quaternion.Euler(0, 0, eulerAngles.z); }
            // Only the z angle is kept; the x and y of the rotation set are dropped, unlike Unity.
            set { eulerAngles = new Vector3(0, 0, value.eulerAngles.z); }
        }
        /// <summary>The red axis: setting it turns the object about z to face that way.</summary>
        public Vector3 right
        {
            get { double a = eulerAngles.z * Mathf.Deg2Rad; return new Vector3((float)Math.Cos(a), (float)Math.Sin(a), 0); }
            set { eulerAngles = new Vector3(eulerAngles.x, eulerAngles.y, (float)(Math.Atan2(value.y, value.x) * Mathf.Rad2Deg)); }
        }
        public void Rotate(Vector3 euler)
        {
            // Adds Euler angles one by one, which matches Unity only for turns about z; Unity
            // composes x and y turns as rotations.
            localEulerAngles = localEulerAngles + euler;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        /// <summary>
        /// Takes a single type; Unity's attribute also has constructors for two and three types.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class HideInInspector : Attribute { }
}
