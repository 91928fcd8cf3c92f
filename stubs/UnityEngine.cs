// A plain stand-in for the Unity engine: only what the scripts and example/Scene.cs call.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
global using LayerMask = int;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute;

public class RequireComponent : Attribute
{
    /// <summary>
    /// The type is ignored here, while Unity adds the required component.
    /// </summary>
    public RequireComponent(Type type) { }
}

public enum KeyCode { A, D, R, Space }

public static class Extensions
{
    extension(Vector3 vector)
    {
        public float x => vector.X;
        public float y => vector.Y;
    }

    extension(Vector3)
    {
        public static Vector3 zero => Vector3.Zero;
        public static Vector3 up => Vector3.UnitY;
        public static Vector3 down => -Vector3.UnitY;
        public static Vector3 right => Vector3.UnitX;
        public static Vector3 left => -Vector3.UnitX;
    }

    extension(Quaternion)
    {
        // Degrees; Unity turns about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z) =>
            Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180);
    }
}

public struct RaycastHit;

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    public static float Abs(float f) => Math.Abs(f);
}

public static class Time
{
    public static float deltaTime;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Input
{
    public static HashSet<KeyCode> held, heldBefore;

    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
}

public static class Physics
{
    public static List<(Vector3 min, Vector3 max, int layer)> boxes;

    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, LayerMask layerMask)
    {
        // hitInfo is always default here, while Unity fills in the hit.
        hitInfo = default;
        return Raycast(origin, direction, maxDistance, layerMask);
    }

    // The box around the segment is enough, since the scripts cast only along axes.
    public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, LayerMask layerMask)
    {
        var end = origin + direction * maxDistance;
        var low = Vector3.Min(origin, end);
        var high = Vector3.Max(origin, end);
        return boxes.Exists(box => (layerMask & 1 << box.layer) != 0 &&
            Vector3.Max(low, box.max) == box.max && Vector3.Min(high, box.min) == box.min);
    }
}

public class GameObject
{
    public List<Component> components = [];

    public GameObject() => AddComponent<Transform>();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName)
    {
        // Only non-public methods are found here, while Unity's SendMessage also reaches public
        // ones.
        foreach (var component in components)
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
    }
}

public class Component
{
    public GameObject gameObject;

    public Transform transform => (Transform)gameObject.components[0];

    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Only this object is searched here, while Unity also searches its children.
    /// </summary>
    public T GetComponentInChildren<T>() => GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.Identity;
}

public class MonoBehaviour : Component;

public class Rigidbody : Component
{
    public Vector3 velocity;
}

public class Animator : Component
{
    public Dictionary<int, object> parameters = [];

    /// <summary>
    /// string.GetHashCode can change between .NET runs, unlike Unity's fixed hash.
    /// </summary>
    public static int StringToHash(string name) => name.GetHashCode();

    public void SetFloat(int id, float value) => parameters[id] = value;
    public void SetBool(int id, bool value) => parameters[id] = value;
}
