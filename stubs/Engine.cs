// Stand-in for the Unity engine's objects and frame loop (Unity does not run here): only what the
// game's scripts and the start (example/) call, with the lifecycle that the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;
    internal virtual bool Dead => destroyed;

    // Like Unity, a destroyed object counts as null in a test.
    public static implicit operator bool(Object o) => o != null && !o.Dead;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var map = new Dictionary<object, object>();
        GameObject copy = Engine.Clone(original, null, map);
        copy.name = original.name + "(Clone)";
        copy.transform.position = position;
        copy.transform.localRotation = rotation;
        foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            Engine.CopyFields((Component)pair.Key, (Component)pair.Value, map);
        if (copy.activeSelf)
            Engine.Enable(copy, true);
        return copy;
    }

    /// <summary>
    /// The tree counts as destroyed at once and no OnDisable or OnDestroy is sent, unlike Unity,
    /// which destroys at the end of the frame and calls both.
    /// </summary>
    public static void Destroy(GameObject obj)
    {
        foreach (var g in GameObject.all.Where(g => g.transform.IsIn(obj.transform)))
            g.destroyed = true;
    }

    public static void DontDestroyOnLoad(GameObject obj) => obj.keep = true;

    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
        GameObject.all.Where(g => !g.destroyed && (includeInactive || g.activeInHierarchy))
            .SelectMany(g => g.components.Prepend<Object>(g).OfType<T>()).ToArray();
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    internal bool keep;
    public string tag = "Untagged";
    public bool activeSelf { get; internal set; } = true;
    public Transform transform { get; }
    public GameObject gameObject => this;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        components.Add(transform);
        all.Add(this);
    }

    /// <summary>
    /// Any string is taken as a tag here, unlike Unity, which rejects tags not in its tag list.
    /// </summary>
    public bool CompareTag(string t) => tag == t;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component
    {
        var c = (T)Activator.CreateInstance(typeof(T), true);
        c.gameObject = this;
        components.Add(c);
        if (Engine.loaded && activeInHierarchy)
            Engine.Enable(c);
        return c;
    }

    public void SetActive(bool value)
    {
        bool was = activeInHierarchy;
        activeSelf = value;
        if (was != activeInHierarchy)
            Engine.Enable(this, value);
    }

    /// <summary>
    /// A method that no component has is skipped silently, unlike Unity, which by default logs an
    /// error.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var b in components.OfType<MonoBehaviour>().ToList())
            b.Call(methodName, value);
    }

    public static GameObject Find(string name) => FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == name);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    internal override bool Dead => gameObject.destroyed;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public bool CompareTag(string t) => gameObject.CompareTag(t);
}

public class Transform : Component
{
    private Transform parentTransform;
    internal readonly List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Quaternion localRotation;

    public Vector3 position
    {
        // Parent rotation and scale are ignored here, unlike Unity, where position applies both.
        get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
        set => localPosition = parentTransform == null ? value : value - parentTransform.position;
    }

    public Transform parent
    {
        get => parentTransform;
        set
        {
            Vector3 keep = position;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            position = keep;
        }
    }

    public Transform root => parentTransform?.root ?? this;

    public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

    public void Rotate(Vector3 eulers) => localRotation.eulerAngles += eulers;

    /// <summary>
    /// Moves along the parent's axes and ignores the object's rotation, unlike Unity, which by
    /// default moves along the object's own axes.
    /// </summary>
    public void Translate(Vector3 translation) => localPosition += translation;

    internal bool IsIn(Transform tree) => this == tree || (parentTransform != null && parentTransform.IsIn(tree));
}

public class MonoBehaviour : Component
{
    internal bool awake, on, started;

    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Engine.timers.Add(new Timer { owner = this, method = methodName, due = Time.now + time, repeat = repeatRate });

    public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName);

    public void StartCoroutine(IEnumerator routine)
    {
        var t = new Timer { owner = this, routine = routine };
        if (t.Run())
            Engine.timers.Add(t);
    }

    internal void Call(string methodName, object value = null)
    {
        MethodInfo m = Engine.Method(GetType(), methodName);
        m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
    }
}

public class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

// An Invoke (repeat below 0), an InvokeRepeating or a coroutine, due on scaled time.
internal class Timer
{
    internal MonoBehaviour owner;
    internal string method;
    internal float repeat;
    internal IEnumerator routine;
    internal double due;

    // Runs it once; false when it is over.
    internal bool Run()
    {
        if (routine == null)
        {
            owner.Call(method);
            due += repeat;
            return repeat >= 0;
        }
        if (!routine.MoveNext())
            return false;
        // A yield of null made before the timer pass, as by a coroutine started in Update, resumes
        // in that same frame's pass, unlike Unity, which waits for the next frame.
        due = Time.now + (routine.Current is WaitForSeconds w ? w.seconds : 0);
        return true;
    }
}

// The host's side: the start loads the scene that its builder makes and runs the frames.
public static class Engine
{
    public static bool quit;
    internal static bool loaded;
    internal static readonly List<Timer> timers = new List<Timer>();
    static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
    static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
    static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
    static Action build;

