// Stand-ins for Unity's small value types and attributes: Vector2, Vector3, Quaternion, Color,
// Sprite (a named placeholder), SerializeField, KeyCode and RuntimePlatform.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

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

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 tWay = target - current;
            float tDistance = (float)System.Math.Sqrt(tWay.x * tWay.x + tWay.y * tWay.y + tWay.z * tWay.z);
            if (tDistance <= maxDistanceDelta || tDistance == 0f)
            {
                return target;
            }
            float tPart = maxDistanceDelta / tDistance;
            return new Vector3(current.x + tWay.x * tPart, current.y + tWay.y * tPart, current.z + tWay.z * tPart);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            // The stub has no components, so a rotation carries no value, unlike Unity, whose
            // identity is (0, 0, 0, 1).
            get { return new Quaternion(); }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    public enum KeyCode
    {
        Escape = 27,
        Space = 32
    }

    public enum RuntimePlatform
    {
        Android = 11
    }
}
