// A plain stand-in for the Unity engine: only the members the scripts call, and Engine, the engine's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The clone here is an empty object carrying only the new name and pose, unlike Unity,
        // where Instantiate copies the original's components.
        var clone = new GameObject(original.name + "(Clone)");
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        return clone;
    }

    public static void Destroy(Object obj) => Engine.doomed.Add(obj);
}

public class GameObject : Object
{
    public Transform transform = new();
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.scene.Add(this);
    }

    /// <summary>
    /// No Awake runs here when a component is added, unlike Unity, which calls it at once; Start
    /// waits for the next Frame.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Engine.invokes.Add((this, methodName, Time.time + time, repeatRate));
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation = new() { w = 1 };
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
}

public struct Quaternion { public float x, y, z, w; }

public class Light : Component { public float intensity; }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;

    /// <summary>
    /// This only prints a line instead of playing audio.
    /// </summary>
    public void PlayOneShot(AudioClip clip, float volumeScale) =>
        Console.WriteLine($"{gameObject.name} plays {clip.name} at volume {volumeScale}");
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new();

    /// <summary>
    /// Any name is stored here, unlike Unity, which warns when the controller has no such
    /// parameter.
    /// </summary>
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public enum KeyCode { Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

public static class Input
{
    internal static KeyCode[] held = { };

    public static bool GetKey(KeyCode key) => held.Contains(key);
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);

    public static Quaternion rotation
    {
        get
        {
            var r = System.Random.Shared;
            float u = r.NextSingle(), a = MathF.Tau * r.NextSingle(), b = MathF.Tau * r.NextSingle();
            float s = MathF.Sqrt(1 - u), t = MathF.Sqrt(u);
            return new Quaternion { x = s * MathF.Sin(a), y = s * MathF.Cos(a), z = t * MathF.Sin(b), w = t * MathF.Cos(b) };
        }
    }
}

public static class Time { public static float time, deltaTime; }

public static class Engine
{
    public static readonly List<GameObject> scene = new();
    internal static readonly List<Object> doomed = new();
    internal static readonly List<(MonoBehaviour, string, float, float)> invokes = new();

    public static void Frame(float deltaTime, params KeyCode[] held)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        Input.held = held;
        var live = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        foreach (var behaviour in live.Where(b => !b.started))
        {
            behaviour.started = true;
            Call(behaviour, "Start");
        }
        foreach (var behaviour in live)
            Call(behaviour, "Update");
        for (int i = 0; i < invokes.Count; i++)
        {
            var (behaviour, method, due, rate) = invokes[i];
            if (behaviour && due <= Time.time)
            {
                invokes[i] = (behaviour, method, due + rate, rate);
                Call(behaviour, method);
            }
        }
        foreach (var obj in doomed)
        {
            // A destroyed component is only flagged here and stays in its object's list, unlike
            // Unity, which removes it so GetComponent no longer finds it.
            obj.destroyed = true;
            if (obj is GameObject gameObject && scene.Remove(gameObject))
                gameObject.components.ForEach(c => c.destroyed = true);
        }
        doomed.Clear();
    }

    static void Call(MonoBehaviour behaviour, string method) =>
        behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
}
