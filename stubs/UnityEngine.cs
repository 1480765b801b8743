// Stand-in for Unity, with Engine, the engine's part.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Imitates the Unity members the game code uses, with Engine sending messages by reflection and
/// stepping frames and coroutines.
/// </summary>
public class SerializeField : Attribute;

public enum RigidbodyConstraints2D
{
    None = 0,
    FreezeRotation = 4,
    FreezeAll = 7
}

public record WaitForSeconds(float seconds);

public static class Time
{
    public static float deltaTime, time;
}

public struct Vector3(float x, float y, float z)
{
    public static readonly Vector3 zero;
    public float x = x, y = y, z = z;
}

public struct Bounds(Vector3 center, Vector3 size)
{
    public Vector3 center = center, size = size;

    public void Encapsulate(Vector3 point)
    {
        Grow(ref center.x, ref size.x, point.x);
        Grow(ref center.y, ref size.y, point.y);
        Grow(ref center.z, ref size.z, point.z);
    }

    private static void Grow(ref float center, ref float size, float point)
    {
        float min = Math.Min(center - size / 2, point);
        float max = Math.Max(center + size / 2, point);
        center = (min + max) / 2;
        size = max - min;
    }
}

public static class Mathf
{
    public const float Deg2Rad = MathF.PI / 180;
    public static float Tan(float f) => MathF.Tan(f);
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Transform : Component
{
    public Vector3 position;
}

public class Rigidbody2D : Component
{
    public RigidbodyConstraints2D constraints;
}

public class Collider2D : Component;

public class MonoBehaviour : Component
{
    internal Dictionary<IEnumerator, float> coroutines = [];

    // Runs to the next yield; keeps the routine till due, or drops it.
    public void StartCoroutine(IEnumerator routine)
    {
        coroutines.Remove(routine);
        if (routine.MoveNext())
        {
            coroutines[routine] = Time.time + ((WaitForSeconds)routine.Current).seconds;
        }
    }
}

public class GameObject
{
    public string tag;
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = [];

    public GameObject() => transform = AddComponent<Transform>();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Engine.Send(component, "Awake");
        Engine.Send(component, "OnEnable");
        // Start runs at once here, unlike Unity, which defers it to just before the script's first
        // Update.
        Engine.Send(component, "Start");
        return component;
    }

    public void SetActive(bool value)
    {
        if (activeSelf == value)
        {
            return;
        }
        activeSelf = value;
        // No OnDisable is sent on deactivation, unlike Unity.
        foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
        {
            script.coroutines.Clear();
            if (value)
            {
                Engine.Send(script, "OnEnable");
            }
        }
    }
}

public static class Engine
{
    public static void Send(object script, string message, params object[] args) =>
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

    public static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

    public static void Frame(float deltaTime, params MonoBehaviour[] scripts)
    {
        Time.time += Time.deltaTime = deltaTime;
        foreach (MonoBehaviour script in scripts.Where(script => script.gameObject.activeSelf))
        {
            script.coroutines.Keys.Where(routine => script.coroutines[routine] <= Time.time).ToList().ForEach(script.StartCoroutine);
            // Only LateUpdate is sent each frame, whereas Unity would also call Update.
            Send(script, "LateUpdate");
        }
    }
}
