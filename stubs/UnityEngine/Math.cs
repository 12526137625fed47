//Stand-in for the Unity engine: vectors, colours, maths, random numbers, time and the log
namespace UnityEngine
{
    /// <summary>
    /// Mimics Unity's vectors, colours, maths, random numbers, time and log.
    /// </summary>
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public override string ToString()
        {
            return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// All zero here; Unity's identity has w = 1.
        /// </summary>
        public static Quaternion identity = new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1f;
        }

        public static bool operator ==(Color c1, Color c2)
        {
            // Compares exactly, where Unity's treats colours within a small epsilon as equal.
            return c1.r == c2.r && c1.g == c2.g && c1.b == c2.b && c1.a == c2.a;
        }

        public static bool operator !=(Color c1, Color c2)
        {
            return !(c1 == c2);
        }

        public override bool Equals(object other)
        {
            return other is Color && this == (Color)other;
        }

        public override int GetHashCode()
        {
            return (r, g, b, a).GetHashCode();
        }

        public override string ToString()
        {
            return "RGBA(" + r.ToString("0.00") + ", " + g.ToString("0.00") + ", " + b.ToString("0.00") + ", " + a.ToString("0.00") + ")";
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        //The max is left out
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // Never gives max; Unity's float Range can.
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return Engine.step; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // A null message throws here; Unity logs "Null".
            Engine.log(message.ToString());
        }
    }
}
