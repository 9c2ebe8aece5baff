// Stand-in for the iTween tweening plug-in: only the calls this game's scripts make (not the plug-in's code).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    // `elastic` is an older name the game's scripts still use; it eases like easeOutElastic.
    public enum EaseType
    {
        linear, spring,
        easeInQuad, easeOutQuad, easeInOutQuad,
        easeInCubic, easeOutCubic, easeInOutCubic,
        easeInQuart, easeOutQuart, easeInOutQuart,
        easeInQuint, easeOutQuint, easeInOutQuint,
        easeInSine, easeOutSine, easeInOutSine,
        easeInExpo, easeOutExpo, easeInOutExpo,
        easeInCirc, easeOutCirc, easeInOutCirc,
        bounce, easeInBounce, easeOutBounce, easeInOutBounce,
        easeInBack, easeOutBack, easeInOutBack,
        easeInElastic, easeOutElastic, easeInOutElastic, elastic,
        punch
    }

    // --- public entry points -------------------------------------------------------------

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "move", "MoveTo");
    public static void MoveFrom(GameObject target, Hashtable args) => Launch(target, args, "move", "MoveFrom");
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, "scale", "ScaleTo");
    public static void ScaleFrom(GameObject target, Hashtable args) => Launch(target, args, "scale", "ScaleFrom");
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, args, "rotate", "RotateTo");
    public static void RotateFrom(GameObject target, Hashtable args) => Launch(target, args, "rotate", "RotateFrom");
    public static void RotateBy(GameObject target, Hashtable args) => Launch(target, args, "rotate", "RotateBy");
    public static void FadeTo(GameObject target, Hashtable args) => Launch(target, args, "color", "FadeTo");
    public static void FadeFrom(GameObject target, Hashtable args) => Launch(target, args, "color", "FadeFrom");
    public static void ColorTo(GameObject target, Hashtable args) => Launch(target, args, "color", "ColorTo");
    public static void ColorFrom(GameObject target, Hashtable args) => Launch(target, args, "color", "ColorFrom");

    // Builds a Hashtable from key, value pairs; a trailing unpaired key is ignored.
    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        if (args == null) return h;
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    static void Launch(GameObject target, Hashtable args, string type, string method)
    {
        if (target == null) return;
        Hashtable copy = new Hashtable();
        if (args != null)
            foreach (DictionaryEntry e in args)
                copy[e.Key is string s ? s.ToLowerInvariant() : e.Key] = e.Value;
        iTween tween = target.AddComponent<iTween>();
        tween.Setup(type, method, copy);
    }

    // --- tween state ---------------------------------------------------------------------

    public string type;          // "move", "scale", "rotate" or "color" (fades are colour tweens)
    public string method;        // the entry point that made it, e.g. "MoveTo"
    public string tweenName;     // the "name" argument
    public float time = 1f;
    public float delay;
    public EaseType easeType = EaseType.easeOutExpo;
    public bool isRunning;       // true once the delay is over

    Hashtable args;
    bool stopped, ignoreTimeScale, isLocal;
    float delayLeft, elapsed;

    Vector3 start, end;
    bool hasFixedEnd;            // the From variants tween back to the value saved at call time
    Vector3 fixedEnd;
    Vector3[] path;              // current position followed by the "path" points
    float pathLength;

    Renderer[] renderers;
    Color[] startColors, endColors, fixedEndColors;

    void Setup(string type, string method, Hashtable args)
    {
        this.type = type;
        this.method = method;
        this.args = args;
        tweenName = args["name"] as string;
        if (args.Contains("time")) time = ToFloat(args["time"]);
        if (args.Contains("delay")) delay = ToFloat(args["delay"]);
        delayLeft = delay;
        easeType = ParseEase(args["easetype"]);
        ignoreTimeScale = ToBool(args["ignoretimescale"]);
        isLocal = ToBool(args["islocal"]);

        if (type == "color")
        {
            bool children = !args.Contains("includechildren") || ToBool(args["includechildren"]);
            Renderer own = GetComponent<Renderer>();
            renderers = children ? GetComponentsInChildren<Renderer>() : own != null ? new[] { own } : new Renderer[0];
        }

        if (!method.EndsWith("From")) return;
        // From: jump to the given value now and tween back to the original.
        if (type == "color")
        {
            fixedEndColors = new Color[renderers.Length];
            for (int i = 0; i < renderers.Length; i++)
            {
                if (renderers[i] == null) continue;
                Color original = renderers[i].material.color;
                fixedEndColors[i] = original;
                renderers[i].material.color = ColorTarget(original);
            }
        }
        else
        {
            Vector3 original = Current();
            hasFixedEnd = true;
            fixedEnd = original;
            Set(VectorTarget(original));
        }
    }

    void Update()
    {
        if (stopped) return;
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!isRunning)
        {
            delayLeft -= dt;
            if (delayLeft > 0f) return;
            Begin();
            elapsed = -delayLeft; // the part of this frame left after the delay
        }
        else elapsed += dt;

        if (elapsed >= time) Complete();
        else Apply(Ease(easeType, elapsed / time));
    }

    void Begin()
    {
        isRunning = true;
        // A newly started tween of the same kind replaces one already running on this object.
        foreach (iTween other in GetComponents<iTween>())
            if (!object.ReferenceEquals(other, this) && other.type == type && other.isRunning && !other.stopped)
                other.Stop();

        float distance = 0f;
        if (type == "color")
        {
            startColors = new Color[renderers.Length];
            endColors = new Color[renderers.Length];
            for (int i = 0; i < renderers.Length; i++)
            {
                if (renderers[i] == null) continue;
                startColors[i] = renderers[i].material.color;
                endColors[i] = fixedEndColors != null ? fixedEndColors[i] : ColorTarget(startColors[i]);
            }
        }
        else
        {
            start = Current();
            if (type == "move" && !hasFixedEnd && args["path"] is Vector3[] points)
            {
                path = new Vector3[points.Length + 1];
                path[0] = start;
                Array.Copy(points, 0, path, 1, points.Length);
                for (int i = 1; i < path.Length; i++) pathLength += (path[i] - path[i - 1]).magnitude;
                end = path[path.Length - 1];
                distance = pathLength;
            }
            else
            {
                if (hasFixedEnd) end = fixedEnd;
                else if (method == "RotateBy") end = start + Amount() * 360f;
                else end = VectorTarget(start);
                if (type == "rotate" && method != "RotateBy")
                    end = new Vector3(start.x + ShortAngle(start.x, end.x), start.y + ShortAngle(start.y, end.y), start.z + ShortAngle(start.z, end.z));
                distance = (end - start).magnitude;
            }
        }

        if (args.Contains("speed") && type != "color")
        {
            float speed = ToFloat(args["speed"]);
            if (speed > 0f) time = distance / speed;
        }
        SendCallback("onstart");
    }

    void Apply(float e)
    {
        if (type == "color")
        {
            for (int i = 0; i < renderers.Length; i++)
                if (renderers[i] != null) renderers[i].material.color = LerpColor(startColors[i], endColors[i], e);
        }
        else if (path != null) Set(PointOnPath(e));
        else Set(start + (end - start) * e);
    }

    void Complete()
    {
        if (type == "color")
        {
            for (int i = 0; i < renderers.Length; i++)
                if (renderers[i] != null) renderers[i].material.color = endColors[i];
        }
        else Set(end);
        stopped = true;
        isRunning = false;
        Destroy(this);
        SendCallback("oncomplete");
    }

    void Stop()
    {
        stopped = true;
        isRunning = false;
        Destroy(this);
    }

    void SendCallback(string key)
    {
        string message = args[key] as string;
        if (string.IsNullOrEmpty(message)) return;
        GameObject receiver = args.Contains(key + "target") ? args[key + "target"] as GameObject : gameObject;
        if (receiver == null) return;
        receiver.SendMessage(message, args[key + "params"], SendMessageOptions.DontRequireReceiver);
    }

    // --- values --------------------------------------------------------------------------

    Vector3 Current()
    {
        if (type == "move") return isLocal ? transform.localPosition : transform.position;
        if (type == "scale") return transform.localScale;
        return isLocal ? transform.localEulerAngles : transform.eulerAngles;
    }

    void Set(Vector3 v)
    {
        if (type == "move") { if (isLocal) transform.localPosition = v; else transform.position = v; }
        else if (type == "scale") transform.localScale = v;
        else if (isLocal) transform.localEulerAngles = v;
        else transform.eulerAngles = v;
    }

    // The value named by the arguments; an axis without a key keeps its value in `current`.
    Vector3 VectorTarget(Vector3 current)
    {
        Vector3 v = current;
        string key = type == "move" ? "position" : type == "scale" ? "scale" : "rotation";
        object given = args[key];
        if (given is Vector3 p) v = p;
        else if (given is Vector3[] list && list.Length > 0) v = list[0];
        if (args.Contains("x")) v.x = ToFloat(args["x"]);
        if (args.Contains("y")) v.y = ToFloat(args["y"]);
        if (args.Contains("z")) v.z = ToFloat(args["z"]);
        return v;
    }

    // RotateBy: turns per axis ("amount" Vector3 or x/y/z, missing axes 0).
    Vector3 Amount()
    {
        Vector3 v = args["amount"] is Vector3 a ? a : new Vector3(0f, 0f, 0f);
        if (args.Contains("x")) v.x = ToFloat(args["x"]);
        if (args.Contains("y")) v.y = ToFloat(args["y"]);
        if (args.Contains("z")) v.z = ToFloat(args["z"]);
        return v;
    }

    Color ColorTarget(Color current)
    {
        if (method.StartsWith("Fade"))
        {
            object alpha = args.Contains("alpha") ? args["alpha"] : args["amount"];
            if (alpha != null) current.a = ToFloat(alpha);
            return current;
        }
        return args["color"] is Color c ? c : current;
    }

    Vector3 PointOnPath(float e)
    {
        if (path.Length < 2 || pathLength <= 0f) return path[path.Length - 1];
        float d = e * pathLength;
        for (int i = 1; i < path.Length; i++)
        {
            Vector3 seg = path[i] - path[i - 1];
            float len = seg.magnitude;
            if (d <= len || i == path.Length - 1)
                return len > 0f ? path[i - 1] + seg * (d / len) : path[i];
            d -= len;
        }
        return path[path.Length - 1];
    }

    static float ShortAngle(float from, float to)
    {
        float d = (to - from) % 360f;
        if (d > 180f) d -= 360f;
        if (d < -180f) d += 360f;
        return d;
    }

    static Color LerpColor(Color a, Color b, float t) =>
        new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);

    static float ToFloat(object o) => o == null ? 0f : Convert.ToSingle(o);

    static bool ToBool(object o) => o != null && Convert.ToBoolean(o);

    static EaseType ParseEase(object o)
    {
        if (o is EaseType t) return t;
        if (o is string s && Enum.TryParse(s, true, out EaseType parsed)) return parsed;
        return EaseType.easeOutExpo;
    }

    // --- easing: t in 0..1 gives 0 at 0 and 1 at 1 (back, elastic and spring overshoot) -----

    public static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.linear: return t;
            case EaseType.spring: return 1f - MathF.Cos(t * MathF.PI * 4.5f) * MathF.Pow(1f - t, 2.5f);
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
            case EaseType.easeInSine: return 1f - MathF.Cos(t * MathF.PI / 2f);
            case EaseType.easeOutSine: return MathF.Sin(t * MathF.PI / 2f);
            case EaseType.easeInOutSine: return (1f - MathF.Cos(t * MathF.PI)) / 2f;
            case EaseType.easeInExpo: return t <= 0f ? 0f : MathF.Pow(2f, 10f * t - 10f);
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
            case EaseType.easeInOutExpo:
                if (t <= 0f) return 0f;
                if (t >= 1f) return 1f;
                return t < 0.5f ? MathF.Pow(2f, 20f * t - 10f) / 2f : (2f - MathF.Pow(2f, 10f - 20f * t)) / 2f;
            case EaseType.easeInCirc: return 1f - MathF.Sqrt(MathF.Max(0f, 1f - t * t));
            case EaseType.easeOutCirc: return MathF.Sqrt(MathF.Max(0f, 1f - (t - 1f) * (t - 1f)));
            case EaseType.easeInOutCirc:
                return t < 0.5f
                    ? (1f - MathF.Sqrt(MathF.Max(0f, 1f - 4f * t * t))) / 2f
                    : (1f + MathF.Sqrt(MathF.Max(0f, 1f - (2f - 2f * t) * (2f - 2f * t)))) / 2f;
            case EaseType.bounce:
            case EaseType.easeOutBounce: return BounceOut(t);
            case EaseType.easeInBounce: return 1f - BounceOut(1f - t);
            case EaseType.easeInOutBounce:
                return t < 0.5f ? (1f - BounceOut(1f - 2f * t)) / 2f : (1f + BounceOut(2f * t - 1f)) / 2f;
            case EaseType.easeInBack: return t * t * (BackK1 * t - BackK);
            case EaseType.easeOutBack: { float u = t - 1f; return 1f + u * u * (BackK1 * u + BackK); }
            case EaseType.easeInOutBack:
            {
                const float k = BackK * 1.525f;
                if (t < 0.5f) { float u = 2f * t; return u * u * ((k + 1f) * u - k) / 2f; }
                float w = 2f * t - 2f;
                return (w * w * ((k + 1f) * w + k) + 2f) / 2f;
            }
            case EaseType.easeInElastic: return 1f - ElasticOut(1f - t);
            case EaseType.easeOutElastic:
            case EaseType.elastic: return ElasticOut(t);
            case EaseType.easeInOutElastic:
                return t < 0.5f ? (1f - ElasticOut(1f - 2f * t)) / 2f : (1f + ElasticOut(2f * t - 1f)) / 2f;
            case EaseType.punch:
                // a sharp hit past the end, then a quickly dying wobble around it
                return 1f - MathF.Cos(t * MathF.PI * 6f) * MathF.Pow(1f - t, 3f);
            default: return t;
        }
    }

    const float BackK = 1.70158f, BackK1 = BackK + 1f;

    static float In(float t, int p) => MathF.Pow(t, p);
    static float Out(float t, int p) => 1f - MathF.Pow(1f - t, p);
    static float InOut(float t, int p) =>
        t < 0.5f ? MathF.Pow(2f, p - 1) * MathF.Pow(t, p) : 1f - MathF.Pow(2f - 2f * t, p) / 2f;

    static float BounceOut(float t)
    {
        const float k = 7.5625f, d = 2.75f;
        if (t < 1f / d) return k * t * t;
        if (t < 2f / d) { t -= 1.5f / d; return k * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return k * t * t + 0.9375f; }
        t -= 2.625f / d;
        return k * t * t + 0.984375f;
    }

    static float ElasticOut(float t)
    {
        if (t <= 0f) return 0f;
        if (t >= 1f) return 1f;
        return MathF.Pow(2f, -10f * t) * MathF.Sin((10f * t - 0.75f) * (2f * MathF.PI / 3f)) + 1f;
    }
}
