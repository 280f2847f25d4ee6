// A stand-in for the Unity engine, which is not here: only the members that the scripts call, and a small
// player loop (PlayerLoop.Step) for a host to play the player's part. No renderer, audio, physics or collisions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    /// <summary>
    /// Only a null reference is false in this stub, whereas Unity's check is also false for an
    /// object that has been destroyed.
    /// </summary>
    public static implicit operator bool(Object o) => o != null;
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new();
    internal List<Component> parts = new();
    public Transform transform;

    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); scene.Add(this); }

    public static GameObject Find(string name) => scene.Find(g => g.name == name);

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        parts.Add(c);
        return c;
    }

    public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();

    public Component GetComponentInChildren(Type type) =>
        parts.FirstOrDefault(type.IsInstanceOfType)
        ?? transform.children.Select(t => t.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c);

    // Calls the method, public or private, on each script of the object.
    public void SendMessage(string methodName, object value = null)
    {
        // A method that no script defines is skipped silently here, unlike Unity, whose default
        // options log an error when there is no receiver.
        foreach (var s in parts.OfType<MonoBehaviour>().ToList()) PlayerLoop.Call(s, methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    internal List<Transform> children = new();
    public Vector3 position;
    public Vector3 localScale = new Vector3(1, 1, 1);
    /// <summary>
    /// Unlike Unity, the transform stays listed under any earlier parent, and a null parent throws
    /// instead of moving the transform to the scene root.
    /// </summary>
    public void SetParent(Transform parent) => parent.children.Add(this);
}

public class MonoBehaviour : Component
{
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(routine);
}

public class WaitForSeconds(float seconds)
{
    internal float seconds = seconds;
}

// One frame of Unity's player loop at a fixed Time.deltaTime, and a reset to an empty scene.
public static class PlayerLoop
{
    static List<(IEnumerator routine, float at)> waiting = new();

    public static void Step()
    {
        Time.time += Time.deltaTime;
        var all = GameObject.scene.SelectMany(g => g.parts).ToList();
        var scripts = all.OfType<MonoBehaviour>().ToList();
        foreach (var s in scripts.Where(s => !s.started)) { s.started = true; Call(s, "Start"); }
        foreach (var b in all.OfType<Rigidbody2D>())
        {
            var p = b.transform.position;
            b.transform.position = new Vector3(p.x + b.velocity.x * Time.deltaTime, p.y + b.velocity.y * Time.deltaTime, p.z);
        }
        foreach (var s in scripts) Call(s, "Update");
        foreach (var w in waiting.Where(w => w.at <= Time.time).ToList()) { waiting.Remove(w); Resume(w.routine); }
        GUI.labels.Clear();
        foreach (var s in scripts) Call(s, "OnGUI");
        Input.keysDown.Clear();
        Input.buttonsUp.Clear();
    }

    // Runs frames for that many seconds.
    public static void Run(float seconds)
    {
        for (var n = (int)MathF.Round(seconds / Time.deltaTime); n > 0; n--) Step();
    }

    public static void Reset()
    {
        GameObject.scene.Clear();
        waiting.Clear();
        Time.time = 0;
        Input.keysDown.Clear();
        Input.buttonsUp.Clear();
        Input.axes.Clear();
        Input.mousePosition = default;
        Cursor.visible = true;
        GUI.labels.Clear();
        GUI.skin = new();
    }

    // Runs a coroutine to its next yield; a WaitForSeconds puts it back to sleep that long.
    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext()) waiting.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    // As in Unity, an exception thrown by the method is printed and play goes on.
    internal static void Call(MonoBehaviour s, string name, object value = null)
    {
        var m = s.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try { m?.Invoke(s, m.GetParameters().Length == 0 ? null : new[] { value }); }
        catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
    }
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public override string ToString() => $"({x:F2}, {y:F2})";
}

public struct Rect(float x, float y, float width, float height)
{
    public float x = x, y = y, width = width, height = height;
}

public struct Color(float r, float g, float b, float a = 1)
{
    public float r = r, g = g, b = b, a = a;
    public static Color yellow => new Color(1, 0.92f, 0.016f);
}

// The scene's first camera: perspective, 60° vertical field of view, looking along +z over the screen.
public class Camera : Component
{
    /// <summary>
    /// This stub takes the first camera in the scene, whereas Unity takes the first enabled camera
    /// tagged MainCamera.
    /// </summary>
    public static Camera main => GameObject.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);

    static float Focal => Screen.height / 2f / MathF.Tan(MathF.PI / 6);

    public Vector3 WorldToScreenPoint(Vector3 p)
    {
        var d = p - transform.position;
        return new Vector3(Screen.width / 2f + d.x * Focal / d.z, Screen.height / 2f + d.y * Focal / d.z, d.z);
    }

    public Vector3 ScreenToWorldPoint(Vector3 s) =>
        transform.position + new Vector3((s.x - Screen.width / 2f) * s.z / Focal, (s.y - Screen.height / 2f) * s.z / Focal, s.z);
}

public static class Screen
{
    /// <summary>
    /// The size is fixed here, whereas Unity reports the actual window size.
    /// </summary>
    public static int width = 1024, height = 768;
}

public enum KeyCode { G, P, Y }

// The host sets the next frame's input here; keys pressed and buttons released last one frame.
public static class Input
{
    public static Vector3 mousePosition;
    public static HashSet<KeyCode> keysDown = new();
    public static HashSet<string> buttonsUp = new();
    public static Dictionary<string, float> axes = new();
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    /// <summary>
    /// A button that is not set up gives false in this stub, unlike Unity, which throws.
    /// </summary>
    public static bool GetButtonUp(string buttonName) => buttonsUp.Contains(buttonName);
    /// <summary>
    /// An axis that is not set up gives 0 in this stub, unlike Unity, which throws.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public static class Cursor
{
    public static bool visible = true;
}

public static class Time
{
    public static float time, deltaTime = 0.02f;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class HeaderAttribute(string header) : Attribute
{
    public readonly string header = header;
}

public class ParticleSystem : Component
{
    public bool enableEmission = true, isPlaying;
    public void Play() => isPlaying = true;
}

public class AudioClip : Object
{
    public float length;
}

public class AudioSource : Component
{
    /// <summary>
    /// This stub prints a line instead of playing the clip.
    /// </summary>
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine($"sound {clip.name} at {position}");
}

public class Collider : Component { }

public class GUIStyle
{
    public int fontSize;
}

public class GUISkin
{
    public GUIStyle label = new();
}

// Keeps the labels drawn in the last OnGUI pass.
public static class GUI
{
    public static GUISkin skin = new();
    public static int depth;
    public static Color color;
    public static List<(string text, Rect position, int fontSize)> labels = new();
    public static void Label(Rect position, string text) => labels.Add((text, position, skin.label.fontSize));
}

public class GUIText : Component
{
    public int fontSize;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    // Mass 1: the force changes the velocity over one time step.
    public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
}

public class Animator : Component
{
    readonly Dictionary<string, float> floats = new();
    public void SetFloat(string name, float value) => floats[name] = value;
    public float GetFloat(string name) => floats.GetValueOrDefault(name);
}
