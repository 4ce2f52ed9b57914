// Stand-in for the Unity engine's object model and frame loop: objects, components, their messages,
// coroutines, destruction and scene loading, with only the members the game's scripts call plus what
// the host and the tests need to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        public static void Destroy(Object obj, float t = 0) { Engine.ScheduleDestroy(obj, Time.time + t); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (!source) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject copy = Engine.Clone(source, position, rotation);
            return original is Component ? (Object)copy.GetComponent(original.GetType()) : copy;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Active().Select(g => (Object)g.GetComponent(type)).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// This gives the bare name, while Unity's Object.ToString adds the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        bool active = true;

        /// <summary>
        /// Any string is accepted here, and FindGameObjectWithTag on an unknown tag gives null;
        /// Unity throws for a tag not defined in its tag manager.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool Live { get { return !destroyed && !transform.root.gameObject.prefab; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!Live || Engine.building) return;
            if (!was && activeInHierarchy) Engine.Activate(this);
            if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (Live && !Engine.building && activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool awoken, started, onEnabled;
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (!awoken || !gameObject.Live || !gameObject.activeInHierarchy) return;
                if (value) Engine.Enable(this); else Engine.Disable(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine, frame = Engine.frame };
            if (Engine.Step(co)) Engine.coroutines.Add(co);
            return co;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return Engine.scene; } }
        public static void LoadLevel(string name) { Engine.pending = name; }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { scene = name };
            Engine.loads.Add(op);
            return op;
        }

        /// <summary>
        /// This only sets quit, which stops the host's command loop and Wait; no OnApplicationQuit
        /// message is sent, unlike Unity.
        /// </summary>
        public static void Quit() { Engine.quit = true; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    /// <summary>The frame loop and the scene switch; the host and the tests drive it.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<Object, float> doomed = new Dictionary<Object, float>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static bool building;
        internal static int frame;
        internal static string pending;

        /// <summary>A builder a scene name: it creates the scene's objects when the scene loads.</summary>
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        public static readonly List<string> Printed = new List<string>();
        public static event Action<string> SceneLoaded;
        public static string scene { get; private set; }
        public static bool quit { get; internal set; }

        /// <summary>The scene's objects, and with All the prefabs too.</summary>
        public static IEnumerable<GameObject> Live() { return objects.Where(g => g.Live).ToList(); }
        public static IEnumerable<GameObject> All() { return objects.ToList(); }
        public static IEnumerable<GameObject> Active() { return objects.Where(g => g.Live && g.activeInHierarchy).ToList(); }

        public static void Print(string line)
        {
            Printed.Add(line);
            Console.WriteLine(line);
        }

        public static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Print(e.GetType().FullName + ": " + e.Message + (where == null ? "" : "\n  " + where));
        }

        /// <summary>Back to the engine's first state: no scene, no prefs, no input, and fresh stand-ins.</summary>
        public static void Reset()
        {
            Unload();
            scene = pending = null;
            quit = false;
            frame = 0;
            Time.time = Time.deltaTime = 0;
            Printed.Clear();
            PlayerPrefs.DeleteAll();
            Input.Reset();
            Random.InitState(0);
            Advertisements.Advertisement.Reset();
            GoogleMobileAdsPlugin.Reset();
            Soomla.Store.SoomlaStore.Reset();
        }

        static void Unload()
        {
            foreach (GameObject g in Active().Where(g => g.transform.parent == null)) Deactivate(g);
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear();
            coroutines.Clear();
            loads.Clear();
            doomed.Clear();
        }

        public static void Load(string name)
        {
            Unload();
            pending = null;
            scene = name;
            Action build;
            // Unlike Unity, which logs this and keeps the current scene, the old scene is already
            // unloaded here and scene names the missing level.
            if (!Builders.TryGetValue(name, out build))
            {
                Print("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            building = true;
            try { build(); }
            finally { building = false; }
            SceneLoaded?.Invoke(name);
            foreach (GameObject g in Active().Where(g => g.transform.parent == null)) Activate(g);
        }

        /// <summary>One frame of dt seconds: Start, physics, Update, coroutines, then the end of the frame.</summary>
        public static void Frame(float dt)
        {
            frame++;
            Time.deltaTime = dt;
            Time.time += dt;
            Input.NextFrame();
            foreach (Behaviour b in Running().Where(b => !b.started).ToList())
                if (IsRunning(b)) { b.started = true; Send(b, "Start"); }
            Physics.Simulate(dt);
            // Only Start and Update are sent, so no FixedUpdate, LateUpdate or OnGUI message ever
            // runs, unlike Unity.
            foreach (Behaviour b in Running().Where(b => b.started).ToList())
                if (IsRunning(b)) Send(b, "Update");
            foreach (Coroutine co in coroutines.ToList())
                if (co.frame < frame && (!IsRunning(co.owner) || !Step(co))) coroutines.Remove(co);
            EndFrame();
        }

        static void EndFrame()
        {
            foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList())
            {
                doomed.Remove(d.Key);
                Remove(d.Key);
            }
            foreach (AsyncOperation op in loads.ToList())
            {
                // Progress moves in fixed steps of 0.5 per frame, so any load is done at the end
                // of its second frame whatever the scene; Unity reports real loading progress.
                op.progress = Math.Min(1f, op.progress + 0.5f);
                op.isDone = op.progress >= 1;
                if (op.isDone) { loads.Remove(op); pending = pending ?? op.scene; }
            }
            if (pending != null) Load(pending);
        }

        static IEnumerable<Behaviour> Running()
        {
            return Active().SelectMany(g => g.components.OfType<Behaviour>());
        }

        static bool IsRunning(Behaviour b)
        {
            return b && b.enabled && b.awoken && b.gameObject.Live && b.gameObject.activeInHierarchy;
        }

        internal static bool Step(Coroutine co)
        {
            try { return co.routine.MoveNext(); }
            catch (Exception e) { Report(e); return false; }
        }

        /// <summary>Calls a script's message by name, whatever its access; an exception is printed and the frame goes on.</summary>
        public static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m;
            var key = (c.GetType(), message);
            if (!messages.TryGetValue(key, out m))
            {
                for (Type t = c.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                messages[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(c, args); }
            catch (Exception e) { Report(e); }
        }

        internal static void Wake(Component c)
        {
            var b = c as Behaviour;
            if (b == null) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b.onEnabled && c.gameObject.activeInHierarchy) Enable(b);
        }

        internal static void Enable(Behaviour b) { b.onEnabled = true; Send(b, "OnEnable"); }

        internal static void Disable(Behaviour b)
        {
            if (!b.onEnabled) return;
            b.onEnabled = false;
            Send(b, "OnDisable");
        }

        internal static void Activate(GameObject g)
        {
            foreach (Component c in g.components.ToList()) Wake(c);
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject g)
        {
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToList()) Disable(b);
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static void ScheduleDestroy(Object obj, float when)
        {
            float was;
            if (obj != null && (!doomed.TryGetValue(obj, out was) || when < was)) doomed[obj] = when;
        }

        static void Remove(Object obj)
        {
            if (!obj) return;
            var g = obj as GameObject;
            if (g == null)
            {
                var c = (Component)obj;
                if (c is Behaviour) Disable((Behaviour)c);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            if (g.Live && g.activeInHierarchy) Deactivate(g);
            g.transform.SetParent(null);
            MarkDestroyed(g);
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform child in g.transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>Makes a prefab: the object and its children stay out of the scene until cloned.</summary>
        public static GameObject Prefab(GameObject g)
        {
            g.prefab = true;
            return g;
        }

        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                CopyFields((Component)pair.Key, (Component)pair.Value, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.Live && copy.activeInHierarchy) Activate(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name + (source.transform.parent == null ? "(Clone)" : "")) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var added = (Component)Activator.CreateInstance(c.GetType(), true);
                added.gameObject = copy;
                copy.components.Add(added);
                map[c] = added;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every field not marked NonSerialized is copied, private ones too. Non-Object
                    // references such as lists or int arrays are shared between the original and
                    // the clone, while Unity's Instantiate copies only serialized fields and
                    // duplicates their contents.
                    if (f.IsNotSerialized) continue;
                    object v = f.GetValue(from);
                    Object o = v as Object;
                    Object mapped;
                    if (o != null && map.TryGetValue(o, out mapped)) v = mapped;
                    var array = v as Object[];
                    if (array != null)
                    {
                        var copy = Array.CreateInstance(f.FieldType.GetElementType(), array.Length);
                        for (int i = 0; i < array.Length; i++) copy.SetValue(array[i] != null && map.TryGetValue(array[i], out mapped) ? mapped : array[i], i);
                        v = copy;
                    }
                    f.SetValue(to, v);
                }
        }
    }
}
