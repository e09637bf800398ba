// Stand-in for UnityEngine.Vector3 (not the Unity engine's type): a 3D vector on System.Numerics.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>3D vector; == is approximate as in the engine (squared distance under 1e-10).</summary>
    [Serializable]
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        public float magnitude { get { return N.Length(); } }
        public float sqrMagnitude { get { return N.LengthSquared(); } }
        /// <summary>Unit vector in the same direction, or zero for a (near) zero vector.</summary>
        public Vector3 normalized { get { float m = magnitude; return m > 1E-05f ? this / m : zero; } }

        internal System.Numerics.Vector3 N { get { return new System.Numerics.Vector3(x, y, z); } }
        internal static Vector3 From(System.Numerics.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public static float Distance(Vector3 a, Vector3 b) { return System.Numerics.Vector3.Distance(a.N, b.N); }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return From(System.Numerics.Vector3.Cross(a.N, b.N)); }

        /// <summary>Moves current toward target by at most maxDistanceDelta, landing exactly on target.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 to = target - current;
            float sq = to.sqrMagnitude;
            if (sq == 0 || (maxDistanceDelta >= 0 && sq <= maxDistanceDelta * maxDistanceDelta)) return target;
            return current + to / (float)Math.Sqrt(sq) * maxDistanceDelta;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object o) { return o is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z); }
        /// <summary>
        /// The hash differs from the engine's, which XORs the components' hashes with y shifted
        /// left and z shifted right by two; equal vectors still hash alike, but the numbers do not
        /// match the engine's.
        /// </summary>
        public override int GetHashCode() { return HashCode.Combine(x, y, z); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }
}
