// Stand-in for the Unity engine's value types and enums (Unity 4 API): only what the project's
// scripts use.
using System;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude { get { return (float) Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})"); }
    }

    public struct Rect {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        /// <summary>
        /// Prints bare numbers with at most one decimal, as "(1108, 36, 108, 108)"; Unity labels
        /// each field (x:, y:, width:, height:) and prints two decimals.
        /// </summary>
        public override string ToString() { return FormattableString.Invariant($"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})"); }
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
        public override string ToString() { return FormattableString.Invariant($"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})"); }
    }

    public struct Touch { public Vector2 position; }

    public enum KeyCode { RightArrow, Escape }
    public enum TextAnchor { MiddleCenter }
    public enum FontStyle { Bold }
}