    public static void Start(Action buildScene)
    {
        build = buildScene;
        GameObject.all.ForEach(g => g.keep = false);
        quit = false;
        Time.timeScale = 1;
        Application.loadedLevel = 0;
        Load();
    }

    public static void Frame(KeyCode key = KeyCode.None)
    {
        Input.key = key;
        // Every frame lasts timeScale/60 seconds, unlike Unity, where deltaTime is the measured
        // frame time.
        Time.deltaTime = Time.timeScale / 60f;
        Time.now += Time.deltaTime;
        var starts = starting.Where(b => b.on && !b.started && !b.Dead).ToList();
        starting.Clear();
        foreach (var b in starts)
        {
            b.started = true;
            b.Call("Start");
        }
        Each("Update");
        Triggers();
        Each("LateUpdate");
        foreach (var t in timers.Where(t => t.due <= Time.now).ToList())
            if (timers.Contains(t) && (t.owner.Dead || !t.Run()))
                timers.Remove(t);
        Input.key = KeyCode.None;
        Sweep();
        if (Application.pending >= 0)
        {
            Application.loadedLevel = Application.pending;
            Load();
        }
    }

    // Destroys every object but the DontDestroyOnLoad ones, then builds and wakes the scene.
    static void Load()
    {
        Application.pending = -1;
        foreach (var g in GameObject.all.Where(g => !g.transform.root.gameObject.keep))
            g.destroyed = true;
        Sweep();
        starting.Clear();
        touching.Clear();
        loaded = false;
        build();
        loaded = true;
        foreach (var g in GameObject.all.ToList().Where(g => g.activeInHierarchy))
            g.components.ForEach(Enable);
    }

    static void Sweep()
    {
        GameObject.all.RemoveAll(g => g.destroyed);
        timers.RemoveAll(t => t.owner.Dead);
    }

    static void Each(string methodName)
    {
        foreach (var b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.on && b.started && !b.Dead))
            b.Call(methodName);
    }

    // A new overlap of a CharacterController's tree with another collider: OnTriggerEnter to both.
    static void Triggers()
    {
        // Every overlap counts as a trigger and no OnTriggerExit is ever sent, unlike Unity, which
        // needs isTrigger on one of the pair and sends exits.
        var colliders = Object.FindObjectsOfType<Collider>();
        var now = new HashSet<(Collider, Collider)>();
        foreach (var body in colliders.OfType<CharacterController>().Where(c => c.detectCollisions))
            foreach (var a in colliders.Where(c => c.transform.IsIn(body.transform)))
                foreach (var b in colliders.Where(c => !c.transform.IsIn(body.transform)))
                    if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy && a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
        touching = now;
    }

    internal static void Enable(GameObject g, bool on)
    {
        if (!loaded)
            return;
        foreach (var c in g.components.ToList())
            if (on)
                Enable(c);
            else if (c is MonoBehaviour b && b.on)
            {
                b.on = false;
                b.Call("OnDisable");
                timers.RemoveAll(t => t.owner == b && t.routine != null);
            }
        foreach (var child in g.transform.children.ToList().Where(c => c.gameObject.activeSelf))
            Enable(child.gameObject, on);
    }

    internal static void Enable(Component c)
    {
        if (!(c is MonoBehaviour b) || b.on || b.Dead)
            return;
        if (!b.awake)
        {
            b.awake = true;
            b.Call("Awake");
        }
        b.on = true;
        b.Call("OnEnable");
        if (!b.started)
            starting.Add(b);
    }

    internal static MethodInfo Method(Type type, string name)
    {
        if (!methods.TryGetValue((type, name), out MethodInfo m))
            methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return m;
    }

    // Instantiate's copy of a tree: the objects and components first, then their fields.
    internal static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
    {
        var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
        map[source] = copy;
        map[source.transform] = copy.transform;
        copy.transform.parent = parent;
        copy.transform.localPosition = source.transform.localPosition;
        copy.transform.localRotation = source.transform.localRotation;
        foreach (var c in source.components.Skip(1))
        {
            var n = (Component)Activator.CreateInstance(c.GetType(), true);
            map[c] = n;
            n.gameObject = copy;
            copy.components.Add(n);
        }
        foreach (var child in source.transform.children)
            Clone(child.gameObject, copy.transform, map);
        return copy;
    }

    internal static void CopyFields(Component from, Component to, Dictionary<object, object> map)
    {
        // Every instance field, private ones too, is copied, and lists and other non-array objects
        // are shared with the original, unlike Unity, which copies only serialized fields, by
        // value.
        for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                f.SetValue(to, Map(f.GetValue(from), map));
    }

    // References into the copied tree point at the copies; arrays are copied too.
    static object Map(object value, Dictionary<object, object> map)
    {
        if (value is Array a)
        {
            var copy = (Array)a.Clone();
            for (int i = 0; i < a.Length; i++)
                copy.SetValue(Map(a.GetValue(i), map), i);
            return copy;
        }
        return value != null && map.TryGetValue(value, out object mapped) ? mapped : value;
    }
}
