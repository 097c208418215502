// Stand-in for Unity (stubs/UnityEngine): a rotation; the math is handed to System.Numerics.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        Numerics.Quaternion ToNumerics() { return new Numerics.Quaternion(x, y, z, w); }

        static Quaternion From(Numerics.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

        static Numerics.Vector3 ToNumerics(Vector3 v) { return new Numerics.Vector3(v.x, v.y, v.z); }

        /// <summary>
        /// Degrees, turned about z, then x, then y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            float toRadians = MathF.PI / 180;
            return From(Numerics.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians));
        }

        /// <summary>
        /// Internal here, while Unity's Quaternion.AngleAxis is public, so only this assembly can
        /// call it.
        /// </summary>
        internal static Quaternion AngleAxis(float degrees, Vector3 axis)
        {
            return From(Numerics.Quaternion.CreateFromAxisAngle(ToNumerics(axis.normalized), degrees * MathF.PI / 180));
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            if (Vector3.Distance(forward, Vector3.zero) < 1e-5f) return identity;
            Numerics.Vector3 f = ToNumerics(forward.normalized);
            Numerics.Vector3 right = Numerics.Vector3.Normalize(Numerics.Vector3.Cross(Numerics.Vector3.UnitY, f));
            Numerics.Vector3 up = Numerics.Vector3.Cross(f, right);
            Numerics.Matrix4x4 axes = new Numerics.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return From(Numerics.Quaternion.CreateFromRotationMatrix(axes));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return From(Numerics.Quaternion.Slerp(a.ToNumerics(), b.ToNumerics(), Math.Clamp(t, 0f, 1f)));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return From(a.ToNumerics() * b.ToNumerics());
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Numerics.Vector3 turned = Numerics.Vector3.Transform(ToNumerics(v), q.ToNumerics());
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }
}
