// A plain stand-in for the Unity engine, which no package registry serves: only the members that
// src/ calls, and the few that the host (the example and the tests) needs to drive the scripts.
// It renders nothing: each GUI call writes one line on standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object { public string name; }

public class GameObject : Object
{
    /// <summary>
    /// A new object's tag is null in this stub, unlike Unity, where it is "Untagged".
    /// </summary>
    public string tag;
    public Transform transform;
    List<Component> components = new List<Component>();

    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

    // Calls the method, public or private, on each of the object's components that has it.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components.ToArray())
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(component, value == null ? null : new[] { value });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
}

public class MonoBehaviour : Component { }
public class Collider : Component { }
public class Rigidbody : Component { public Vector3 velocity; }

public class Transform : Component
{
    public Vector3 position;
    /// <summary>
    /// Rotation starts all-zero here, unlike Unity, where a new Transform has the identity
    /// rotation.
    /// </summary>
    public Quaternion rotation;
}

public class Animator : Component
{
    Dictionary<string, float> floats = new Dictionary<string, float>();
    public void SetFloat(string name, float value) { floats[name] = value; }
    public float GetFloat(string name) { return floats.GetValueOrDefault(name); }
}

public class Camera : Component
{
    public static Camera main;
    public Rect rect;
}

public struct Vector3
{
    public float x, y, z;
    public static Vector3 up => new Vector3(0, 1, 0);

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude == 0 ? this : this * (1 / magnitude);

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public override string ToString() { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    // Turns to forward's heading about Vector3.up: the scripts pass that up and a level forward.
    public static Quaternion LookRotation(Vector3 forward, Vector3 up)
    {
        float yaw = MathF.Atan2(forward.x, forward.z) / 2;
        return new Quaternion(0, MathF.Sin(yaw), 0, MathF.Cos(yaw));
    }
}

public struct Rect
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

    public override string ToString() { return $"({x:0.###}, {y:0.###}, {width:0.###}, {height:0.###})"; }
}

public enum KeyCode { E }

public static class Input
{
    public static Dictionary<string, float> axes = new Dictionary<string, float>();
    public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
    /// <summary>
    /// An axis that was never set gives 0 here, unlike Unity, which throws an ArgumentException for
    /// an axis that is not set up.
    /// </summary>
    public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
    public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
}

public static class Screen { public static int width, height; }
public static class Time { public static float deltaTime; }

public static class Mathf
{
    public static int Clamp(int value, int min, int max) { return Math.Clamp(value, min, max); }
}

public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

public class GUIStyle { }
public class Texture2D : Object { }
/// <summary>
/// The seconds are ignored and nothing here waits or resumes a coroutine, unlike Unity.
/// </summary>
public class WaitForSeconds { public WaitForSeconds(float seconds) { } }

public static class GUI
{
    public static void Box(Rect position, string text, GUIStyle style = null) { Console.WriteLine($"GUI.Box {position} {text}"); }
    public static void DrawTexture(Rect position, Texture2D image) { Console.WriteLine($"GUI.DrawTexture {position} {image?.name}"); }
}
