// Stand-in for Unity (stubs/UnityEngine): a point or direction; +x right, +y up, +z forward.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

        /// <summary>
        /// Private here; Unity offers the same value as the public magnitude property.
        /// </summary>
        float Length() { return MathF.Sqrt(x * x + y * y + z * z); }

        public Vector3 normalized
        {
            get
            {
                float length = Length();
                return length > 1e-5f ? this * (1 / length) : zero;
            }
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).Length();
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        /// <summary>
        /// Turns the direction spherically and changes the length linearly.
        /// </summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float lengthA = a.Length(), lengthB = b.Length();
            if (lengthA < 1e-5f || lengthB < 1e-5f) return Lerp(a, b, t);
            float angle = Angle(a, b) * MathF.PI / 180;
            float sin = MathF.Sin(angle);
            Vector3 direction = sin < 1e-5f ? Lerp(a.normalized, b.normalized, t).normalized
                : a.normalized * (MathF.Sin((1 - t) * angle) / sin) + b.normalized * (MathF.Sin(t * angle) / sin);
            return direction * (lengthA + (lengthB - lengthA) * t);
        }

        public static float Angle(Vector3 from, Vector3 to)
        {
            float lengths = from.Length() * to.Length();
            if (lengths < 1e-10f) return 0;
            float cos = (from.x * to.x + from.y * to.y + from.z * to.z) / lengths;
            return MathF.Acos(Math.Clamp(cos, -1f, 1f)) * 180 / MathF.PI;
        }
    }
}
