// Stand-in for the Unity engine, written from what the game's scripts call: not the engine itself.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude { get { return MathF.Sqrt(Dot(this, this)); } }
        public Vector3 normalized { get { float m = magnitude; return m == 0f ? this : this * (1f / m); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0f ? target : current + d * (maxDistanceDelta / m);
        }

        public override string ToString() { return $"({x:F1}, {y:F1}, {z:F1})"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        // Turns about z, then x, then y, in degrees.
        public static Quaternion Euler(Vector3 e)
        {
            Vector3 h = e * (Mathf.Deg2Rad / 2);
            float cx = MathF.Cos(h.x), sx = MathF.Sin(h.x), cy = MathF.Cos(h.y), sy = MathF.Sin(h.y), cz = MathF.Cos(h.z), sz = MathF.Sin(h.z);
            return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
        }

        // The same angles back, read after scaling to unit length: a zero quaternion holds no rotation, so its angles are NaN.
        public Vector3 eulerAngles
        {
            get
            {
                float n = MathF.Sqrt(x * x + y * y + z * z + w * w), a = x / n, b = y / n, c = z / n, d = w / n;
                // Angles come out between -180 and 180, with pitch between -90 and 90, unlike
                // Unity, which gives 0 to 360.
                return new Vector3(MathF.Asin(Math.Clamp(2 * (d * a - b * c), -1f, 1f)), MathF.Atan2(2 * (a * c + d * b), 1 - 2 * (a * a + b * b)),
                    MathF.Atan2(2 * (a * b + d * c), 1 - 2 * (a * a + c * c))) * Mathf.Rad2Deg;
            }
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180f;
        public const float Rad2Deg = 180f / MathF.PI;
    }
}
