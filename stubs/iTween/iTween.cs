// Stand-in for the iTween asset: ValueTo moves a float, Color, Vector2 or Vector3 over stand-in time with iTween's easings.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
        easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
        easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
        easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce,
        easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic,
        easeInOutElastic, punch,
    }
    public enum LoopType { none, loop, pingPong }
    public delegate void OnUpdateTween(object value);
    public delegate void OnCompleteTween();

    Hashtable args;
    float elapsed;
    bool forward = true;
    public string tweenName;

    public static void ValueTo(GameObject target, Hashtable args)
    {
        var t = target.AddComponent<iTween>();
        t.args = args;
        t.tweenName = args["name"] as string;
    }

    public static void StopByName(GameObject target, string name)
    {
        foreach (var t in target.GetComponents<iTween>())
            if (t.tweenName == name) Destroy(t);
    }

    T Arg<T>(string key, T fallback) => args.ContainsKey(key) ? (T)args[key] : fallback;

    void Update()
    {
        // No "delay" argument is read, so a tween moves from its first Update, unlike iTween,
        // which waits out a given delay first.
        var time = Arg("time", 1f);
        elapsed += Time.deltaTime;
        var p = time <= 0 ? 1f : Mathf.Clamp01(elapsed / time);
        var e = Ease(Arg("easetype", EaseType.easeOutExpo), forward ? p : 1 - p);
        object from = args["from"], to = args["to"], value;
        if (from is float f) value = f + ((float)to - f) * e;
        else if (from is Color c) value = Color.LerpUnclamped(c, (Color)to, e);
        else if (from is Vector2 v2) value = Vector2.LerpUnclamped(v2, (Vector2)to, e);
        else value = Vector3.LerpUnclamped((Vector3)from, (Vector3)to, e);
        Call("onupdate", value);
        if (p < 1) return;
        var loop = Arg("looptype", LoopType.none);
        if (loop == LoopType.none) { Destroy(this); Call("oncomplete", null); return; }
        elapsed = 0;
        if (loop == LoopType.pingPong) forward = !forward;
    }

    void Call(string key, object value)
    {
        var cb = args[key];
        if (cb is OnUpdateTween u) u(value);
        else if (cb is OnCompleteTween c) c();
        else if (cb is string name) gameObject.SendMessage(name, value, SendMessageOptions.DontRequireReceiver);
    }

    static float Ease(EaseType type, float t)
    {
        // spring and punch both give linear motion here, while in iTween spring follows its own
        // curve that overshoots the target before settling.
        if (type == EaseType.linear || type == EaseType.spring || type == EaseType.punch) return t;
        var family = (int)type < 21 ? (int)type / 3 : ((int)type - 23) / 3 + 7;
        var mode = (int)type < 21 ? (int)type % 3 : ((int)type - 23) % 3;
        Func<float, float> easeIn = x => family switch
        {
            0 => x * x, 1 => x * x * x, 2 => x * x * x * x, 3 => x * x * x * x * x,
            4 => 1 - Mathf.Cos(x * Mathf.PI / 2), 5 => x == 0 ? 0 : Mathf.Pow(2, 10 * (x - 1)),
            6 => 1 - Mathf.Sqrt(1 - x * x), 7 => 1 - Bounce(1 - x), 8 => x * x * (2.70158f * x - 1.70158f),
            _ => x == 0 || x == 1 ? x : -Mathf.Pow(2, 10 * (x - 1)) * Mathf.Sin((x - 1.075f) * 2 * Mathf.PI / 0.3f),
        };
        if (mode == 0) return easeIn(t);
        if (mode == 1) return 1 - easeIn(1 - t);
        return t < 0.5f ? easeIn(2 * t) / 2 : 1 - easeIn(2 - 2 * t) / 2;
    }

    static float Bounce(float x)
    {
        if (x < 1 / 2.75f) return 7.5625f * x * x;
        if (x < 2 / 2.75f) return 7.5625f * (x -= 1.5f / 2.75f) * x + 0.75f;
        if (x < 2.5f / 2.75f) return 7.5625f * (x -= 2.25f / 2.75f) * x + 0.9375f;
        return 7.5625f * (x -= 2.625f / 2.75f) * x + 0.984375f;
    }
}
