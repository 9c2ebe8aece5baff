// Stand-in for the iTween tweening plug-in: only the calls this game's scripts make (not the plug-in's code).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    // `elastic` is an older name the game's scripts still use; it eases like easeOutElastic.
    public enum EaseType
    {
        /// <summary>
        /// Only these six curves exist here. Real iTween also offers easeInQuad, easeInOutSine,
        /// spring and the other ease types, but here any name outside this enum falls back to
        /// easeOutExpo in ParseEase.
        /// </summary>
        linear, easeInCubic, easeOutSine, easeOutExpo, bounce, elastic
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

    string type;                 // "move", "scale", "rotate" or "color" (fades are colour tweens)
    string method;               // the entry point that made it, e.g. "MoveTo"
    float time = 1f;
    float delay;
    EaseType easeType = EaseType.easeOutExpo;
    bool isRunning;              // true once the delay is over

    Hashtable args;
    bool stopped, ignoreTimeScale;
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
        if (args.Contains("time")) time = ToFloat(args["time"]);
        if (args.Contains("delay")) delay = ToFloat(args["delay"]);
        delayLeft = delay;
        easeType = ParseEase(args["easetype"]);
        ignoreTimeScale = ToBool(args["ignoretimescale"]);

        if (type == "color") renderers = GetComponentsInChildren<Renderer>();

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

        // The tween always ends at its first completion here. Real iTween also reads a looptype
        // key (loop or pingPong) and restarts the tween instead of finishing it.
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
        // Only oncomplete is ever sent here, and the message carries no argument. Real iTween also
        // sends onstart and onupdate messages, and passes the matching params value (such as
        // oncompleteparams) to the receiver.
        string message = args[key] as string;
        if (string.IsNullOrEmpty(message)) return;
        GameObject receiver = args.Contains(key + "target") ? args[key + "target"] as GameObject : gameObject;
        if (receiver == null) return;
        receiver.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
    }

    // --- values --------------------------------------------------------------------------

    Vector3 Current()
    {
        if (type == "move") return transform.position;
        if (type == "scale") return transform.localScale;
        return transform.eulerAngles;
    }

    void Set(Vector3 v)
    {
        if (type == "move") transform.position = v;
        else if (type == "scale") transform.localScale = v;
        else transform.eulerAngles = v;
    }

    // The value named by the arguments; an axis without a key keeps its value in `current`.
    Vector3 VectorTarget(Vector3 current)
    {
        Vector3 v = current;
        if (type == "move" && args["position"] is Vector3 position) v = position;
        if (args.Contains("x")) v.x = ToFloat(args["x"]);
        if (args.Contains("y")) v.y = ToFloat(args["y"]);
        if (args.Contains("z")) v.z = ToFloat(args["z"]);
        return v;
    }

    // RotateBy: turns per axis (x/y/z, missing axes 0).
    Vector3 Amount()
    {
        Vector3 v = new Vector3(0f, 0f, 0f);
        if (args.Contains("x")) v.x = ToFloat(args["x"]);
        if (args.Contains("y")) v.y = ToFloat(args["y"]);
        if (args.Contains("z")) v.z = ToFloat(args["z"]);
        return v;
    }

    Color ColorTarget(Color current)
    {
        if (method.StartsWith("Fade"))
        {
            object alpha = args["alpha"];
            if (alpha != null) current.a = ToFloat(alpha);
            return current;
        }
        return args["color"] is Color c ? c : current;
    }

    /// <summary>
    /// The path is followed along straight segments between the points here. Real iTween draws a
    /// smooth curve through the same points, so positions part-way along the path differ.
    /// </summary>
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

    // --- easing: t in 0..1 gives 0 at 0 and 1 at 1 (elastic overshoots) ------------------

    public static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.linear: return t;
            case EaseType.easeInCubic: return In(t, 3);
            case EaseType.easeOutSine: return MathF.Sin(t * MathF.PI / 2f);
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
            case EaseType.bounce: return BounceOut(t);
            case EaseType.elastic: return ElasticOut(t);
            default: return t;
        }
    }

    static float In(float t, int p) => MathF.Pow(t, p);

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
