// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Mathf, Random, Color):
// a plain replacement on System.Numerics with the engine's conventions, not Unity's code.
using System;
using NVector3 = System.Numerics.Vector3;
using NQuaternion = System.Numerics.Quaternion;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 forward => new Vector3(0f, 0f, 1f);
        public static Vector3 right => new Vector3(1f, 0f, 0f);

        public float magnitude => MathF.Sqrt(Dot(this, this));

        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static Vector3 Cross(Vector3 a, Vector3 b) => From(NVector3.Cross(a.N, b.N));

        public static float Angle(Vector3 from, Vector3 to)
        {
            float d = from.magnitude * to.magnitude;
            return d < 1e-15f ? 0f : MathF.Acos(Math.Clamp(Dot(from, to) / d, -1f, 1f)) * 180f / MathF.PI;
        }

        internal NVector3 N => new NVector3(x, y, z);

        internal static Vector3 From(NVector3 v) => new Vector3(v.X, v.Y, v.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        internal NQuaternion N => new NQuaternion(x, y, z, w);

        static Quaternion From(NQuaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

        static NQuaternion Axis(NVector3 axis, float degrees) => NQuaternion.CreateFromAxisAngle(axis, degrees * MathF.PI / 180f);

        /// <summary>Rotates z degrees about z, then x about x, then y about y.</summary>
        public static Quaternion Euler(float x, float y, float z) => From(Axis(NVector3.UnitY, y) * Axis(NVector3.UnitX, x) * Axis(NVector3.UnitZ, z));

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
                float pitch = MathF.Asin(Math.Clamp(-f.y, -1f, 1f)), yaw, roll = 0f;
                if (MathF.Abs(f.y) < 0.9999f)
                {
                    yaw = MathF.Atan2(f.x, f.z);
                    roll = MathF.Atan2(r.y, u.y);
                }
                else yaw = MathF.Atan2(-r.z, r.x);
                return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
            }
        }

        static float Degrees(float radians) => ((radians * 180f / MathF.PI) % 360f + 360f) % 360f;

        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.magnitude < 1e-6f) return identity;
            Vector3 f = forward.normalized;
            return Euler(MathF.Asin(-f.y) * 180f / MathF.PI, MathF.Atan2(f.x, f.z) * 180f / MathF.PI, 0f);
        }

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            Vector3 a = fromDirection.normalized, b = toDirection.normalized;
            float d = Vector3.Dot(a, b);
            if (d > 0.999999f) return identity;
            Vector3 axis = d < -0.999999f ? Vector3.Cross(Math.Abs(a.x) < 0.9f ? Vector3.right : Vector3.up, a) : Vector3.Cross(a, b);
            return From(NQuaternion.CreateFromAxisAngle(axis.normalized.N, MathF.Acos(Math.Clamp(d, -1f, 1f))));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => From(NQuaternion.Lerp(a.N, b.N, Math.Clamp(t, 0f, 1f)));

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => From(NQuaternion.Slerp(a.N, b.N, Math.Clamp(t, 0f, 1f)));

        public static Quaternion Inverse(Quaternion rotation) => From(NQuaternion.Inverse(rotation.N));

        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.N * b.N);

        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(NVector3.Transform(point.N, rotation.N));
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>
        /// The numbers a seed gives differ from Unity's, because System.Random generates them here.
        /// </summary>
        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>min to max - 1; min when max is not above it.</summary>
        public static int Range(int min, int max) => max > min ? generator.Next(min, max) : min;

        /// <summary>
        /// Max is never returned here, since NextDouble stays below 1, unlike Unity, whose float
        /// Range can return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1f, 0f, 0f, 1f);
    }
}
