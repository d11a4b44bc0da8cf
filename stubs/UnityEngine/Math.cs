// Stand-in for Unity's Vector3, Quaternion, Color, Time and Random, over System.Numerics. Not Unity.
using System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = System.Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    public struct Quaternion
    {
        private System.Numerics.Quaternion value;

        private Quaternion(System.Numerics.Quaternion value)
        {
            this.value = value;
        }

        public static Quaternion identity => new Quaternion(System.Numerics.Quaternion.Identity);

        /// <summary>Degrees about z, then x, then y, as Unity turns them.</summary>
        public static Quaternion Euler(Vector3 euler)
        {
            const float radians = (float)(System.Math.PI / 180);
            return new Quaternion(System.Numerics.Quaternion.CreateFromYawPitchRoll(euler.y * radians, euler.x * radians, euler.z * radians));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(System.Numerics.Quaternion.Lerp(a.value, b.value, System.Math.Clamp(t, 0f, 1f)));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.value * b.value);
        }
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color green => new Color(0, 1, 0, 1);

        public static Color red => new Color(1, 0, 0, 1);

        public static Color white => new Color(1, 1, 1, 1);
    }

    public static class Time
    {
        /// <summary>
        /// Unlike Unity, which measures elapsed game time, this stub's time is the frame count
        /// times Engine.FrameTime.
        /// </summary>
        public static float time => Engine.Frame * Engine.FrameTime;

        public static float deltaTime => Engine.FrameTime;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>From min up to max, max left out.</summary>
        public static int Range(int min, int max)
        {
            // Unlike Unity, which does not throw on reversed bounds, System.Random throws
            // ArgumentOutOfRangeException here when min is greater than max.
            return random.Next(min, max);
        }
    }
}
