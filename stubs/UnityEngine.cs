// Stand-in for the Unity engine (no registry serves it), with no renderer, audio or input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    /// <summary>
    /// Prints plain numbers such as (155, -30), whereas Unity prints fixed decimals.
    /// </summary>
    public override string ToString() => $"({x}, {y})";
}

public record struct Vector3(float x, float y, float z = 0)
{
    public static Vector3 zero => default;
    public static Vector3 one => new Vector3(1, 1, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
    public static Quaternion identity => default;
}

public record struct Color(float r, float g, float b, float a = 1);

public record struct Rect(Vector2 size);

public class Object
{
    public string name;

    /// <summary>
    /// Unlike Unity, the clone gets no "(Clone)" name, is always active, and has no Awake call.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var clone = new GameObject();
        clone.components = original.components.Select(component => (Component)component.MemberwiseClone()).ToList();
        clone.components.ForEach(component => component.gameObject = clone);
        clone.transform.children = new List<Transform>();
        foreach (var child in original.transform.children)
            Instantiate(child.gameObject, child.position, rotation).transform.SetParent(clone.transform);
        clone.transform.position = position;
        return clone;
    }
}

public class GameObject : Object
{
    internal List<Component> components = new List<Component>();

    public GameObject(string name = null, params Type[] types)
    {
        this.name = name;
        // Every object gets a RectTransform first, whereas Unity gives a plain Transform.
        foreach (var type in types.Prepend(typeof(RectTransform)))
            AddComponent(type);
    }

    public bool activeSelf { get; private set; } = true;
    public Transform transform => (Transform)components[0];
    public GameObject gameObject => this;
    /// <summary>
    /// Only sets the flag, whereas Unity also calls OnEnable and OnDisable.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => !includeInactive && !activeSelf ? new T[0]
        : components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public static void StartScene(GameObject root)
    {
        var scripts = root.GetComponentsInChildren<MonoBehaviour>(true);
        foreach (var method in new[] { "Awake", "Start" })
            foreach (var script in scripts)
                script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
    }
}

public class Transform : Component
{
    internal List<Transform> children = new List<Transform>();
    Transform parent;
    /// <summary>
    /// A plain field here, so children don't move with their parent as they do in Unity.
    /// </summary>
    public Vector3 position;
    public Vector3 localScale = Vector3.one;
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform newParent)
    {
        parent?.children.Remove(this);
        parent = newParent;
        newParent?.children.Add(this);
    }
}

public class RectTransform : Transform
{
    public Vector2 anchoredPosition;
    public Vector2 sizeDelta;
}

public class Sprite : Object
{
    public Rect rect;
}

public class SpriteRenderer : Behaviour
{
    public Color color;
}

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
    public static Action<AudioClip> onPlay;
    public AudioClip clip;
    public float volume = 1;
    public float pitch = 1;
    public bool loop;
    public void Play() => onPlay?.Invoke(clip);
    public void PlayOneShot(AudioClip clip, float volumeScale) => onPlay?.Invoke(clip);

    public void Stop()
    {
    }
}

public class Camera : Behaviour
{
    public static Camera main = new Camera();
    public Vector3 ScreenToWorldPoint(Vector3 position) => position;
}

public static class Random
{
    static readonly System.Random random = new System.Random();
    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
}

public static class Application
{
    public static string streamingAssetsPath => AppContext.BaseDirectory;
}
