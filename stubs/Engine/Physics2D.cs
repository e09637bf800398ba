// Stand-in for the Unity engine's 2D physics (Rigidbody2D, Collider2D, BoxCollider2D, CircleCollider2D,
// Collision2D, Physics2D). Not the real engine: velocities, gravity, a ground stop and axis-aligned contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>How a body moves.</summary>
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    /// <summary>A body that moves by its velocity each frame (and falls when Dynamic).</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public RigidbodyType2D bodyType;
        public bool isKinematic
        {
            // This is only a setter, so reading isKinematic does not compile here, whereas Unity's
            // property can also be read.
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }
    }

    /// <summary>A shape for contacts; compared as an axis-aligned box.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody2D>(); } }
        internal virtual Vector2 HalfSize(Vector3 scale) { return Vector2.zero; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 HalfSize(Vector3 s) { return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 HalfSize(Vector3 s)
        {
            // The circle is treated as a square box whose half-side is the scaled radius, so its
            // corners touch things where Unity's round shape would not.
            float r = Math.Abs(radius) * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            return new Vector2(r, r);
        }
    }

    /// <summary>What OnCollisionEnter2D receives: the other side.</summary>
    public class Collision2D
    {
        /// <summary>
        /// Only the other side's object is carried, whereas Unity's Collision2D also gives the
        /// contacts, the colliders and the relative velocity.
        /// </summary>
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>Gravity, the layer collision table and the per-frame step.</summary>
    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static readonly bool[] s_Ignore = new bool[32 * 32];
        /// <summary>Pairs touching after the last step (collider ids, smaller first) and whether it was a trigger pair.</summary>
        internal static readonly Dictionary<(int, int), (Collider2D a, Collider2D b, bool trigger)> s_Contacts = new Dictionary<(int, int), (Collider2D, Collider2D, bool)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            s_Ignore[layer1 * 32 + layer2] = s_Ignore[layer2 * 32 + layer1] = ignore;
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return s_Ignore[layer1 * 32 + layer2]; }

        struct Shape { public Collider2D c; public Rigidbody2D rb; public float x0, y0, x1, y1; }

        static List<Shape> Shapes()
        {
            var list = new List<Shape>();
            foreach (var go in Engine.s_Objects)
                foreach (var o in go.m_Components)
                    if (o is Collider2D c && c.m_On)
                    {
                        var t = c.transform;
                        var p = t.TransformPoint(new Vector3(c.offset.x, c.offset.y, 0));
                        var h = c.HalfSize(t.lossyScale);
                        // Rotation is ignored and the box stays axis-aligned, unlike Unity, which
                        // turns collider shapes with the transform.
                        list.Add(new Shape { c = c, rb = c.attachedRigidbody, x0 = p.x - h.x, x1 = p.x + h.x, y0 = p.y - h.y, y1 = p.y + h.y });
                    }
            return list;
        }

        static bool Touch(Shape a, Shape b)
        {
            return a.x0 <= b.x1 && b.x0 <= a.x1 && a.y0 <= b.y1 && b.y0 <= a.y1
                && !GetIgnoreLayerCollision(a.c.gameObject.layer, b.c.gameObject.layer);
        }

        /// <summary>One frame: move the bodies, then send the contact messages.</summary>
        internal static void Step()
        {
            float dt = Time.deltaTime;
            if (dt <= 0) return;
            var shapes = Shapes();
            var bodies = new List<Rigidbody2D>();
            foreach (var go in Engine.s_Objects)
                foreach (var o in go.m_Components)
                    if (o is Rigidbody2D r && r.bodyType != RigidbodyType2D.Static && go.activeInHierarchy) bodies.Add(r);
            foreach (var rb in bodies)
            {
                if (rb.bodyType == RigidbodyType2D.Dynamic)
                {
                    // Bodies are never pushed apart: a grounded body only loses its downward speed
                    // and other solid pairs overlap freely, whereas Unity resolves collisions.
                    if (OnGround(rb, shapes)) { if (rb.velocity.y < 0) rb.velocity = new Vector2(rb.velocity.x, 0); }
                    else rb.velocity = rb.velocity + gravity * (rb.gravityScale * dt);
                }
                var v = rb.velocity * dt;
                rb.transform.position = rb.transform.position + new Vector3(v.x, v.y, 0);
            }
            shapes = Shapes();
            var now = new Dictionary<(int, int), (Collider2D a, Collider2D b, bool trigger)>();
            for (int i = 0; i < shapes.Count; i++)
                for (int j = i + 1; j < shapes.Count; j++)
                {
                    Shape a = shapes[i], b = shapes[j];
                    if ((a.rb == null && b.rb == null) || ReferenceEquals(a.rb, b.rb) || !Touch(a, b)) continue;
                    var key = a.c.m_Id < b.c.m_Id ? (a.c.m_Id, b.c.m_Id) : (b.c.m_Id, a.c.m_Id);
                    now[key] = (a.c, b.c, a.c.isTrigger || b.c.isTrigger);
                }
            // Solid pairs only get OnCollisionEnter2D here, whereas Unity also sends
            // OnCollisionStay2D and OnCollisionExit2D.
            foreach (var pair in now)
            {
                var (a, b, trigger) = pair.Value;
                if (!s_Contacts.ContainsKey(pair.Key))
                {
                    if (trigger) { Send(a, "OnTriggerEnter2D", b); Send(b, "OnTriggerEnter2D", a); }
                    else { Send(a, "OnCollisionEnter2D", Hit(b)); Send(b, "OnCollisionEnter2D", Hit(a)); }
                }
                else if (trigger) { Send(a, "OnTriggerStay2D", b); Send(b, "OnTriggerStay2D", a); }
            }
            foreach (var pair in s_Contacts)
            {
                var (a, b, trigger) = pair.Value;
                if (!trigger || now.ContainsKey(pair.Key)) continue;
                Send(a, "OnTriggerExit2D", b);
                Send(b, "OnTriggerExit2D", a);
            }
            s_Contacts.Clear();
            foreach (var pair in now) s_Contacts[pair.Key] = pair.Value;
        }

        /// <summary>Whether a solid collider of the body touches a solid collider that has no body (the ground).</summary>
        static bool OnGround(Rigidbody2D rb, List<Shape> shapes)
        {
            foreach (var a in shapes)
                if (ReferenceEquals(a.rb, rb) && !a.c.isTrigger)
                    foreach (var b in shapes)
                        if (b.rb == null && !b.c.isTrigger && Touch(a, b)) return true;
            return false;
        }

        static Collision2D Hit(Collider2D other)
        {
            var rb = other.attachedRigidbody;
            return new Collision2D { gameObject = rb != null ? rb.gameObject : other.gameObject };
        }

        /// <summary>Sends to the collider's object and, when different, its body's object (not to destroyed ones).</summary>
        static void Send(Collider2D c, string message, object arg)
        {
            if (c.m_Destroyed) return;
            var go = c.gameObject;
            go.SendMessage(message, arg);
            var rb = c.attachedRigidbody;
            if (rb != null && rb.gameObject != go) rb.gameObject.SendMessage(message, arg);
        }
    }
}
