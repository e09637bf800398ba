// Stand-in for UnityEngine.Quaternion (not the Unity engine's type): rotations on System.Numerics.Quaternion.
using System;

namespace UnityEngine
{
    /// <summary>Rotation; Euler angles in degrees, applied in the engine's order: Z, then X, then Y.</summary>
    [Serializable]
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        internal System.Numerics.Quaternion N { get { return new System.Numerics.Quaternion(x, y, z, w); } }
        internal static Quaternion From(System.Numerics.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

        /// <summary>Rotation by z degrees about Z, then x about X, then y about Y.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            // CreateFromYawPitchRoll applies roll (Z), then pitch (X), then yaw (Y): the engine's order.
            return From(System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        }
        public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

        public static Quaternion Inverse(Quaternion q) { return From(System.Numerics.Quaternion.Inverse(q.N)); }

        /// <summary>Spherical interpolation with t clamped to [0, 1].</summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return From(System.Numerics.Quaternion.Slerp(a.N, b.N, Mathf.Clamp01(t))); }

        /// <summary>Rotation whose forward (Z) axis points along forward, with Y as near world up as it can be.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.sqrMagnitude < 1E-10f) return identity;
            Vector3 f = forward.normalized, r = Vector3.Cross(Vector3.up, f);
            r = r.sqrMagnitude < 1E-10f ? Vector3.right : r.normalized;
            Vector3 u = Vector3.Cross(f, r);
            var m = new System.Numerics.Matrix4x4(r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1);
            return From(System.Numerics.Quaternion.Normalize(System.Numerics.Quaternion.CreateFromRotationMatrix(m)));
        }

        /// <summary>Rotation b followed by rotation a.</summary>
        public static Quaternion operator *(Quaternion a, Quaternion b) { return From(System.Numerics.Quaternion.Multiply(a.N, b.N)); }
        /// <summary>Rotates the point p.</summary>
        public static Vector3 operator *(Quaternion q, Vector3 p) { return Vector3.From(System.Numerics.Vector3.Transform(p.N, q.N)); }

        public override bool Equals(object o) { return o is Quaternion q && x.Equals(q.x) && y.Equals(q.y) && z.Equals(q.z) && w.Equals(q.w); }
        public override int GetHashCode() { return HashCode.Combine(x, y, z, w); }
        public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w); }
    }
}
