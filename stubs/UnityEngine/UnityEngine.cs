// Stand-in for the Unity engine, the host: only what the project calls, plus Engine, which steps frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Unlike Unity, which copies the original's components and children and applies the rotation,
    /// this clone has only a Transform at the given position.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject clone = new GameObject(original.name + "(Clone)");
        clone.transform.position = position;
        return clone;
    }

    public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);

    public static void DontDestroyOnLoad(Object target) { }
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
        transform = AddComponent<Transform>();
    }

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeSelf);

    /// <summary>
    /// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's components.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public bool CompareTag(string tag) => this.tag == tag;

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Engine.Send(component, "Awake");
        Engine.Send(component, "OnEnable");
        return component;
    }

    public void SendMessage(string methodName, object value) => components.ToList().ForEach(c => Engine.Send(c, methodName, value));
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    /// <summary>
    /// Includes inactive children, while Unity's default skips them.
    /// </summary>
    public T GetComponentInChildren<T>() where T : Component =>
        GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
}

public class Transform : Component
{
    /// <summary>
    /// Plain fields: unlike Unity, moving a parent here never moves its children.
    /// </summary>
    public Vector3 position, eulerAngles;
    public Transform parent;

    internal IEnumerable<Transform> children => Engine.objects.Select(o => o.transform).Where(t => t.parent == this);

    public Transform GetChild(int index) => children.ElementAt(index);

    /// <summary>
    /// Throws when no child has the name, where Unity returns null.
    /// </summary>
    public Transform Find(string name) => children.First(c => c.gameObject.name == name);

    public Vector3 forward
    {
        get
        {
            double pitch = eulerAngles.x * Math.PI / 180, yaw = eulerAngles.y * Math.PI / 180;
            return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
        }
    }
}

public class Collider : Component { }

public class Camera : Behaviour { }

public class SerializeField : Attribute { }

public class Animator : Behaviour
{
    public string lastTrigger;

    public void SetTrigger(string name) => lastTrigger = name;
}

public static class Time
{
    public static float time, deltaTime;
}

public static class PlayerPrefs
{
    static Dictionary<string, int> ints = new();

    public static int GetInt(string key) => ints.GetValueOrDefault(key);

    public static void SetInt(string key, int value) => ints[key] = value;
}

public struct Touch
{
    public Vector2 deltaPosition;
}

public static class Input
{
    public static Touch[] touches = { };

    public static int touchCount => touches.Length;

    public static Touch GetTouch(int index) => touches[index];
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Mathf
{
    public const float PI = (float)Math.PI;

    public static float Sin(float f) => (float)Math.Sin(f);

    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

public struct Vector3
{
    public float x, y, z;

    public static Vector3 zero;

    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;

    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    /// <summary>
    /// Unlike Unity's spring, this moves a fixed fraction of the gap, deltaTime / smoothTime capped
    /// at 1, and never changes currentVelocity.
    /// </summary>
    public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) =>
        current + (target - current) * Mathf.Clamp(Time.deltaTime / smoothTime, 0, 1);

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Engine
{
    public static List<GameObject> objects = new();
    internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new();

    public static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (string method in new[] { "Update", "LateUpdate" })
        {
            foreach (MonoBehaviour behaviour in objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList().Where(b => b.enabled))
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
                Send(behaviour, method);
            }
        }
        foreach (var invoke in invokes.FindAll(i => i.time <= Time.time))
        {
            invokes.Remove(invoke);
            Send(invoke.behaviour, invoke.method);
        }
    }

    internal static void Send(object target, string method, params object[] args)
    {
        MethodInfo info = null;
        for (Type type = target.GetType(); info == null && type != null; type = type.BaseType)
        {
            info = type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        }
        info?.Invoke(target, args);
    }
}
