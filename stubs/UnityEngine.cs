// A plain stand-in for the Unity engine, which can't be had here: it prints what is seen or heard.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y;

    public Vector3(float x, float y) => (this.x, this.y) = (x, y);

    public float magnitude => (float)System.Math.Sqrt(x * x + y * y);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y);

    public static float Distance(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y).magnitude;

    public override string ToString() => $"({x:F2}, {y:F2})";
}

public struct Quaternion
{
    public static Quaternion identity;
}

public class Transform
{
    public Vector3 position;
}

public class Object
{
    internal static readonly List<Object> All = new();

    public Object() => All.Add(this);

    /// <summary>
    /// Unity clones the original and returns the copy, but this stub makes nothing and only logs
    /// the name and position.
    /// </summary>
    public static void Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Debug.Log(original.name + " at " + position);

    public static void Instantiate(GameObject original, Transform parent) => Instantiate(original, parent.position, Quaternion.identity);

    public static T FindObjectOfType<T>() => All.OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string name, tag;

    public Transform transform = new();

    public GameObject(string name) => this.name = name;

    /// <summary>
    /// When no object carries the tag, First throws here, whereas Unity returns null.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => All.OfType<GameObject>().First(o => o.tag == tag);

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        component.SendMessage("Awake");
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public string tag => gameObject.tag;

    /// <summary>
    /// Unity sends the message to every script on the GameObject, public methods included. This
    /// stub calls only this component's non-public method and skips a missing one silently.
    /// </summary>
    public void SendMessage(string methodName, params object[] value) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, value);
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time) => Engine.Invokes.Add((this, methodName, Time.time + time));
}

public class Collider2D : Component
{
}

public class AudioSource : Component
{
    public void Play() => Debug.Log("Sound: " + gameObject.name);

    public void Stop() => Debug.Log("Silence: " + gameObject.name);
}

public static class Time
{
    public static float time;
}

public static class Random
{
    public static float Range(float minInclusive, float maxInclusive) => minInclusive + System.Random.Shared.NextSingle() * (maxInclusive - minInclusive);
}

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}

public static class Engine
{
    internal static readonly List<(MonoBehaviour behaviour, string methodName, float time)> Invokes = new();

    // The engine's loop in fixed steps: FixedUpdate, then the Invokes that are due.
    public static void Run(float seconds)
    {
        for (int step = (int)System.Math.Round(seconds / 0.02f); step > 0; step--)
        {
            Time.time += 0.02f;
            foreach (var behaviour in Object.All.OfType<MonoBehaviour>().ToList())
                behaviour.SendMessage("FixedUpdate");
            foreach (var due in Invokes.Where(i => i.time <= Time.time).ToList())
            {
                Invokes.Remove(due);
                due.behaviour.SendMessage(due.methodName);
            }
        }
    }
}
