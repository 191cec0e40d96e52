// Stands in for the Unity engine's maths: vectors, rotations, the transform, random numbers and the
// constants that src/ reads. There is no hierarchy, so local and world values agree. Rotations are
// System.Numerics quaternions, Euler angles in degrees applied Z, then X, then Y.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public enum Space { World, Self }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        /// <summary>
        /// A zero vector gives NaN components here, since System.Numerics divides by a length of
        /// zero; Unity returns the zero vector instead.
        /// </summary>
        public Vector3 normalized => From(N.Vector3.Normalize(Numerics));

        public void Scale(Vector3 scale)
        {
            x *= scale.x;
            y *= scale.y;
            z *= scale.z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        internal N.Vector3 Numerics => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Quaternion
    {
        N.Quaternion q;

        Quaternion(N.Quaternion q) => this.q = q;

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(Radians(y), Radians(x), Radians(z)));

        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.Numerics), Radians(angle)));

        // a * b turns by b, then by a.
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(N.Vector3.Transform(point.Numerics, rotation.q));

        static float Radians(float degrees) => degrees * MathF.PI / 180;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; internal set; }

        public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 localEulerAngles { set => eulerAngles = value; }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
            rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.Self ? rotation * translation : translation;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    // Draws from System.Random; the int range never returns its upper bound.
    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>
        /// The float range never returns its upper bound here, as NextDouble stays below 1; Unity's
        /// float range includes it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)source.NextDouble() * (maxInclusive - minInclusive);
        public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Physics
    {
        /// <summary>
        /// Gravity is fixed here; in Unity it defaults to the same vector but can be set.
        /// </summary>
        public static Vector3 gravity => new Vector3(0, -9.81f, 0);
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color red => new Color { r = 1, a = 1 };
        public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
    }
}
