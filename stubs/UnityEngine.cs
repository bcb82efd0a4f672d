// Stand-in for the Unity engine: only what src/ and example/ call. Application.Frame plays a frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;
public record struct Vector2(float x, float y)
{
    public static Vector2 zero => new(0, 0);
    public static Vector2 up => new(0, 1);
    public static Vector2 operator *(Vector2 vector, float factor) => new(vector.x * factor, vector.y * factor);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => new(0, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
}

// A 2D game turns about z alone, so only that angle is kept, in degrees.
public record struct Quaternion(float angle)
{
    public static Quaternion identity => new(0);
    public static Quaternion Euler(float x, float y, float z) => new(z);

    // Turns by at most maxDegreesDelta, the shorter way round.
    public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta) =>
        new(from.angle + Math.Clamp(Mathf.Repeat(to.angle - from.angle + 180, 360) - 180, -maxDegreesDelta, maxDegreesDelta));
}

public static class Mathf
{
    public static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;
}

public static class Time
{
    public static float time, deltaTime;
}

public static class Input
{
    internal static bool tapped;
    public static bool GetButtonDown(string buttonName) => tapped && buttonName == "Fire1";
}

public static class Random
{
    private static System.Random generator = new();
    public static int seed { set => generator = new(value); }
    public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
}

public static class PlayerPrefs
{
    public static string path = "PlayerPrefs";
    /// <summary>
    /// Each key is a text file under path, unlike Unity, which keeps prefs in a platform store such
    /// as the registry.
    /// </summary>
    public static int GetInt(string key, int defaultValue) => File.Exists(path + "/" + key) ? int.Parse(File.ReadAllText(path + "/" + key)) : defaultValue;

    public static void SetInt(string key, int value)
    {
        Directory.CreateDirectory(path);
        File.WriteAllText(path + "/" + key, value.ToString());
    }
}

public record Sprite(string name);

public record AudioClip(string name);

public static class AudioSource
{
    public static List<string> played = new();
    /// <summary>
    /// Only records the clip's name; Unity plays the clip from a temporary object at position.
    /// </summary>
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => played.Add(clip.name);
}

public class Transform
{
    public GameObject gameObject;
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion rotation;
    /// <summary>
    /// Adds the parent's position alone, ignoring its rotation and scale, unlike Unity's Transform.
    /// </summary>
    public Vector3 position { get => (parent?.position ?? Vector3.zero) + localPosition; set => localPosition = value - (parent?.position ?? Vector3.zero); }
    public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
}

public class GameObject
{
    internal static List<GameObject> scene = new();
    internal List<Component> components = new();
    internal bool active = true;
    public string name, tag;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = new() { gameObject = this };
        scene.Add(this);
    }

    public bool activeInHierarchy => active && (transform.parent?.gameObject.activeInHierarchy ?? true);
    public void SetActive(bool value) => active = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
    public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    internal bool Within(GameObject ancestor) => this == ancestor || (transform.parent?.gameObject.Within(ancestor) ?? false);

    internal Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        (component as MonoBehaviour)?.Send("Awake");
        return component;
    }

    internal GameObject Copy(Transform parent)
    {
        var copy = new GameObject(name) { tag = tag, active = active };
        (copy.transform.parent, copy.transform.localPosition, copy.transform.rotation) = (parent, transform.localPosition, transform.rotation);
        components.ForEach(component => copy.Add(component.Clone()));
        scene.Where(o => o.transform.parent == transform).ToList().ForEach(child => child.Copy(copy.transform));
        return copy;
    }
}

public class Component
{
    public GameObject gameObject;
    public bool enabled = true;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Clone() => (Component)MemberwiseClone();
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public bool isKinematic;
    public float gravityScale = 1;
}

// A box of the given size around its object's position.
public class Collider2D : Component
{
    public Vector2 size;
    internal bool Overlaps(Vector3 center, Vector2 otherSize) =>
        Math.Abs(center.x - transform.position.x) * 2 < size.x + otherSize.x && Math.Abs(center.y - transform.position.y) * 2 < size.y + otherSize.y;
}

