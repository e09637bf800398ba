// Stand-in for UnityEngine.Vector2 (not the Unity engine's type): a 2D vector on System.Numerics.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>2D vector; == is approximate as in the engine (squared distance under 1e-10).</summary>
    [Serializable]
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 left { get { return new Vector2(-1, 0); } }
        public static Vector2 right { get { return new Vector2(1, 0); } }

        public float sqrMagnitude { get { return N.LengthSquared(); } }

        internal System.Numerics.Vector2 N { get { return new System.Numerics.Vector2(x, y); } }
        internal static Vector2 From(System.Numerics.Vector2 v) { return new Vector2(v.X, v.Y); }

        public static float Distance(Vector2 a, Vector2 b) { return System.Numerics.Vector2.Distance(a.N, b.N); }
        /// <summary>Linear interpolation with t clamped to [0, 1].</summary>
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { return From(System.Numerics.Vector2.Lerp(a.N, b.N, Mathf.Clamp01(t))); }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public override bool Equals(object o) { return o is Vector2 v && x.Equals(v.x) && y.Equals(v.y); }
        /// <summary>
        /// The hash differs from the engine's, which combines the components' own hashes with
        /// shifts and XOR; equal vectors still hash alike, but the numbers do not match the
        /// engine's.
        /// </summary>
        public override int GetHashCode() { return HashCode.Combine(x, y); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y); }
    }
}
