// Stand-in for the Unity engine's 2D physics: bodies move by velocity and gravity, colliders are simple bounds or ground lines, contacts send Enter messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);

        // Pairs that were touching after the last step, keyed by the two colliders' instance ids.
        static HashSet<long> touching = new HashSet<long>();

        // A collider reduced to what the stand-in tests against: an axis-aligned box, a circle, or the
        // ground under a line (an edge's points from left to right; center and half are their bounds).
        internal struct Shape
        {
            public bool circle;
            public Vector2[] line;
            public Vector2 center;
            public Vector2 half;
            public float radius;
            public Vector2 Min { get { return center - half; } }
            public Vector2 Max { get { return center + half; } }
        }

        /// <summary>Called by the player loop once per fixed step, right after FixedUpdate.</summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody2D body in Runtime.FindObjects(typeof(Rigidbody2D)).Cast<Rigidbody2D>().ToList())
                if (!body.destroyed && body.gameObject.activeInHierarchy) Move(body, dt);
            // Bodies only move by their velocity. Nothing pushes overlapping colliders apart or
            // changes their velocity on contact, whereas Unity's solver resolves collisions.
            Contacts();
        }

        static void Move(Rigidbody2D body, float dt)
        {
            if (!body.simulated || body.bodyType == RigidbodyType2D.Static) return;
            Vector2 v = body.velocity;
            if (body.bodyType == RigidbodyType2D.Dynamic)
            {
                v += gravity * (body.gravityScale * dt);
                body.velocity = v;
            }
            Transform t = body.transform;
            if (v.x != 0f || v.y != 0f)
            {
                Vector3 p = t.position;
                t.position = new Vector3(p.x + v.x * dt, p.y + v.y * dt, p.z);
            }
            if (body.angularVelocity != 0f) t.rotation = Quaternion.Euler(0f, 0f, body.angularVelocity * dt) * t.rotation;
        }

        // ---- contacts ----
        static void Contacts()
        {
            List<Collider2D> live = LiveColliders().ToList();
            List<Shape> shapes = live.Select(c => c.Shape()).ToList();
            // Sweep along x so only neighbours are compared.
            int[] order = Enumerable.Range(0, live.Count).OrderBy(i => shapes[i].Min.x).ToArray();
            HashSet<long> now = new HashSet<long>();
            List<int[]> entered = new List<int[]>();
            for (int i = 0; i < order.Length; i++)
            {
                int a = order[i];
                for (int j = i + 1; j < order.Length; j++)
                {
                    int b = order[j];
                    if (shapes[b].Min.x > shapes[a].Max.x) break;
                    if (!CanTouch(live[a], live[b])) continue;
                    Vector2 point, normal;
                    if (!Overlap(shapes[a], shapes[b], out point, out normal)) continue;
                    long key = Key(live[a], live[b]);
                    now.Add(key);
                    if (!touching.Contains(key)) entered.Add(new[] { a, b });
                }
            }
            touching = now;
            foreach (int[] pair in entered)
            {
                Collider2D a = live[pair[0]], b = live[pair[1]];
                // A side put away by an earlier message this step takes no further contacts.
                if (!Live(a) || !Live(b)) { touching.Remove(Key(a, b)); continue; }
                Vector2 point, normal;
                Overlap(shapes[pair[0]], shapes[pair[1]], out point, out normal);
                bool trigger = a.isTrigger || b.isTrigger;
                Deliver(a, b, trigger, point);
                // No message reaches a side that the first side's message put away.
                if (b.gameObject.activeInHierarchy) Deliver(b, a, trigger, point);
            }
        }

        static long Key(Collider2D a, Collider2D b)
        {
            long x = a.GetInstanceID(), y = b.GetInstanceID();
            return x < y ? (x << 32) | (uint)y : (y << 32) | (uint)x;
        }

        /// <summary>
        /// Only rigidbodies are checked here, not body types or the layer collision matrix. So
        /// kinematic–kinematic and kinematic–static pairs get OnCollisionEnter2D, which Unity does
        /// not send by default, and layers that Unity keeps apart still touch.
        /// </summary>
        static bool CanTouch(Collider2D a, Collider2D b)
        {
            Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
            if (ra == null && rb == null) return false;
            return ra == null || rb == null || !ReferenceEquals(ra, rb);
        }

        static IEnumerable<Collider2D> LiveColliders()
        {
            return Runtime.FindObjects(typeof(Collider2D)).Cast<Collider2D>().Where(Live);
        }

        static bool Live(Collider2D c)
        {
            if (!Runtime.Live(c)) return false;
            Rigidbody2D body = c.attachedRigidbody;
            return body == null || body.simulated;
        }

        // Sends the Enter message to the collider's GameObject and, if different, its rigidbody's.
        static void Deliver(Collider2D own, Collider2D other, bool trigger, Vector2 point)
        {
            List<GameObject> receivers = new List<GameObject> { own.gameObject };
            Rigidbody2D body = own.attachedRigidbody;
            if (body != null && body.gameObject != own.gameObject) receivers.Add(body.gameObject);
            string message = trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
            foreach (GameObject go in receivers)
            {
                object arg = other;
                if (!trigger)
                {
                    // The collision carries only the other collider and one point at the middle of
                    // the overlap. Unity also fills relative velocity and the solver's own contact
                    // points.
                    arg = new Collision2D
                    {
                        collider = other,
                        contacts = new[] { new ContactPoint2D { point = point } }
                    };
                }
                // Unity delivers contact messages to disabled behaviours too.
                foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
                {
                    if (m.destroyed) continue;
                    if (Runtime.FindMethod(m.GetType(), message, 1) != null) Runtime.Send(m, message, new[] { arg });
                    else Runtime.Send(m, message, new object[0]);
                }
            }
        }

        // Whether two shapes touch; point is the middle of the overlap, normal points from b towards a.
        internal static bool Overlap(Shape a, Shape b, out Vector2 point, out Vector2 normal)
        {
            point = Vector2.zero; normal = Vector2.up;
            // An edge counts as solid ground below its line, so a shape wholly beneath it at its
            // centre's x touches it. In Unity an edge collider has no inside and touches only
            // shapes that reach the line itself.
            if (b.line != null) return LineAt(b.line, a.center.x, out point, out normal) && a.Min.y <= point.y;
            if (a.line != null)
            {
                if (!LineAt(a.line, b.center.x, out point, out normal) || b.Min.y > point.y) return false;
                normal = -normal;
                return true;
            }
            if (!a.circle && !b.circle)
            {
                Vector2 d = a.center - b.center;
                float px = a.half.x + b.half.x - Mathf.Abs(d.x), py = a.half.y + b.half.y - Mathf.Abs(d.y);
                if (px < 0f || py < 0f) return false;
                Vector2 lo = new Vector2(Mathf.Max(a.Min.x, b.Min.x), Mathf.Max(a.Min.y, b.Min.y));
                Vector2 hi = new Vector2(Mathf.Min(a.Max.x, b.Max.x), Mathf.Min(a.Max.y, b.Max.y));
                point = (lo + hi) * 0.5f;
                normal = px < py ? new Vector2(d.x < 0f ? -1f : 1f, 0f) : new Vector2(0f, d.y < 0f ? -1f : 1f);
                return true;
            }
            if (a.circle && b.circle)
            {
                Vector2 d = a.center - b.center;
                float dist = d.magnitude;
                if (dist > a.radius + b.radius) return false;
                normal = dist > 0f ? d / dist : Vector2.up;
                point = ((a.center - normal * a.radius) + (b.center + normal * b.radius)) * 0.5f;
                return true;
            }
            if (a.circle)
            {
                if (!BoxCircle(b, a, out point, out normal)) return false;
                normal = -normal;
                return true;
            }
            return BoxCircle(a, b, out point, out normal);
        }

        // Box against circle; normal points from the circle towards the box.
        static bool BoxCircle(Shape box, Shape circle, out Vector2 point, out Vector2 normal)
        {
            Vector2 c = circle.center;
            Vector2 q = new Vector2(Mathf.Clamp(c.x, box.Min.x, box.Max.x), Mathf.Clamp(c.y, box.Min.y, box.Max.y));
            Vector2 d = q - c;
            float dist = d.magnitude;
            point = c; normal = Vector2.up;
            if (dist > circle.radius) return false;
            if (dist > 0f)
            {
                normal = d / dist;
                point = (q + (c + normal * circle.radius)) * 0.5f;
                return true;
            }
            // The circle's centre is inside the box: push out along the shallowest side.
            Vector2 e = box.center - c;
            float px = box.half.x - Mathf.Abs(e.x), py = box.half.y - Mathf.Abs(e.y);
            normal = px < py ? new Vector2(e.x < 0f ? -1f : 1f, 0f) : new Vector2(0f, e.y < 0f ? -1f : 1f);
            return true;
        }

        // The line's point at x and its normal there, pointing out of the ground; false past the line's ends.
        static bool LineAt(Vector2[] line, float x, out Vector2 point, out Vector2 normal)
        {
            point = Vector2.zero; normal = Vector2.up;
            for (int i = 1; i < line.Length; i++)
            {
                Vector2 a = line[i - 1], b = line[i];
                if (x < a.x || x > b.x) continue;
                point = Vector2.Lerp(a, b, (x - a.x) / (b.x - a.x));
                normal = new Vector2(a.y - b.y, b.x - a.x).normalized;
                return true;
            }
            return false;
        }

        static bool InMask(Collider2D c, int layerMask) { return (layerMask & (1 << c.gameObject.layer)) != 0; }

        // ---- queries ----
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D best = new RaycastHit2D();
            float len = direction.magnitude;
            if (len == 0f || distance < 0f) return best;
            Vector2 dir = direction / len;
            float bestT = float.PositiveInfinity;
            foreach (Collider2D c in LiveColliders())
            {
                if (!InMask(c, layerMask)) continue;
                Shape s = c.Shape();
                float t; Vector2 normal;
                if (!Cast(s, origin, dir, out t, out normal)) continue;
                if (t > distance || t >= bestT) continue;
                bestT = t;
                best = new RaycastHit2D
                {
                    collider = c,
                    point = origin + dir * t,
                    normal = normal
                };
            }
            return best;
        }

        // Distance along a unit ray to a shape, and the surface normal there.
        static bool Cast(Shape s, Vector2 o, Vector2 dir, out float t, out Vector2 normal)
        {
            t = 0f; normal = -dir;
            if (s.line != null)
            {
                Vector2 under;
                if (LineAt(s.line, o.x, out under, out normal) && o.y < under.y) { normal = -dir; return true; }
                return CastLine(s.line, o, dir, out t, out normal);
            }
            if (s.circle)
            {
                Vector2 m = o - s.center;
                float c = Vector2.Dot(m, m) - s.radius * s.radius;
                if (c <= 0f) return true;
                float b = Vector2.Dot(m, dir);
                float disc = b * b - c;
                if (b > 0f || disc < 0f) return false;
                t = -b - Mathf.Sqrt(disc);
                normal = (o + dir * t - s.center) / s.radius;
                return true;
            }
            Vector2 min = s.Min, max = s.Max;
            if (o.x >= min.x && o.x <= max.x && o.y >= min.y && o.y <= max.y) return true;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            Vector2 n = Vector2.zero;
            if (!Slab(o.x, dir.x, min.x, max.x, ref tmin, ref tmax, ref n, true)) return false;
            if (!Slab(o.y, dir.y, min.y, max.y, ref tmin, ref tmax, ref n, false)) return false;
            if (tmin < 0f || tmin > tmax) return false;
            t = tmin; normal = n;
            return true;
        }

        static bool Slab(float o, float d, float min, float max, ref float tmin, ref float tmax, ref Vector2 n, bool xAxis)
        {
            if (d == 0f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            float sign = -1f;
            if (t1 > t2) { float k = t1; t1 = t2; t2 = k; sign = 1f; }
            if (t1 > tmin) { tmin = t1; n = xAxis ? new Vector2(sign, 0f) : new Vector2(0f, sign); }
            if (t2 < tmax) tmax = t2;
            return tmin <= tmax;
        }

        // Distance along a unit ray to where it first crosses the line, and the line's normal there.
        static bool CastLine(Vector2[] line, Vector2 o, Vector2 dir, out float t, out Vector2 normal)
        {
            t = float.PositiveInfinity; normal = -dir;
            for (int i = 1; i < line.Length; i++)
            {
                Vector2 a = line[i - 1], e = line[i] - a, d = a - o;
                float cross = dir.x * e.y - dir.y * e.x;
                if (cross == 0f) continue;
                float along = (d.x * e.y - d.y * e.x) / cross, u = (d.x * dir.y - d.y * dir.x) / cross;
                if (along < 0f || along >= t || u < 0f || u > 1f) continue;
                t = along;
                normal = new Vector2(-e.y, e.x).normalized;
            }
            return t < float.PositiveInfinity;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            Shape circle = new Shape { circle = true, center = point, radius = radius, half = new Vector2(radius, radius) };
            List<Collider2D> found = new List<Collider2D>();
            foreach (Collider2D c in LiveColliders())
            {
                Vector2 p, n;
                if (InMask(c, layerMask) && Overlap(circle, c.Shape(), out p, out n)) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public struct LayerMask
    {
        int mask;
        public static implicit operator int(LayerMask m) { return m.mask; }
        public static implicit operator LayerMask(int v) { return new LayerMask { mask = v }; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; set; }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;
        public bool simulated { get; set; } = true;
        public RigidbodyType2D bodyType { get; set; }
        public bool isKinematic
        {
            get { return bodyType == RigidbodyType2D.Kinematic; }
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }
        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
        public Bounds bounds
        {
            get
            {
                Physics2D.Shape s = Shape();
                return new Bounds(new Vector3(s.center.x, s.center.y, transform.position.z), new Vector3(s.half.x * 2f, s.half.y * 2f, 0f));
            }
        }

        internal Physics2D.Shape Shape()
        {
            Vector3 scale = transform.lossyScale;
            Vector2 center = transform.TransformPoint(offset);
            EdgeCollider2D edge = this as EdgeCollider2D;
            if (edge != null)
            {
                Vector2[] line = edge.points.Select(p => (Vector2)transform.TransformPoint(p + offset)).ToArray();
                Vector2 min = new Vector2(line.Min(p => p.x), line.Min(p => p.y)), max = new Vector2(line.Max(p => p.x), line.Max(p => p.y));
                return new Physics2D.Shape { line = line, center = (min + max) * 0.5f, half = (max - min) * 0.5f };
            }
            CircleCollider2D circle = this as CircleCollider2D;
            if (circle != null)
            {
                float r = circle.radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
                return new Physics2D.Shape { circle = true, center = center, radius = r, half = new Vector2(r, r) };
            }
            BoxCollider2D box = this as BoxCollider2D;
            Vector2 size = box != null ? box.size : Vector2.one;
            float hx = Mathf.Abs(size.x * scale.x) * 0.5f, hy = Mathf.Abs(size.y * scale.y) * 0.5f;
            // The box as turned by the transform, held in its axis-aligned bounds.
            Vector3 right = transform.rotation * Vector3.right;
            float cos = Mathf.Abs(right.x), sin = Mathf.Abs(right.y);
            // Contacts and raycasts therefore test a turned box's axis-aligned bounds, which are
            // larger than the box, whereas Unity tests the turned box itself.
            return new Physics2D.Shape { center = center, half = new Vector2(cos * hx + sin * hy, sin * hx + cos * hy) };
        }
    }

    public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } = Vector2.one; }
    public class CircleCollider2D : Collider2D { public float radius { get; set; } = 0.5f; }
    /// <summary>Taken as the ground under its line: its points (local, from left to right) are the ground's top.</summary>
    public class EdgeCollider2D : Collider2D { public Vector2[] points { get; set; } = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) }; }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Rigidbody2D rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
        /// <summary>The other object: its rigidbody's GameObject when it has one, else its collider's.</summary>
        public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
        public ContactPoint2D[] contacts { get; internal set; }
    }

}
