// Stands in for the Unity engine's object model: UnityEngine.Object, GameObject, Component,
// Behaviour, Transform and RectTransform (hierarchy by name, components, activation, lookups).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed object (or one from before Engine.Reset) compares
    /// equal to null.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        internal readonly int generation = Engine.generation;
        private string objectName = "";

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return objectName; }
        internal virtual void SetName(string value) { objectName = value; }

        internal static bool Alive(Object o)
        {
            return (object)o != null && !o.destroyed && o.generation == Engine.generation;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = Alive(a), aliveB = Alive(b);
            if (!aliveA || !aliveB)
            {
                return !aliveA && !aliveB;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return Alive(o); }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            return (other == null || o != null) && this == o;
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>Destroys the object at the end of the frame, or after t seconds.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (Alive(obj))
            {
                Engine.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Engine.now + t));
            }
        }

        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }

        /// <summary>Keeps the object's root GameObject across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (Alive(go))
            {
                go.transform.root.gameObject.persistent = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.FindObjects(type).FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.FindObjects(typeof(T)).Cast<T>().ToArray();
        }

        /// <summary>Copies a GameObject (or a component's GameObject) with its children and components.</summary>
        public static Object Instantiate(Object original)
        {
            return Engine.Instantiate(original);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Instantiate(original);
        }
    }

    /// <summary>A named object in the hierarchy holding components; its transform is a RectTransform.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool persistent;
        private readonly RectTransform rectTransform;

        public GameObject(string name)
        {
            this.name = name;
            // Every GameObject made here gets a RectTransform, even outside a Canvas, unlike
            // Unity, where new GameObject(name) gets a plain Transform until a RectTransform is
            // added.
            rectTransform = new RectTransform();
            rectTransform.go = this;
            components.Add(rectTransform);
            Engine.roots.Add(this);
        }

        public Transform transform { get { return rectTransform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!Alive(this))
                {
                    return false;
                }
                Transform t = rectTransform;
                for (; t.parentTransform != null; t = t.parentTransform)
                {
                    if (!t.go.active)
                    {
                        return false;
                    }
                }
                return t.go.active;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            Engine.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform) || type == typeof(RectTransform))
            {
                return rectTransform;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                Engine.behaviours.Add(mb);
                Engine.Refresh(mb);
            }
            return c;
        }

        /// <summary>
        /// The first component of the type; an engine component (UI, AudioSource ...) that is
        /// missing is added, as the unwritten scene would have it.
        /// </summary>
        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            Component c = Existing(type);
            if (c == null && Engine.AddsOnLookup(type))
            {
                c = AddComponent(type);
            }
            return c;
        }

        internal Component Existing(Type type)
        {
            return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>Calls the named method (private too) on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
            {
                if (!mb.destroyed)
                {
                    received |= Engine.Call(mb, methodName, value);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// The active object at the path ("Canvas/Panel/Text"). A path that does not exist yet is
        /// created (standing in for the unwritten scene); an inactive one gives null.
        /// </summary>
        public static GameObject Find(string name)
        {
            Transform t = Engine.FindPath(null, name, true);
            return t == null ? null : t.gameObject;
        }
    }

    /// <summary>Something attached to a GameObject.</summary>
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }

        public Transform transform { get { return go == null ? null : go.transform; } }

        internal override string GetName() { return go == null ? base.GetName() : go.name; }

        internal override void SetName(string value)
        {
            if (go == null)
            {
                base.SetName(value);
            }
            else
            {
                go.name = value;
            }
        }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
    }

    /// <summary>A component that can be enabled and disabled.</summary>
    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag != value)
                {
                    enabledFlag = value;
                    if (this is MonoBehaviour)
                    {
                        Engine.Refresh((MonoBehaviour)this);
                    }
                }
            }
        }

        public bool isActiveAndEnabled { get { return enabledFlag && go != null && go.activeInHierarchy; } }
    }

    /// <summary>Position, scale and place in the hierarchy (rotation is not modelled).</summary>
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        internal Transform() { }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentTransform != null)
                {
                    t = t.parentTransform;
                }
                return t;
            }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
            set { localPosition = parentTransform == null ? value : Divide(value - parentTransform.position, parentTransform.lossyScale); }
        }

        public int childCount { get { return children.Count; } }

        public void SetParent(Transform p) { SetParent(p, true); }

        /// <summary>Moves under p (null: to the scene root); by default keeps the world position and scale.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 worldPosition = position, worldScale = lossyScale;
            Attach(p);
            if (worldPositionStays)
            {
                position = worldPosition;
                localScale = p == null ? worldScale : Divide(worldScale, p.lossyScale);
            }
            Engine.RefreshTree(go);
        }

        internal void Attach(Transform p)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                Engine.roots.Remove(go);
            }
            parentTransform = p;
            if (p != null)
            {
                p.children.Add(this);
            }
            else
            {
                Engine.roots.Add(go);
            }
        }

        /// <summary>
        /// The descendant at the relative path, active or not (as Unity); a path that does not
        /// exist yet is created.
        /// </summary>
        public Transform Find(string name) { return Engine.FindPath(this, name, true); }

        public Transform FindChild(string name) { return Find(name); }

        private static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }
    }

    /// <summary>The uGUI transform (centred anchors and pivot): size and rect.</summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        public Rect rect { get { return new Rect(sizeDelta.x, sizeDelta.y); } }
    }
}
