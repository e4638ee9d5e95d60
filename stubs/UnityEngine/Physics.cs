// Stand-in for Unity's physics: box colliders as axis-aligned boxes from world position and
// scale, trigger messages for overlapping colliders at each fixed step (3D and 2D alike),
// OverlapSphere by layer, Raycast with point and face normal, and rigidbodies that take an
// explosion's velocity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public override Bounds bounds => Box(transform, center, size);

        internal static Bounds Box(Transform t, Vector3 center, Vector3 size)
        {
            Vector3 s = t.lossyScale;
            Vector3 scale = new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z));
            return new Bounds(t.position + Vector3.Scale(s, center), Vector3.Scale(scale, size));
        }
    }

    public class Collider2D : Component
    {
        public bool enabled = true;
        internal virtual Bounds Area => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Bounds Area { get { Bounds b = BoxCollider.Box(transform, Vector3.zero, size); b.size.z = 1; b.center.z = 0; return b; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Pushes away from the explosion, fading to nothing at the radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            // The push goes straight into velocity with no mass or time step, while Unity's
            // applies a force that the body's mass divides.
            float fade = explosionRadius > 0 ? 1f - away.magnitude / explosionRadius : 1f;
            if (fade > 0) velocity += away.normalized * (explosionForce * fade);
        }
    }

    public class Rigidbody2D : Component { }

    public static class Physics
    {
        static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();

        internal static void Clear() { touching.Clear(); }

        static List<Collider> Colliders() { return Host.Live<Collider>().Where(c => c.enabled).ToList(); }

        /// <summary>
        /// Any enabled overlapping pair of the same kind gets trigger messages here, without the
        /// isTrigger flag or rigidbody Unity needs.
        /// </summary>
        internal static void Step()
        {
            var now = new HashSet<(Component, Component)>();
            var boxes = Host.Live<Component>().Where(c => c is Collider d ? d.enabled : c is Collider2D e && e.enabled)
                .Select(c => (c, c is Collider d ? d.bounds : ((Collider2D)c).Area)).ToList();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].c is Collider == boxes[j].c is Collider && boxes[i].Item2.Intersects(boxes[j].Item2))
                        now.Add((boxes[i].c, boxes[j].c));
            foreach (var pair in now)
                Tell(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
                if (Host.objects.Contains(pair.Item1.gameObject) && Host.objects.Contains(pair.Item2.gameObject)) Tell(pair, "OnTriggerExit");
            touching = now;
        }

        static void Tell((Component a, Component b) pair, string message)
        {
            if (pair.a is Collider2D) message += "2D";
            Host.Send(pair.a.gameObject, message, pair.b);
            Host.Send(pair.b.gameObject, message, pair.a);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            // Distance is measured to the axis-aligned bounds, not the collider's own shape as in
            // Unity.
            return Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Nearest(c.bounds, position) <= radius).ToArray();
        }

        static float Nearest(Bounds b, Vector3 p)
        {
            Vector3 lo = b.min, hi = b.max;
            var q = new Vector3(System.Math.Clamp(p.x, lo.x, hi.x), System.Math.Clamp(p.y, lo.y, hi.y), System.Math.Clamp(p.z, lo.z, hi.z));
            return (q - p).magnitude;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                Bounds b = c.bounds;
                float near = float.MinValue, far = float.MaxValue;
                int axis = 0;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = Get(ray.origin, i), d = Get(ray.direction, i), lo = Get(b.min, i), hi = Get(b.max, i);
                    if (System.Math.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    if (t1 > near) { near = t1; axis = i; }
                    far = System.Math.Min(far, t2);
                    miss = near > far;
                }
                if (miss || far < 0 || near < 0 || near >= best) continue;
                best = near;
                var normal = Vector3.zero;
                float sign = Get(ray.direction, axis) > 0 ? -1 : 1;
                if (axis == 0) normal.x = sign; else if (axis == 1) normal.y = sign; else normal.z = sign;
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, normal = normal, distance = near, collider = c };
            }
            return best < float.MaxValue;
        }

        static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
    }
}
