// Not Unity's: the host of the engine stand-in. It does the part of the Unity player that no script
// does: builds the scenes that were registered by name, runs the frames, and takes a player's
// clicks, presses, axes and keys. The example and the tests drive the game through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>One frame's unscaled length in seconds.</summary>
    public const float FrameTime = 0.02f;

    static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
    static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
    static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
    static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
    static string pending;
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
    internal static readonly List<string> gui = new List<string>();
    internal static string guiClick;
    internal static bool building;
    internal static int frame;

    /// <summary>Every line the game logged, printed as it came.</summary>
    public static readonly List<string> Log = new List<string>();
    public static string Scene { get; private set; }
    public static bool Quitting { get; internal set; }
    public static IReadOnlyList<string> GuiLabels => gui;
    public static IEnumerable<GameObject> Objects => Active();
    public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.values;

    public static void Register(string scene, Action build) => builders[scene] = build;

    /// <summary>Opens a scene now, as pressing Play on it in the editor does.</summary>
    public static void Open(string scene)
    {
        if (!Known(scene)) return;
        ClearScene();
        Scene = scene;
        building = true;
        try { builders[scene](); }
        finally { building = false; }
        foreach (var mb in Scripts(Active().ToList()).Where(m => !m.awoken && Live(m))) Wake(mb);
    }

    public static void Frame()
    {
        frame++;
        Time.deltaTime = FrameTime * Time.timeScale;
        Time.time += Time.deltaTime;
        for (bool more = true; more;)
        {
            more = false;
            foreach (var mb in Running().Where(m => !m.started && Live(m)))
            {
                mb.started = more = true;
                Call(mb, "Start");
            }
        }
        Triggers();
        Each("Update");
        foreach (var mb in Scripts(objects.ToList()))
        {
            if (!Live(mb)) { mb.invokes.Clear(); mb.routines.Clear(); continue; }
            foreach (var i in mb.invokes.ToList().Where(i => i.due <= Time.time))
            {
                if (!mb.invokes.Remove(i)) continue;
                if (i.rate >= 0) mb.invokes.Add((i.method, i.due + i.rate, i.rate));
                Call(mb, i.method);
            }
            foreach (var r in mb.routines.ToList().Where(r => r.Ready))
                if (!r.Step(mb)) mb.routines.Remove(r);
        }
        Each("LateUpdate");
        gui.Clear();
        Each("OnGUI");
        guiClick = null;
        keys.Clear();
        foreach (var op in loads.ToList())
        {
            op.progress = Math.Min(0.9f, op.progress + 0.25f);
            if (op.progress >= 0.9f && op.allowSceneActivation && pending == null) pending = op.scene;
        }
        if (pending == null) return;
        string scene = pending;
        Open(scene);
        foreach (var op in loads.Where(o => o.scene == scene && o.progress >= 0.9f && o.allowSceneActivation).ToList())
        {
            op.progress = 1;
            op.isDone = true;
            loads.Remove(op);
        }
    }

    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
    }

    public static void SetAxis(string axis, float value) => axes[axis] = value;

    /// <summary>Holds the key down through the next frame.</summary>
    public static void Press(KeyCode key) => keys.Add(key);

    /// <summary>Taps the button on the active object NAME, or the GUI button with that text in the next frame.</summary>
    public static bool Click(string name)
    {
        var button = GameObject.Find(name)?.GetComponent<Button>();
        if (button != null)
            return button.enabled && button.interactable && Guard(button.onClick.Invoke);
        if (!gui.Contains("[" + name + "]")) return false;
        guiClick = name;
        return true;
    }

    public static bool Down(string name) => Hold(name, t => t.pointerDown.Invoke());
    public static bool Up(string name) => Hold(name, t => t.pointerUp.Invoke());

    static bool Hold(string name, Action<EventTrigger> act)
    {
        var trigger = GameObject.Find(name)?.GetComponent<EventTrigger>();
        return trigger != null && trigger.enabled && Guard(() => act(trigger));
    }

    /// <summary>
    /// Clears the scene, time, input, storage, log and the ad stand-ins' fill and caches, for a test.
    /// Unity Ads stays initialized, as AdInitializer's own flag stays set for the process.
    /// </summary>
    public static void Reset()
    {
        ClearScene();
        loads.Clear();
        axes.Clear();
        keys.Clear();
        gui.Clear();
        Log.Clear();
        PlayerPrefs.values.Clear();
        guiClick = Scene = null;
        Quitting = false;
        Time.timeScale = 1;
        Time.time = Time.deltaTime = 0;
        GoogleMobileAds.Api.InterstitialAd.NoFill = false;
        UnityEngine.Advertisements.Advertisement.NoFill = false;
        ChartboostSDK.Chartboost.Reset();
    }

    /// <summary>Destroys the loaded scene's objects and forgets its overlaps and pending load.</summary>
    static void ClearScene()
    {
        foreach (var o in objects) o.destroyed = true;
        objects.Clear();
        touching.Clear();
        pending = null;
    }

    internal static void Write(string line)
    {
        Log.Add(line);
        Console.WriteLine(line);
    }

    internal static void Load(string scene)
    {
        if (Known(scene)) pending ??= scene;
    }

    internal static AsyncOperation LoadAsync(string scene)
    {
        var op = new AsyncOperation { scene = scene };
        if (Known(scene)) loads.Add(op);
        return op;
    }

    /// <summary>A scene with no builder logs an error, as Unity does, and nothing loads.</summary>
    static bool Known(string scene)
    {
        if (builders.ContainsKey(scene)) return true;
        Debug.LogError($"Scene '{scene}' couldn't be loaded because it has not been added to the build settings.");
        return false;
    }

    internal static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy);

    internal static IEnumerable<BoxCollider> Colliders() =>
        Active().SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.enabled);

    internal static void DestroyTree(GameObject go)
    {
        go.destroyed = true;
        foreach (var child in go.transform.children.ToList()) DestroyTree(child.gameObject);
        go.transform.parent?.children.Remove(go.transform);
        objects.Remove(go);
    }

    static IEnumerable<MonoBehaviour> Scripts(IEnumerable<GameObject> of) => of.SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
    static List<MonoBehaviour> Running() => Scripts(Active().ToList()).Where(m => m.enabled).ToList();
    static bool Live(MonoBehaviour mb) => !mb.Gone && mb.gameObject.activeInHierarchy;

    static void Each(string message)
    {
        foreach (var mb in Running().Where(m => m.started))
            if (Live(mb) && mb.enabled) Call(mb, message);
    }

    internal static void WakeTree(GameObject go)
    {
        if (building) return;
        foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
        foreach (var child in go.transform.children.ToList())
            if (child.gameObject.activeInHierarchy) WakeTree(child.gameObject);
    }

    /// <summary>Awake once, when the object is first active; OnEnable each time.</summary>
    internal static void Wake(MonoBehaviour mb)
    {
        if (!mb.awoken)
        {
            mb.awoken = true;
            Call(mb, "Awake");
        }
        if (mb.enabled && Live(mb)) Call(mb, "OnEnable");
    }

    /// <summary>Two box colliders, one a trigger, that begin or end overlapping tell the scripts on both objects.</summary>
    static void Triggers()
    {
        var boxes = Colliders().ToList();
        var now = new HashSet<(BoxCollider, BoxCollider)>();
        for (int i = 0; i < boxes.Count; i++)
            for (int j = i + 1; j < boxes.Count; j++)
            {
                BoxCollider a = boxes[i], b = boxes[j];
                if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject
                    && Enumerable.Range(0, 3).All(k => a.Min(k) < b.Max(k) && b.Min(k) < a.Max(k)))
                    now.Add((a, b));
            }
        foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList()) Tell(a, b, "OnTriggerEnter");
        foreach (var (a, b) in touching.Where(p => !now.Contains(p) && boxes.Contains(p.Item1) && boxes.Contains(p.Item2)).ToList())
            Tell(a, b, "OnTriggerExit");
        touching = now;
    }

    static void Tell(BoxCollider a, BoxCollider b, string message)
    {
        foreach (var mb in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(mb, message, b);
        foreach (var mb in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(mb, message, a);
    }

    /// <summary>Calls a script's method by name, private ones too; an exception is logged, as Unity does.</summary>
    internal static object Call(MonoBehaviour mb, string name, Collider other = null)
    {
        var key = (mb.GetType(), name);
        if (!methods.TryGetValue(key, out var method))
            methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, other == null ? Type.EmptyTypes : new[] { typeof(Collider) }, null);
        if (method == null) return null;
        try
        {
            return method.Invoke(mb, other == null ? null : new object[] { other });
        }
        catch (TargetInvocationException e)
        {
            Report(e.InnerException, mb);
            return null;
        }
    }

    internal static void Report(Exception e, MonoBehaviour where) =>
        Write($"{e.GetType().Name}: {e.Message} (in {where.GetType().Name} on {where.name})");

    static bool Guard(Action act)
    {
        try
        {
            act();
        }
        catch (Exception e)
        {
            Write($"{e.GetType().Name}: {e.Message}");
        }
        return true;
    }
}
