// Stands in for the Unity engine's player loop: scene loading, object lifetimes, message
// dispatch by name, coroutines, Instantiate and hierarchy lookups. Driven by the player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>
    /// The engine's internals the player and the scene table drive: Reset, LoadSceneNow, Frame.
    /// </summary>
    public static class Engine
    {
        private const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static int generation;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        internal static double now;
        internal static int frameCount;
        internal static bool deferring;
        internal static string pendingScene;

        /// <summary>Name of the scene loaded last.</summary>
        public static string SceneName { get; private set; } = "";

        /// <summary>True while a SceneManager.LoadScene waits for the end of the frame.</summary>
        public static bool ScenePending { get { return pendingScene != null; } }

        /// <summary>True while an enabled component waits for its Start (runs in the next frame).</summary>
        public static bool StartPending { get { return behaviours.Any(mb => Object.Alive(mb) && mb.running && !mb.started); } }

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// Destroys every object (all then compare equal to null), forgets the PlayerPrefs cache and
        /// the loaded resources, and resets time and input.
        /// </summary>
        public static void Reset()
        {
            deferring = false;
            foreach (GameObject go in roots.ToArray())
            {
                DestroyNow(go);
            }
            generation++;
            roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            SceneName = "";
            QuitRequested = false;
            now = 0;
            frameCount = 0;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.ClearCache();
            Resources.ClearCache();
        }

        /// <summary>
        /// Unloads the scene (objects not kept by DontDestroyOnLoad), builds the named one with
        /// SceneTable.Build and then runs Awake and OnEnable of its active components.
        /// </summary>
        public static void LoadSceneNow(string name)
        {
            pendingScene = null;
            foreach (GameObject go in roots.ToArray())
            {
                if (!go.persistent)
                {
                    DestroyNow(go);
                }
            }
            SceneName = name;
            Debug.Log("[scene] " + name);
            bool built = true;
            deferring = true;
            try
            {
                built = SceneTable.Build(name);
            }
            catch (Exception e)
            {
                ReportException(e);
            }
            finally
            {
                deferring = false;
            }
            if (!built)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded");
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                Refresh(mb);
            }
            DestroyDue();
        }

        /// <summary>
        /// One frame of 0.02 s: input edges, Start of new components, FixedUpdate, Update,
        /// coroutines, destruction, then a pending scene load.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            Time.Advance();
            now += Time.deltaTime;
            Input.NextFrame();
            MonoBehaviour[] snapshot = behaviours.ToArray();
            foreach (MonoBehaviour mb in snapshot)
            {
                if (Object.Alive(mb) && mb.running && !mb.started)
                {
                    mb.started = true;
                    IEnumerator routine = Run(mb.messages.Start, mb, null) as IEnumerator;
                    if (routine != null)
                    {
                        StartCoroutine(mb, routine);
                    }
                }
            }
            foreach (MonoBehaviour mb in snapshot)
            {
                if (Object.Alive(mb) && mb.running && mb.started)
                {
                    // FixedUpdate runs exactly once per frame here, just before Update. Unity runs
                    // it zero or more times per frame to keep a fixed physics step.
                    Run(mb.messages.FixedUpdate, mb, null);
                }
            }
            foreach (MonoBehaviour mb in snapshot)
            {
                if (Object.Alive(mb) && mb.running && mb.started)
                {
                    Run(mb.messages.Update, mb, null);
                }
            }
            RunCoroutines();
            DestroyDue();
            if (pendingScene != null)
            {
                LoadSceneNow(pendingScene);
            }
            behaviours.RemoveAll(mb => !Object.Alive(mb));
            coroutines.RemoveAll(co => co.done);
        }

        /// <summary>Prints "[exception] Type: message" and the first stack line (the engine goes on).</summary>
        public static void ReportException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            string first = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0);
            Debug.Log("[exception] " + e.GetType().Name + ": " + e.Message + (first == null ? "" : "\n  " + first));
        }

        /// <summary>Hierarchy path of the object ("Canvas/Panel/Text").</summary>
        public static string PathOf(GameObject go)
        {
            string path = go.name;
            for (Transform t = go.transform.parentTransform; t != null; t = t.parentTransform)
            {
                path = t.name + "/" + path;
            }
            return path;
        }

        /// <summary>Root objects of the loaded scene first, then the kept (DontDestroyOnLoad) ones.</summary>
        public static List<GameObject> SceneRootsFirst()
        {
            return roots.Where(r => !r.persistent).Concat(roots.Where(r => r.persistent)).ToList();
        }

        /// <summary>The object and its descendants, parents before children.</summary>
        public static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
            {
                foreach (GameObject g in Tree(child.go))
                {
                    yield return g;
                }
            }
        }

        /// <summary>The message methods a MonoBehaviour type defines (private too), found once per type.</summary>
        internal sealed class Messages
        {
            private static readonly Dictionary<Type, Messages> cache = new Dictionary<Type, Messages>();
            public MethodInfo Awake, OnEnable, Start, FixedUpdate, Update, OnDisable, OnDestroy;

            public static Messages For(Type type)
            {
                Messages m;
                if (!cache.TryGetValue(type, out m))
                {
                    m = new Messages
                    {
                        Awake = Find(type, "Awake"), OnEnable = Find(type, "OnEnable"), Start = Find(type, "Start"),
                        FixedUpdate = Find(type, "FixedUpdate"), Update = Find(type, "Update"),
                        OnDisable = Find(type, "OnDisable"), OnDestroy = Find(type, "OnDestroy")
                    };
                    cache[type] = m;
                }
                return m;
            }

            private static MethodInfo Find(Type type, string name)
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo mi = t.GetMethod(name, AllInstance, null, Type.EmptyTypes, null);
                    if (mi != null)
                    {
                        return mi;
                    }
                }
                return null;
            }
        }

        internal static object Run(MethodInfo mi, object target, object[] args)
        {
            if (mi == null)
            {
                return null;
            }
            try
            {
                return mi.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                ReportException(e);
                return null;
            }
        }

        /// <summary>Calls the named method (0 or 1 parameter, private too); false when there is none.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object value)
        {
            MethodInfo mi = FindMethod(mb.GetType(), name, value, false);
            if (mi == null)
            {
                return false;
            }
            Run(mi, mb, mi.GetParameters().Length == 0 ? null : new[] { value });
            return true;
        }

        internal static IEnumerator CallCoroutineMethod(MonoBehaviour mb, string name, object value)
        {
            MethodInfo mi = FindMethod(mb.GetType(), name, value, true);
            return mi == null ? null : Run(mi, mb, mi.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
        }

        private static MethodInfo FindMethod(Type type, string name, object value, bool coroutine)
        {
            List<MethodInfo> found = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                found.AddRange(t.GetMethods(AllInstance).Where(m => m.Name == name && !m.IsGenericMethodDefinition
                    && m.GetParameters().Length <= 1 && (!coroutine || m.ReturnType == typeof(IEnumerator))));
            }
            Func<MethodInfo, bool> takesValue = m => m.GetParameters().Length == 1
                && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
            if (value == null)
            {
                return found.FirstOrDefault(m => m.GetParameters().Length == 0) ?? found.FirstOrDefault(takesValue);
            }
            return found.FirstOrDefault(takesValue) ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
        }

        /// <summary>Runs Awake/OnEnable/OnDisable as the component's active and enabled state now asks.</summary>
        internal static void Refresh(MonoBehaviour mb)
        {
            if (deferring || !Object.Alive(mb) || mb.go == null)
            {
                return;
            }
            bool active = mb.go.activeInHierarchy;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                Run(mb.messages.Awake, mb, null);
                if (!Object.Alive(mb))
                {
                    return;
                }
                active = mb.go.activeInHierarchy;
            }
            bool on = active && mb.enabledFlag;
            if (on && !mb.running)
            {
                mb.running = true;
                Run(mb.messages.OnEnable, mb, null);
            }
            else if (!on && mb.running)
            {
                mb.running = false;
                Run(mb.messages.OnDisable, mb, null);
            }
            if (!active && coroutines.Count > 0)
            {
                StopCoroutines(co => co.owner == mb);
            }
        }

        internal static void RefreshTree(GameObject go)
        {
            if (deferring || go == null)
            {
                return;
            }
            foreach (GameObject g in Tree(go))
            {
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    Refresh(mb);
                }
            }
        }

        private static void DestroyDue()
        {
            List<KeyValuePair<Object, double>> due;
            while ((due = destroyQueue.Where(p => p.Value <= now + 1e-6).ToList()).Count > 0)
            {
                destroyQueue.RemoveAll(p => p.Value <= now + 1e-6);
                foreach (KeyValuePair<Object, double> p in due)
                {
                    DestroyNow(p.Key);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj))
            {
                return;
            }
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (component is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted.");
                return;
            }
            List<GameObject> tree = go != null ? Tree(go).ToList() : new List<GameObject>();
            List<MonoBehaviour> scripts = go != null
                ? tree.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()
                : (component as MonoBehaviour != null ? new List<MonoBehaviour> { (MonoBehaviour)component } : new List<MonoBehaviour>());
            foreach (MonoBehaviour mb in scripts.Where(m => m.running && Object.Alive(m)))
            {
                mb.running = false;
                Run(mb.messages.OnDisable, mb, null);
            }
            foreach (MonoBehaviour mb in scripts.Where(m => m.awoken && Object.Alive(m)))
            {
                Run(mb.messages.OnDestroy, mb, null);
            }
            obj.destroyed = true;
            if (component != null)
            {
                component.go.components.Remove(component);
                return;
            }
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            if (go != null)
            {
                go.transform.Attach(null);
                roots.Remove(go);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            if (owner.go == null || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in coroutines.Where(which))
            {
                co.done = true;
            }
        }

        // Runs the coroutine to its next yield and records what it waits for.
        private static void Step(Coroutine co)
        {
            co.waitFor = null;
            co.resumeTime = 0;
            co.resumeFrame = frameCount + 1;
            while (!co.done)
            {
                if (co.stack.Count == 0)
                {
                    co.done = true;
                    return;
                }
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    ReportException(e);
                    co.done = true;
                    return;
                }
                if (!more)
                {
                    co.stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator)
                {
                    co.stack.Push((IEnumerator)yielded);
                    continue;
                }
                if (yielded is WaitForSeconds)
                {
                    co.resumeTime = now + ((WaitForSeconds)yielded).seconds;
                }
                // Any other yielded value, WaitForEndOfFrame included, only waits for the next
                // frame here. Unity resumes WaitForEndOfFrame at the end of the current frame.
                co.waitFor = yielded as Coroutine;
                return;
            }
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done)
                {
                    continue;
                }
                if (!Object.Alive(co.owner) || !co.owner.go.activeInHierarchy)
                {
                    co.done = true;
                    continue;
                }
                if (co.waitFor != null ? !co.waitFor.done : frameCount < co.resumeFrame || now + 1e-6 < co.resumeTime)
                {
                    continue;
                }
                Step(co);
            }
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject root in roots.ToArray())
            {
                foreach (GameObject go in Tree(root))
                {
                    if (!go.activeInHierarchy)
                    {
                        continue;
                    }
                    if (type.IsInstanceOfType(go))
                    {
                        yield return go;
                    }
                    foreach (Component c in go.components.ToArray())
                    {
                        if (!c.destroyed && type.IsInstanceOfType(c))
                        {
                            yield return c;
                        }
                    }
                }
            }
        }

        /// <summary>Engine component types (UI, AudioSource ...) that GetComponent adds when missing.</summary>
        internal static bool AddsOnLookup(Type type)
        {
            // Unity's GetComponent returns null for a missing component rather than adding one.
            // Here a missing component of any concrete UnityEngine type is created on lookup
            // instead.
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Component)
                && type != typeof(Behaviour) && type != typeof(MonoBehaviour)
                && type.Namespace != null && type.Namespace.StartsWith("UnityEngine");
        }

        /// <summary>
        /// Looks a path up from the scene roots (under == null: active objects only) or under a
        /// transform (active or not). A missing path is created unless create is false; an empty
        /// segment ("a//b") matches nothing; a trailing '/' is ignored.
        /// </summary>
        internal static Transform FindPath(Transform under, string path, bool create)
        {
            if (path == null)
            {
                return null;
            }
            bool fromScene = under == null;
            if (fromScene && path.StartsWith("/"))
            {
                path = path.Substring(1);
            }
            if (path.EndsWith("/"))
            {
                path = path.Substring(0, path.Length - 1);
            }
            if (path.Length == 0)
            {
                return under;
            }
            string[] names = path.Split('/');
            if (names.Any(n => n.Length == 0))
            {
                return null;
            }
            List<Transform> top = fromScene ? SceneRootsFirst().Select(g => g.transform).ToList() : under.children;
            bool anywhere = fromScene && names.Length == 1;
            Transform hit = anywhere ? FindAnywhere(names[0], true) : Search(top, names, 0, fromScene);
            if (hit != null || !create)
            {
                return hit;
            }
            if ((anywhere ? FindAnywhere(names[0], false) : Search(top, names, 0, false)) != null)
            {
                return null;
            }
            Transform current = under;
            int i = 0;
            for (; i < names.Length; i++)
            {
                List<Transform> level = current == null ? top : current.children;
                Transform next = level.FirstOrDefault(t => t.name == names[i] && t.go.activeInHierarchy)
                    ?? level.FirstOrDefault(t => t.name == names[i]);
                if (next == null)
                {
                    break;
                }
                current = next;
            }
            if (fromScene && current != null && !current.go.activeInHierarchy)
            {
                return null;
            }
            for (; i < names.Length; i++)
            {
                GameObject go = new GameObject(names[i]);
                if (current != null)
                {
                    go.transform.Attach(current);
                }
                current = go.transform;
            }
            return current;
        }

        private static Transform Search(List<Transform> level, string[] names, int index, bool activeOnly)
        {
            foreach (Transform t in level)
            {
                if (t.name == names[index] && (!activeOnly || t.go.active))
                {
                    Transform found = index == names.Length - 1 ? t : Search(t.children, names, index + 1, activeOnly);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        private static Transform FindAnywhere(string name, bool activeOnly)
        {
            foreach (GameObject root in SceneRootsFirst())
            {
                foreach (GameObject go in Tree(root))
                {
                    if (go.name == name && (!activeOnly || go.activeInHierarchy))
                    {
                        return go.transform;
                    }
                }
            }
            return null;
        }

        internal static Object Instantiate(Object original)
        {
            if (!Object.Alive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original is Component ? ((Component)original).go : null);
            if (source == null)
            {
                // Only GameObjects and components can be cloned here. Unity's Instantiate also
                // copies other Objects, such as ScriptableObjects.
                throw new NotImplementedException("Instantiate of a " + original.GetType().Name);
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source.transform, null, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            RefreshTree(copy);
            return map[original];
        }

        private static GameObject CloneTree(Transform source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.active = source.go.active;
            if (parent != null)
            {
                go.transform.Attach(parent);
            }
            map[source.go] = go;
            map[source] = go.transform;
            // Only position, scale and sizeDelta are copied to the clone's transform. Unity's
            // clone also keeps rotation, anchors and pivot.
            RectTransform from = (RectTransform)source, to = (RectTransform)go.transform;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.sizeDelta = from.sizeDelta;
            foreach (Component c in source.go.components.ToArray())
            {
                if (!c.destroyed && !(c is Transform))
                {
                    Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                    n.go = go;
                    go.components.Add(n);
                    if (n is MonoBehaviour)
                    {
                        behaviours.Add((MonoBehaviour)n);
                    }
                    map[c] = n;
                }
            }
            foreach (Transform child in source.children.ToArray())
            {
                CloneTree(child, go.transform, map);
            }
            return go;
        }

        // Engine components copy all their fields; game scripts the serialized ones (public or
        // [SerializeField]). Listeners added by code are not copied, as in Unity.
        private static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                foreach (FieldInfo f in t.GetFields(AllInstance))
                {
                    if (engineType || ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly))
                    {
                        f.SetValue(target, CloneValue(f.GetValue(source), map));
                    }
                }
            }
            if (source is Behaviour)
            {
                ((Behaviour)target).enabledFlag = ((Behaviour)source).enabledFlag;
            }
        }

        private static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            Object obj = value as Object;
            if (obj != null)
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            if (value is UnityEventBase)
            {
                // Every UnityEvent is replaced by a fresh empty one, so listeners set in the
                // inspector are lost as well. Unity's Instantiate keeps those persistent listeners
                // and drops only the ones added by code.
                return Activator.CreateInstance(value.GetType(), true);
            }
            if (value is EventTrigger.Entry)
            {
                // Only the event ID survives, so the entry's callback starts empty. Unity copies
                // the callback's persistent listeners.
                return new EventTrigger.Entry { eventID = ((EventTrigger.Entry)value).eventID };
            }
            // Arrays of value types (int[], Vector3[] ...) skip this branch, so the original and
            // the clone share one array. Unity gives the clone its own array.
            if (value is Array && !value.GetType().GetElementType().IsValueType)
            {
                Array source = (Array)value, copy = (Array)source.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CloneValue(source.GetValue(i), map), i);
                }
                return copy;
            }
            if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                {
                    copy.Add(CloneValue(item, map));
                }
                return copy;
            }
            // Other reference values, such as a Dictionary or an instance of a [Serializable]
            // class, end up shared between the original and the clone. Unity gives the clone its
            // own copy of a serialized nested object and doesn't carry a Dictionary over at all.
            return value;
        }
    }
}
