// A plain stand-in for the Unity engine (UnityEngine): Vector3, Vector2 and Quaternion,
// doing their math through System.Numerics.
using N = System.Numerics;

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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
        public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
        /// <summary>
        /// Only vector times float is defined; Unity also has float times vector and vector divided
        /// by a float.
        /// </summary>
        public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;

        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => N.Vector3.Lerp(a, b, System.Math.Clamp(t, 0, 1));

        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    // Euler angles in degrees, turned about z, then x, then y, as in Unity.
    public struct Quaternion
    {
        private N.Quaternion value;

        public static Quaternion identity => new Quaternion { value = N.Quaternion.Identity };

        public static Quaternion Euler(Vector3 euler)
        {
            float toRadians = System.MathF.PI / 180;
            return new Quaternion { value = N.Quaternion.CreateFromYawPitchRoll(euler.y * toRadians, euler.x * toRadians, euler.z * toRadians) };
        }

        public static Quaternion Inverse(Quaternion rotation) => new Quaternion { value = N.Quaternion.Inverse(rotation.value) };

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { value = a.value * b.value };
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => N.Vector3.Transform(point, rotation.value);
    }
}