public class Animator : Component
{
    public string lastTrigger;
    public void SetTrigger(string name) => lastTrigger = name;
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
}

public class Camera : Component
{
    /// <summary>
    /// Throws when no active object has the tag, where Unity gives null.
    /// </summary>
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
}

public class MonoBehaviour : Component
{
    internal bool started;
    // Each invoked method's next time and repeat rate.
    internal Dictionary<string, float[]> invokes;

    public void InvokeRepeating(string methodName, float time, float repeatRate) => (invokes ??= new())[methodName] = [Time.time + time, repeatRate];
    public void CancelInvoke(string methodName) => invokes?.Remove(methodName);
    public static void Destroy(GameObject obj) => Application.destroyed.Add(obj);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = original.Copy(null);
        (copy.active, copy.transform.localPosition, copy.transform.rotation) = (true, position, rotation);
        return copy;
    }

    internal void Send(string methodName, params object[] arguments) =>
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, arguments);
}

public static class Application
{
    public static int targetFrameRate = 30;
    public static int loadedLevel;
    // Each level's scene builder, registered by the host.
    public static Dictionary<int, Action> levels = new();
    internal static List<GameObject> destroyed = new();
    private static int? pendingLevel;
    private static HashSet<(Collider2D, Collider2D)> overlaps = new();

    public static void LoadLevel(int index) => pendingLevel = index;

    internal static List<T> Active<T>() => GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();

    private static void SendToAll(GameObject target, string methodName, params object[] arguments) =>
        target.components.OfType<MonoBehaviour>().ToList().ForEach(script => script.Send(methodName, arguments));

    // Plays one frame; a tap presses Fire1 and is a mouse press on each box that holds it.
    public static void Frame(Vector3? tap = null)
    {
        Time.deltaTime = 1f / targetFrameRate;
        Time.time += Time.deltaTime;
        Input.tapped = tap != null;
        foreach (var box in Active<Collider2D>().Where(box => tap is Vector3 point && box.Overlaps(point, Vector2.zero)))
        {
            SendToAll(box.gameObject, "OnMouseDown");
        }
        var scripts = Active<MonoBehaviour>().Where(script => script.enabled).ToList();
        foreach (var script in scripts.Where(script => !script.started))
        {
            script.started = true;
            script.Send("Start");
        }
        foreach (var script in scripts.Where(script => script.enabled && script.gameObject.activeInHierarchy))
        {
            script.Send("Update");
            foreach (var (method, due) in script.invokes?.Where(invoke => Time.time >= invoke.Value[0]).ToList() ?? [])
            {
                due[0] += due[1];
                script.Send(method);
            }
        }
        foreach (var body in Active<Rigidbody2D>().Where(body => !body.isKinematic))
        {
            body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
            body.transform.Translate(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0);
        }
        var colliders = Active<Collider2D>().Where(collider => collider.enabled).ToList();
        var touching = new HashSet<(Collider2D, Collider2D)>();
        foreach (var body in colliders.Where(collider => collider.GetComponent<Rigidbody2D>() != null))
        {
            foreach (var other in colliders.Where(other => other.gameObject != body.gameObject && other.Overlaps(body.transform.position, body.size)))
            {
                if (touching.Add((body, other)) && !overlaps.Contains((body, other)))
                {
                    // Only the body's object hears of the overlap and no trigger flag is needed;
                    // Unity sends OnTriggerEnter2D to both objects and only when one collider is a
                    // trigger.
                    SendToAll(body.gameObject, "OnTriggerEnter2D", other);
                }
            }
        }
        overlaps = touching;
        EndFrame();
    }

    internal static void EndFrame()
    {
        GameObject.scene.RemoveAll(o => destroyed.Any(o.Within));
        destroyed.Clear();
        if (pendingLevel is int level)
        {
            (pendingLevel, loadedLevel) = (null, level);
            GameObject.scene.Clear();
            levels[level]();
        }
    }
}
