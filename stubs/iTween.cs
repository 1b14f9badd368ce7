// A small working replacement for iTween (the tweening library), written from its callers: Hash,
// MoveTo, MoveBy and RotateBy with time, delay, islocal, the eases they name and pingPong loops.
// A tween runs as a component on its target, on scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutBounce, easeInOutExpo, easeInOutBack }

    Vector3 from, to;
    Quaternion start;
    bool rotate, local, pingPong;
    float time = 1, delay, elapsed;
    /// <summary>
    /// With no easeType given, ease keeps the enum's first value, easeOutBounce, whereas iTween
    /// falls back to easeOutExpo.
    /// </summary>
    EaseType ease;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = Launch(target, args);
        tween.from = tween.Place;
        // Only a Vector3 is taken for position here; iTween also accepts a Transform.
        tween.to = (Vector3)args["position"];
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        var tween = Launch(target, args);
        tween.from = tween.Place;
        tween.to = tween.from + Amount(args);
    }

    /// <summary>x, y and z are whole turns.</summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        var tween = Launch(target, args);
        tween.rotate = true;
        tween.start = target.transform.localRotation;
        tween.to = Amount(args) * 360;
    }

    static Vector3 Amount(Hashtable args) => new Vector3(Number(args["x"], 0), Number(args["y"], 0), Number(args["z"], 0));
    static float Number(object value, float otherwise) => value == null ? otherwise : Convert.ToSingle(value);

    static iTween Launch(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.local = args["islocal"] is true;
        tween.time = Number(args["time"], 1);
        tween.delay = Number(args["delay"], 0);
        object ease = args["easeType"];
        if (ease != null) tween.ease = ease as EaseType? ?? (EaseType)Enum.Parse(typeof(EaseType), ease.ToString());
        // Only pingPong is honoured here. iTween's loop type, which restarts the tween, ends it as
        // if no loop were given.
        tween.pingPong = "pingPong".Equals(args["loopType"]?.ToString());
        return tween;
    }

    Vector3 Place
    {
        get => local ? transform.localPosition : transform.position;
        set { if (local) transform.localPosition = value; else transform.position = value; }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        float done = Math.Min(1, (elapsed - delay) / time), eased = Ease(done);
        if (rotate) transform.localRotation = start * Quaternion.Euler(to.x * eased, to.y * eased, to.z * eased);
        else Place = from + (to - from) * eased;
        if (done < 1) return;
        if (!pingPong)
        {
            Destroy(this);
            return;
        }
        elapsed = delay;
        if (rotate)
        {
            start = transform.localRotation;
            to = to * -1;
        }
        else (from, to) = (to, from);
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case EaseType.easeInOutExpo:
                if (t <= 0 || t >= 1) return t;
                return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1 - 0.5f * (float)Math.Pow(2, 10 - 20 * t);
            case EaseType.easeInOutBack:
                const float s = 1.70158f * 1.525f;
                t *= 2;
                if (t < 1) return 0.5f * t * t * ((s + 1) * t - s);
                t -= 2;
                return 0.5f * (t * t * ((s + 1) * t + s) + 2);
            default:
                if (t < 1 / 2.75f) return 7.5625f * t * t;
                if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                t -= 2.625f / 2.75f;
                return 7.5625f * t * t + 0.984375f;
        }
    }
}
