// Stand-in for Unity's assets and their players: textures, materials and renderers (state only, nothing
// is drawn), audio clips and sources (state only, no device), legacy Animation with clip events. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture
    {
        public Texture2D() { }
    }
    public class MovieTexture : Texture { }
    public class Shader : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        public Shader shader;
        public int renderQueue = 2000;

        public Material() { }
        public Material(Material source)
        {
            name = source.name; shader = source.shader; renderQueue = source.renderQueue;
            foreach (var p in source.colors) colors[p.Key] = p.Value;
            foreach (var p in source.textures) textures[p.Key] = p.Value;
            foreach (var p in source.offsets) offsets[p.Key] = p.Value;
            foreach (var p in source.scales) scales[p.Key] = p.Value;
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        /// <summary>
        /// Getter only, as is mainTextureScale below; in Unity both can be set, so changes here
        /// must go through SetTextureOffset and SetTextureScale.
        /// </summary>
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } }
        public void SetColor(string prop, Color c) { colors[prop] = c; }
        public Color GetColor(string prop) { return colors.TryGetValue(prop, out var c) ? c : Color.white; }
        /// <summary>
        /// True only for names already given to SetColor or SetTexture (offsets and scales don't
        /// count), whereas Unity answers from the properties the shader declares.
        /// </summary>
        public bool HasProperty(string prop) { return colors.ContainsKey(prop) || textures.ContainsKey(prop); }
        public void SetTexture(string prop, Texture t) { textures[prop] = t; }
        public Texture GetTexture(string prop) { return textures.TryGetValue(prop, out var t) ? t : null; }
        public void SetTextureOffset(string prop, Vector2 v) { offsets[prop] = v; }
        public Vector2 GetTextureOffset(string prop) { return offsets.TryGetValue(prop, out var v) ? v : Vector2.zero; }
        public void SetTextureScale(string prop, Vector2 v) { scales[prop] = v; }
        public Vector2 GetTextureScale(string prop) { return scales.TryGetValue(prop, out var v) ? v : Vector2.one; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] mats = { new Material() };
        /// <summary>
        /// Hands out the shared first slot directly, while Unity's Renderer.material first makes a
        /// per-renderer copy of the material; here a renderer gets its own copies only when its
        /// object is instantiated, through OnCloned.
        /// </summary>
        public Material material { get { return mats[0]; } set { mats[0] = value; } }
        /// <summary>
        /// Returns the stored array itself, so writes to its elements take effect at once; Unity
        /// returns a new array on each call, and writing into it changes nothing until it is
        /// assigned back.
        /// </summary>
        public Material[] materials { get { return mats; } }
        internal override void OnCloned(Func<object, object> remap)
        {
            mats = Array.ConvertAll(mats, m => m == null ? null : new Material(m));
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
    }

    public class AudioClip : Object
    {
        // A blank placeholder clip lasts one second of silence.
        public float length = 1f;
    }

    /// <summary>Keeps what would play; the host prints what starts.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool playOnAwake;
        public float time;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (clip == null) return;
            time = 0; isPlaying = true;
            Engine.Sound("play " + clip.name + (loop ? " (loop)" : "") + " volume " + volume.ToString("0.##"));
        }
        public void PlayOneShot(AudioClip one, float volumeScale)
        {
            if (one != null) Engine.Sound("play " + one.name + " volume " + (volume * volumeScale).ToString("0.##"));
        }
        public void Stop() { if (isPlaying && clip != null) Engine.Sound("stop " + clip.name); isPlaying = false; time = 0; }
        public void Pause() { isPlaying = false; }

        internal void Advance(float dt)
        {
            if (!isPlaying || clip == null) return;
            time += dt * pitch;
            if (time < clip.length) return;
            if (loop) time = clip.length > 0 ? time % clip.length : 0;
            else { isPlaying = false; time = 0; }
        }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }

    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
        public string stringParameter;
        public Object objectReferenceParameter;
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent e) { events.Add(e); events.Sort((a, b) => a.time.CompareTo(b.time)); }
    }

    public sealed class AnimationState
    {
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float time;
        public float speed = 1f;
        public float weight = 1f;
        public bool enabled;
        public WrapMode wrapMode;
        public float length { get { return clip.length; } }
    }

    /// <summary>Legacy animation: only time, wrap and the clip's events are kept; nothing is posed.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> states = new List<AnimationState>();
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        bool autoPlayed;

        public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

        public void AddClip(AnimationClip newClip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { clip = newClip, name = newName, wrapMode = newClip.wrapMode });
            if (clip == null) clip = newClip;
        }

        public bool isPlaying { get { return states.Exists(s => s.enabled); } }
        public bool IsPlaying(string name) { var s = this[name]; return s != null && s.enabled; }

        public bool Play() { return clip != null && Play(clip.name == null ? states[0].name : StateOf(clip).name); }
        public bool Play(string name)
        {
            var s = this[name];
            if (s == null) { Debug.Log("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
            foreach (var other in states) if (other != s) { other.enabled = false; other.time = 0; }
            if (!s.enabled) s.time = s.speed < 0 ? s.length : 0;
            s.enabled = true;
            autoPlayed = true;
            return true;
        }
        public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0; } }

        AnimationState StateOf(AnimationClip c) { return states.Find(s => s.clip == c) ?? states[0]; }

        WrapMode ModeOf(AnimationState s)
        {
            if (s.wrapMode != WrapMode.Default) return s.wrapMode;
            if (s.clip.wrapMode != WrapMode.Default) return s.clip.wrapMode;
            return wrapMode == WrapMode.Default ? WrapMode.Once : wrapMode;
        }

        internal void Advance(float dt)
        {
            if (!autoPlayed && playAutomatically && clip != null && states.Count > 0) Play();
            autoPlayed = true;
            foreach (var s in states.ToArray())
            {
                if (!s.enabled) continue;
                float from = s.time, to = s.time + dt * s.speed;
                WrapMode mode = ModeOf(s);
                float len = s.length;
                if (s.speed >= 0)
                {
                    FireEvents(s, from, Math.Min(to, len));
                    if (!s.enabled || s.time != from) continue; // an event stopped, rewound or replaced this clip
                    if (to >= len)
                    {
                        if (mode == WrapMode.Loop && len > 0) { to %= len; FireEvents(s, -1, to); }
                        else if (mode == WrapMode.ClampForever) to = len;
                        else { s.enabled = false; to = 0; }
                    }
                }
                else
                {
                    FireEvents(s, Math.Max(to, 0), from);
                    if (!s.enabled || s.time != from) continue;
                    if (to <= 0)
                    {
                        if (mode == WrapMode.Loop && len > 0) to = len + to % len;
                        else if (mode == WrapMode.ClampForever) to = 0;
                        else { s.enabled = false; to = 0; }
                    }
                }
                if (s.enabled || s.time != 0) s.time = to;
            }
        }

        void FireEvents(AnimationState s, float from, float to)
        {
            foreach (var e in s.clip.events.ToArray())
            {
                bool due = s.speed >= 0 ? e.time > from && e.time <= to : e.time >= from && e.time < to;
                if (from == 0 && e.time == 0 && s.speed >= 0) due = true;
                if (!due || destroyed) continue;
                object arg = (object)e.objectReferenceParameter ?? e.stringParameter;
                gameObject.SendMessage(e.functionName, arg, SendMessageOptions.RequireReceiver);
            }
        }

        internal override void OnCloned(Func<object, object> remap)
        {
            states = states.ConvertAll(s => new AnimationState { clip = s.clip, name = s.name, wrapMode = s.wrapMode, speed = s.speed });
            autoPlayed = false;
        }
    }

    public static class GUI
    {
        /// <summary>
        /// Both overloads have empty bodies, so nothing is drawn, unlike Unity's GUI.Label.
        /// </summary>
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
    public class GUIStyle { }
}
