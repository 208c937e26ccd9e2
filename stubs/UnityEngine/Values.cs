// Stand-in for Unity's engine (UnityEngine.dll): its value types and maths, plain. A rotation
// keeps its Euler angles.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity { get { return new Quaternion(); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(Mathf.Repeat(x), Mathf.Repeat(y), Mathf.Repeat(z)) };
        }

        // Turns each angle the short way round.
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            Vector3 f = a.eulerAngles, g = b.eulerAngles;
            // Unity's Slerp interpolates the whole rotation along the sphere. This stub blends
            // each Euler angle on its own, which can take a different path when more than one axis
            // turns.
            return Euler(f.x + Mathf.DeltaAngle(f.x, g.x) * t, f.y + Mathf.DeltaAngle(f.y, g.y) * t, f.z + Mathf.DeltaAngle(f.z, g.z) * t);
        }

        // Rotates the vector about z, then x, then y, as Unity applies Euler angles.
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double x = q.eulerAngles.x * Math.PI / 180, y = q.eulerAngles.y * Math.PI / 180, z = q.eulerAngles.z * Math.PI / 180;
            double x1 = v.x * Math.Cos(z) - v.y * Math.Sin(z), y1 = v.x * Math.Sin(z) + v.y * Math.Cos(z);
            double y2 = y1 * Math.Cos(x) - v.z * Math.Sin(x), z2 = y1 * Math.Sin(x) + v.z * Math.Cos(x);
            // Each coordinate is rounded to six decimals, which Unity does not do. Rotating (1, 0,
            // 0) by 90 about z gives exactly (0, 1, 0) here, with no float residue left in x.
            return new Vector3((float)Math.Round(x1 * Math.Cos(y) + z2 * Math.Sin(y), 6), (float)Math.Round(y2, 6),
                (float)Math.Round(-x1 * Math.Sin(y) + z2 * Math.Cos(y), 6));
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
        public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        internal static float Repeat(float angle) { return ((angle % 360) + 360) % 360; }
        public static float DeltaAngle(float from, float to) { float d = Repeat(to - from); return d > 180 ? d - 360 : d; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }
}
