// Stand-in for the Unity engine's math, which can't be had here: the members src/ calls, with
// Unity's meaning, handed on to System.Numerics.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        internal System.Numerics.Vector3 Numerics => new System.Numerics.Vector3(x, y, z);

        internal static Vector3 From(System.Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        /// <summary>Makes this vector one unit long, or zero when it is too short to have a direction.</summary>
        public void Normalize() =>
            this = Numerics.Length() > 1e-5f ? From(System.Numerics.Vector3.Normalize(Numerics)) : new Vector3();

        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.Numerics + b.Numerics);
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.Numerics - b.Numerics);
        public static Vector3 operator *(Vector3 a, float d) => From(a.Numerics * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        System.Numerics.Quaternion Numerics => new System.Numerics.Quaternion(x, y, z, w);

        static Quaternion From(System.Numerics.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };

        public static Quaternion identity => From(System.Numerics.Quaternion.Identity);

        /// <summary>Degrees about z, then x, then y, as Unity turns them.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            From(System.Numerics.Quaternion.CreateFromYawPitchRoll(y / Mathf.Rad2Deg, x / Mathf.Rad2Deg, z / Mathf.Rad2Deg));

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        /// <summary>The angles that Euler takes back to this rotation, each in [0, 360).</summary>
        public Vector3 eulerAngles => new Vector3(
            Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
            Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
            Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

        static float Degrees(float radians) => (radians * Mathf.Rad2Deg % 360 + 360) % 360;

        /// <summary>Turns from toward to by at most maxDegreesDelta degrees.</summary>
        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float angle = MathF.Acos(MathF.Min(MathF.Abs(System.Numerics.Quaternion.Dot(from.Numerics, to.Numerics)), 1)) * 2 * Mathf.Rad2Deg;
            return angle == 0 ? to : From(System.Numerics.Quaternion.Slerp(from.Numerics, to.Numerics, MathF.Min(1, maxDegreesDelta / angle)));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.Numerics * b.Numerics);

        public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(System.Numerics.Vector3.Transform(v.Numerics, q.Numerics));
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180 / MathF.PI;

        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }
}
