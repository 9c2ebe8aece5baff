// Stand-in for Unity's camera and physics queries: colliders with world bounds from the transform,
// raycasts from screen points, trigger enter/stay/exit between overlapping colliders (unless their layers
// ignore each other; also sent to the Rigidbody a collider belongs to), bodies falling under gravity.
// Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool enabledValue = true;
        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
        public bool isTrigger;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        internal bool Hittable { get { return enabledValue && !destroyed && gameObject.live && gameObject.activeInHierarchy; } }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
    }

    /// <summary>A body moved by its velocity at each fixed step, gaining gravity's pull while useGravity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(size, transform.lossyScale);
                // Unlike Unity, where a rotated box gets a larger world box that encloses it,
                // these bounds ignore rotation: the scaled size stays on the world axes.
                return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
                return new Bounds(transform.TransformPoint(center), Vector3.one * (2 * r));
            }
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        static readonly HashSet<int> ignoredLayers = new HashSet<int>();
        static int LayerPair(int a, int b) { return a < b ? a * 32 + b : b * 32 + a; }
        internal static void Reset() { ignoredLayers.Clear(); }

        /// <summary>The project's layer collision matrix: colliders on these two layers never touch.</summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) ignoredLayers.Add(LayerPair(layer1, layer2)); else ignoredLayers.Remove(LayerPair(layer1, layer2));
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignoredLayers.Contains(LayerPair(layer1, layer2)); }

        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>
        /// Bodies move only by velocity and gravity here. Unlike Unity, no collision is resolved,
        /// so they pass through other colliders.
        /// </summary>
        internal static void StepBodies(float dt)
        {
            foreach (var o in Object.FindObjectsOfType(typeof(Rigidbody)))
            {
                var body = (Rigidbody)o;
                if (body.isKinematic || !body.gameObject.live) continue;
                if (body.useGravity) body.velocity += gravity * dt;
                body.transform.position += body.velocity * dt;
            }
        }

        static List<Collider> Colliders()
        {
            var list = new List<Collider>();
            foreach (var o in Object.FindObjectsOfType(typeof(Collider))) { var c = (Collider)o; if (c.Hittable) list.Add(c); }
            return list;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
        /// <summary>
        /// Unity tests each collider's real shape and by default skips the Ignore Raycast layer.
        /// This stub tests each collider's bounds box, on any layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool hit = false;
            foreach (var c in Colliders())
            {
                if (c.bounds.IntersectRay(ray, out float d) && d <= best)
                {
                    best = d; hit = true;
                    hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(d) };
                }
            }
            return hit;
        }

        static long Key(Collider a, Collider b) { return ((long)a.GetInstanceID() << 32) | (uint)b.GetInstanceID(); }

        internal static void StepTriggers(Dictionary<long, (Collider, Collider)> touching)
        {
            var cols = Colliders();
            var now = new Dictionary<long, (Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // Unity sends trigger messages only when one of the pair has a Rigidbody. This
                    // stub needs none, only a trigger and overlapping bounds.
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.bounds.Intersects(b.bounds)) continue;
                    if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer)) continue;
                    now[Key(a, b)] = (a, b);
                }
            foreach (var pair in now)
            {
                var (a, b) = pair.Value;
                string message = touching.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter";
                if (a.Hittable && b.Hittable) Send(a, message, b);
                if (a.Hittable && b.Hittable) Send(b, message, a);
            }
            foreach (var pair in touching)
            {
                var (a, b) = pair.Value;
                if (now.ContainsKey(pair.Key) || !a.Hittable || !b.Hittable) continue;
                Send(a, "OnTriggerExit", b);
                Send(b, "OnTriggerExit", a);
            }
            touching.Clear();
            foreach (var pair in now) touching[pair.Key] = pair.Value;
        }

        static void Send(Collider self, string message, Collider other)
        {
            self.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
            var body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) body.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>A perspective camera looking along its forward axis.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public bool orthographic;
        public float orthographicSize = 5f;
        float fixedAspect;
        public float aspect { get { return fixedAspect > 0 ? fixedAspect : (float)Screen.width / Screen.height; } set { fixedAspect = value; } }

        public static Camera main
        {
            get
            {
                // Unity picks the first enabled camera tagged MainCamera, but this stub does not
                // check enabled.
                foreach (var o in FindObjectsOfType(typeof(Camera))) if (((Camera)o).gameObject.tag == "MainCamera") return (Camera)o;
                return null;
            }
        }

        float HalfHeight(float depth) { return orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float hh = HalfHeight(v.z), hw = hh * aspect;
            Vector3 local = new Vector3((v.x * 2 - 1) * hw, (v.y * 2 - 1) * hh, v.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z)); }
        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            float hh = HalfHeight(local.z), hw = hh * aspect;
            return new Vector3((local.x / hw + 1) / 2, (local.y / hh + 1) / 2, local.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 v = WorldToViewportPoint(w);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            Vector3 far = ScreenToWorldPoint(new Vector3(p.x, p.y, 1f + nearClipPlane));
            // A perspective ray starts at the camera's position here, while Unity's starts on the
            // near plane.
            Vector3 origin = orthographic ? near : transform.position;
            return new Ray(origin, orthographic ? transform.forward : far - transform.position);
        }
    }
}
