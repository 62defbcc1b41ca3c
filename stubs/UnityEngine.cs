// A plain stand-in for the Unity engine: only the members that src/ and example/Host.cs call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Unity clones the whole object with every component; this stub makes a new active object
    /// holding a fresh transform and a shallow copy of only the given component.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
    {
        var go = new GameObject(original.gameObject.name + "(Clone)");
        go.transform.position = position;
        go.transform.localRotation = rotation;
        return go.Add((T)original.MemberwiseClone());
    }
}

public class GameObject : Object
{
    public static List<GameObject> scene = new List<GameObject>();
    public string name, tag;
    public Transform transform;
    public bool activeSelf = true;
    List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() => Add(new T());

    internal T Add<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => activeSelf = value;

    public static GameObject Find(string name) => scene.Find(go => go.activeSelf && go.name == name);

    /// <summary>
    /// Only non-public instance methods are called here; Unity's SendMessage also reaches public
    /// ones.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components)
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)
                ?.Invoke(component, value == null ? null : new[] { value });
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }
public class Rigidbody2D : Component { }
public class Collider2D : Component { }

public class Transform : Component
{
    public Vector3 position;
    public Quaternion localRotation = Quaternion.identity;
    /// <summary>
    /// Equals localRotation and ignores any parent; in Unity, rotation combines the parent
    /// rotations.
    /// </summary>
    public Quaternion rotation => localRotation;
}

public class RectTransform : Transform { }

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
}

public struct Quaternion
{
    public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    // Degrees, turned about z, then x, then y.
    public static Quaternion Euler(float x, float y, float z)
    {
        float r = MathF.PI / 360, cx = MathF.Cos(x * r), sx = MathF.Sin(x * r), cy = MathF.Cos(y * r), sy = MathF.Sin(y * r), cz = MathF.Cos(z * r), sz = MathF.Sin(z * r);
        return new Quaternion(sx * cy * cz + cx * sy * sz, cx * sy * cz - sx * cy * sz, cx * cy * sz - sx * sy * cz, cx * cy * cz + sx * sy * sz);
    }

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
    {
        t = Math.Clamp(t, 0, 1);
        float d = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = d < 0 ? -1 : 1;
        float angle = MathF.Acos(MathF.Min(d * sign, 1)), s = MathF.Sin(angle);
        float p = s < 1e-6f ? 1 - t : MathF.Sin((1 - t) * angle) / s, q = (s < 1e-6f ? t : MathF.Sin(t * angle) / s) * sign;
        return new Quaternion(p * a.x + q * b.x, p * a.y + q * b.y, p * a.z + q * b.z, p * a.w + q * b.w);
    }
}

public static class Time
{
    public static float deltaTime;
}

public static class Input
{
    public static HashSet<string> keys = new HashSet<string>();
    public static bool anyKeyDown;
    public static bool GetKey(string name) => keys.Contains(name);
}

public static class PlayerPrefs
{
    static Dictionary<string, int> values = new Dictionary<string, int>();
    public static void SetInt(string key, int value) => values[key] = value;
    public static int GetInt(string key) => values.GetValueOrDefault(key);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
