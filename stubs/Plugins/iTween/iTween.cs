// Stand-in for iTween: ValueTo/MoveTo run as an iTween component on the target, eased over Time.deltaTime, with callbacks by SendMessage.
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
        easeInCirc, easeOutCirc, easeInOutCirc, linear,
        easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack
    }

    public string type;
    Hashtable args;
    float time = 1f, delay, elapsed;
    EaseType easeType = EaseType.easeOutExpo;
    bool isLocal, started, finished;
    object from, to;
    Vector3 moveFrom, moveTo;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0) { Debug.LogError("Tween Error: Hash requires an even number of arguments!"); return null; }
        for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        args = Clean(args);
        if (!args.Contains("onupdate") || !args.Contains("from") || !args.Contains("to"))
        {
            Debug.LogError("iTween Error: ValueTo() requires an 'onupdate' callback function and a 'from' and 'to' property.");
            return;
        }
        Launch(target, args, "value");
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Clean(args), "move"); }

    // Keys in lower case; numbers of any kind as float.
    static Hashtable Clean(Hashtable args)
    {
        var h = new Hashtable();
        foreach (DictionaryEntry e in args)
        {
            object v = e.Value;
            if (v is int || v is long || v is short || v is byte || v is sbyte || v is uint || v is ulong || v is ushort || v is double || v is decimal)
                v = Convert.ToSingle(v);
            h[e.Key is string s ? s.ToLowerInvariant() : e.Key] = v;
        }
        return h;
    }

    static void Launch(GameObject target, Hashtable args, string type)
    {
        if (type != "value")
            foreach (iTween other in target.GetComponents<iTween>())
                if (other.type == type && !other.finished) { other.finished = true; Destroy(other); }
        iTween t = target.AddComponent<iTween>();
        t.type = type;
        t.args = args;
        // A "speed" argument is not read here, so a tween without "time" always lasts 1 second.
        // iTween would instead work the duration out from the speed and the distance to travel.
        t.time = Num("time", 1f, args);
        t.delay = Num("delay", 0f, args);
        t.isLocal = args["islocal"] is bool b && b;
        object ease = args["easetype"];
        if (ease is EaseType et) t.easeType = et;
        else if (ease is string es && Enum.TryParse(es, true, out EaseType parsed)) t.easeType = parsed;
        t.from = args["from"];
        t.to = args["to"];
    }

    static float Num(string key, float fallback, Hashtable args) { return args[key] is float f ? f : fallback; }

    void Update()
    {
        if (finished || args == null) return;
        if (!started)
        {
            if (delay > 0f) { delay -= Time.deltaTime; if (delay > 0f) return; }
            started = true;
            if (type == "move") BeginMove();
            CallBack("onstart", null);
        }
        // Elapsed time here is always scaled Time.deltaTime, and every tween runs once and ends.
        // The "ignoretimescale" and "looptype" arguments, which make iTween use real time or loop
        // and ping-pong, are not read.
        elapsed += Time.deltaTime;
        float p = time <= 0f || elapsed >= time - 1e-5f ? 1f : elapsed / time;
        float e = Ease(easeType, p);
        if (type == "value")
        {
            // Only Vector3 and float values are tweened here; a from or to of any other type
            // counts as 0 and gives a float. iTween's ValueTo also tweens Vector2, Color and Rect
            // values.
            object value = from is Vector3 fv && to is Vector3 tv ? (object)(fv + (tv - fv) * e) : (object)Lerp(from, to, e);
            CallBack("onupdate", value, true);
        }
        else
        {
            Vector3 pos = moveFrom + (moveTo - moveFrom) * e;
            if (isLocal) transform.localPosition = pos; else transform.position = pos;
            CallBack("onupdate", null);
        }
        if (p >= 1f)
        {
            finished = true;
            CallBack("oncomplete", null);
            Destroy(this);
        }
    }

    static float Lerp(object a, object b, float e)
    {
        float fa = a is float x ? x : 0f, fb = b is float y ? y : 0f;
        return fa + (fb - fa) * e;
    }

    void BeginMove()
    {
        moveFrom = isLocal ? transform.localPosition : transform.position;
        moveTo = moveFrom;
        if (args["position"] is Vector3 v) moveTo = v;
        else if (args["position"] is Transform t) moveTo = isLocal ? t.localPosition : t.position;
        if (args["x"] is float x) moveTo.x = x;
        if (args["y"] is float y) moveTo.y = y;
        if (args["z"] is float z) moveTo.z = z;
    }

    // A string callback goes by SendMessage to <kind>target (default: this GameObject) with <kind>params; ValueTo's onupdate gets the value.
    void CallBack(string kind, object value, bool valueWins = false)
    {
        object cb = args[kind];
        if (cb == null) return;
        GameObject target = gameObject;
        if (args.Contains(kind + "target"))
        {
            target = args[kind + "target"] as GameObject;
            if (target == null) return;
        }
        object param = valueWins || !args.Contains(kind + "params") ? value : args[kind + "params"];
        if (cb is string name) target.SendMessage(name, param, SendMessageOptions.DontRequireReceiver);
        else if (cb is Action<object> action) action(param);
    }

    public static float Ease(EaseType ease, float t)
    {
        switch (ease)
        {
            case EaseType.linear: return t;
            case EaseType.easeInQuad: return In(t, 2);
            case EaseType.easeOutQuad: return Out(t, 2);
            case EaseType.easeInOutQuad: return InOut(t, 2);
            case EaseType.easeInCubic: return In(t, 3);
            case EaseType.easeOutCubic: return Out(t, 3);
            case EaseType.easeInOutCubic: return InOut(t, 3);
            case EaseType.easeInQuart: return In(t, 4);
            case EaseType.easeOutQuart: return Out(t, 4);
            case EaseType.easeInOutQuart: return InOut(t, 4);
            case EaseType.easeInQuint: return In(t, 5);
            case EaseType.easeOutQuint: return Out(t, 5);
            case EaseType.easeInOutQuint: return InOut(t, 5);
            case EaseType.easeInSine: return 1f - Cos(t * PI / 2f);
            case EaseType.easeOutSine: return Sin(t * PI / 2f);
            case EaseType.easeInOutSine: return (1f - Cos(PI * t)) / 2f;
            case EaseType.easeInExpo: return t <= 0f ? 0f : Pow(2f, 10f * t - 10f);
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Pow(2f, -10f * t);
            case EaseType.easeInOutExpo:
                if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
                return t < 0.5f ? Pow(2f, 20f * t - 10f) / 2f : (2f - Pow(2f, -20f * t + 10f)) / 2f;
            case EaseType.easeInCirc: return 1f - Sqrt(1f - t * t);
            case EaseType.easeOutCirc: return Sqrt(1f - (t - 1f) * (t - 1f));
            case EaseType.easeInOutCirc:
                return t < 0.5f ? (1f - Sqrt(1f - 4f * t * t)) / 2f : (Sqrt(1f - (2f - 2f * t) * (2f - 2f * t)) + 1f) / 2f;
            case EaseType.easeInBounce: return 1f - Bounce(1f - t);
            case EaseType.easeOutBounce: return Bounce(t);
            case EaseType.easeInOutBounce: return t < 0.5f ? (1f - Bounce(1f - 2f * t)) / 2f : (1f + Bounce(2f * t - 1f)) / 2f;
            case EaseType.easeInBack: return 2.70158f * t * t * t - 1.70158f * t * t;
            case EaseType.easeOutBack: { float u = t - 1f; return 1f + 2.70158f * u * u * u + 1.70158f * u * u; }
            case EaseType.easeInOutBack:
                {
                    const float c = 1.70158f * 1.525f;
                    float u = 2f * t;
                    return t < 0.5f ? u * u * ((c + 1f) * u - c) / 2f : ((u - 2f) * (u - 2f) * ((c + 1f) * (u - 2f) + c) + 2f) / 2f;
                }
        }
        return t;
    }

    const float PI = (float)Math.PI;
    static float Pow(float a, float b) { return (float)Math.Pow(a, b); }
    static float Cos(float a) { return (float)Math.Cos(a); }
    static float Sin(float a) { return (float)Math.Sin(a); }
    static float Sqrt(float a) { return (float)Math.Sqrt(Math.Max(0f, a)); }
    static float In(float t, int n) { return Pow(t, n); }
    static float Out(float t, int n) { return 1f - Pow(1f - t, n); }
    static float InOut(float t, int n) { return t < 0.5f ? Pow(2f, n - 1) * Pow(t, n) : 1f - Pow(2f - 2f * t, n) / 2f; }

    static float Bounce(float t)
    {
        const float n = 7.5625f, d = 2.75f;
        if (t < 1f / d) return n * t * t;
        if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
        t -= 2.625f / d;
        return n * t * t + 0.984375f;
    }
}
