// Stand-in for the Unity engine: what the scripts and the example use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public struct Vector3
{
    public static Vector2 up => new(0, 1);
}

// Only the turn about z, in degrees.
public record struct Quaternion(float angle)
{
    public static Vector2 operator *(Quaternion q, Vector2 v)
    {
        var (sin, cos) = MathF.SinCos(q.angle * MathF.PI / 180);
        return new(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
    }
}

public enum KeyCode { Space }

public static class Input
{
    public static float horizontal, vertical;
    public static KeyCode? keyDown;
    public static float GetAxis(string name) => name == "Horizontal" ? horizontal : vertical;
    /// <summary>
    /// GetAxis has no smoothing here, so both calls give the set value at once, whereas Unity's
    /// GetAxis eases toward it.
    /// </summary>
    public static float GetAxisRaw(string name) => GetAxis(name);
    public static bool GetKeyDown(KeyCode key) => keyDown == key;
}

public static class Random
{
    public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector2 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { transform = new() { position = position, rotation = rotation } };
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        return copy;
    }

    /// <summary>
    /// Removes the object at once, while Unity destroys it only after the current frame.
    /// </summary>
    public static void Destroy(GameObject obj) => Scene.objects.Remove(obj);
}

public class GameObject : Object
{
    public string name;
    public Transform transform = new();
    public List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Scene.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Scene.objects.Find(o => o.name == name);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Transform
{
    public Vector2 position;
    public Quaternion rotation;
    public Vector2 up => rotation * Vector3.up;
    /// <summary>
    /// Ignores x and y, unlike Unity, which also turns about those axes.
    /// </summary>
    public void Rotate(float x, float y, float z) => rotation.angle += z;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public void AddForce(Vector2 force) => velocity += force * 0.02f;
    public void AddRelativeForce(Vector2 force) => AddForce(transform.rotation * force);
}

public class CircleCollider2D : Component
{
    public float radius = 0.5f;
}

public class Collision2D { }

public class Camera
{
    public static Camera main;
    public float orthographicSize, aspect;
}

public static class Scene
{
    public static List<GameObject> objects = new();
    private static HashSet<MonoBehaviour> started = new();

    // One fixed frame in Unity's order; destroyed objects get no more messages.
    public static void PlayFrame()
    {
        Send("Start", started.Add);
        Send("FixedUpdate", b => true);
        foreach (var body in All<Rigidbody2D>()) body.transform.position += body.velocity * 0.02f;
        var colliders = All<CircleCollider2D>();
        // Sent on every frame the colliders overlap, while Unity sends OnCollisionEnter2D only on
        // the first frame of contact.
        Send("OnCollisionEnter2D", b => colliders.Any(a => a.gameObject == b.gameObject && colliders.Any(c => a != c && Touch(a, c))), new Collision2D());
        Send("Update", b => true);
    }

    private static List<T> All<T>() => objects.SelectMany(o => o.components.OfType<T>()).ToList();

    private static bool Touch(CircleCollider2D a, CircleCollider2D b) =>
        float.Hypot(a.transform.position.x - b.transform.position.x, a.transform.position.y - b.transform.position.y) < a.radius + b.radius;

    private static void Send(string message, Func<MonoBehaviour, bool> to, params object[] args)
    {
        foreach (var b in All<MonoBehaviour>().Where(to).Where(b => objects.Contains(b.gameObject)))
        {
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, args);
        }
    }
}
