// A stand-in for the Unity engine: what the scripts use, then the engine's part (the scene, frames, contacts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Object
{
    public string name;
    /// <summary>
    /// This removes the object at once and throws on the cast for anything but a GameObject; Unity
    /// delays destruction until after the current update and also destroys components.
    /// </summary>
    public static void Destroy(Object obj) => Engine.objects.Remove((GameObject)obj);
    public static T FindObjectOfType<T>() => Engine.Components().OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf = true;
    public Transform transform = new();
    public List<Component> components = new();
    public GameObject(string name) { this.name = name; Engine.objects.Add(this); }
    public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() { components.Add(new T { gameObject = this }); return (T)components[^1]; }
    public void SetActive(bool value) => activeSelf = value;
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    internal bool started;
    public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) Engine.routines.Add(routine); }
}

public class Transform { public Vector3 position; public Quaternion rotation; }

public record struct Vector2(float x, float y);
public record struct Vector3(float x, float y, float z);

public record struct Quaternion(Vector3 eulerAngles)
{
    public static Quaternion Euler(float x, float y, float z) => new(new Vector3(x, y, z));
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Abs(float f) => Math.Abs(f);
}

public static class Time { public static float deltaTime, time; }

public enum KeyCode { Space }

public static class Input
{
    public static Dictionary<string, float> axes;
    public static List<KeyCode> keysDown = new();
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public enum RigidbodyConstraints2D { None, FreezePosition }

/// <summary>
/// Velocity is only stored here; no frame moves the transform or applies gravity, unlike Unity's
/// physics.
/// </summary>
public class Rigidbody2D : Component { public Vector2 velocity; public RigidbodyConstraints2D constraints; }

public class Animator : Behaviour
{
    public Dictionary<string, float> floats = new();
    public List<string> triggers = new();
    public void SetFloat(string name, float value) => floats[name] = value;
    public void SetTrigger(string name) => triggers.Add(name);
}

public class Collider2D : Behaviour { public bool isTrigger; }
public class Collision2D { public GameObject gameObject; }

public class AudioClip : Object { }
public class AudioSource : Behaviour
{
    public AudioClip clip, played;
    public void PlayOneShot(AudioClip clip) => played = clip;
}

public class Sprite : Object { }

public static class LayerMask
{
    static Dictionary<string, int> layers = new();
    /// <summary>
    /// Any unknown name gets the next free number here, whereas Unity returns -1 for an undefined
    /// layer.
    /// </summary>
    public static int NameToLayer(string layerName) { layers.TryAdd(layerName, layers.Count + 1); return layers[layerName]; }
}

public static class Physics2D
{
    public static bool[,] ignored;
    public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) => ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;
    public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored[layer1, layer2];
}

public class WaitForSeconds(float seconds) { public float until = Time.time + seconds; }

/// <summary>
/// This waits on Time.time here, unlike Unity, whose realtime wait ignores the time scale.
/// </summary>
public class WaitForSecondsRealtime(float time) : WaitForSeconds(time);

public static class Engine
{
    public const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    public static List<GameObject> objects;
    public static List<IEnumerator> routines;

    public static void Clear()
    {
        objects = new();
        routines = new();
        Input.axes = new();
        Physics2D.ignored = new bool[32, 32];
        Time.time = 0;
    }

    public static IEnumerable<Component> Components() => objects.Where(o => o.activeSelf).SelectMany(o => o.components);

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (MonoBehaviour behaviour in Components().OfType<MonoBehaviour>().Where(b => b.enabled))
        {
            if (!behaviour.started) Call(behaviour, "Start");
            behaviour.started = true;
            Call(behaviour, "Update");
        }
        // A routine that yields null fails here, while Unity resumes it on the next frame.
        foreach (IEnumerator routine in routines.ToList().Where(r => Time.time >= ((WaitForSeconds)r.Current).until))
        {
            routines.Remove(routine);
            if (routine.MoveNext()) routines.Add(routine);
        }
        Input.keysDown.Clear();
    }

    public static void Contact(GameObject a, GameObject b, bool meet)
    {
        if (Physics2D.GetIgnoreLayerCollision(a.layer, b.layer)) return;
        bool trigger = a.GetComponent<Collider2D>().isTrigger || b.GetComponent<Collider2D>().isTrigger;
        string method = (trigger ? "OnTrigger" : "OnCollision") + (meet ? "Enter2D" : "Exit2D");
        Send(a, method, trigger ? b.GetComponent<Collider2D>() : new Collision2D { gameObject = b });
        Send(b, method, trigger ? a.GetComponent<Collider2D>() : new Collision2D { gameObject = a });
    }

    static void Send(GameObject target, string method, object argument) => target.components.OfType<MonoBehaviour>().ToList().ForEach(behaviour => Call(behaviour, method, argument));

    static void Call(MonoBehaviour behaviour, string method, params object[] arguments) => behaviour.GetType().GetMethod(method, Members)?.Invoke(behaviour, arguments);
}
