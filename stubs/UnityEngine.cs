// Unity エンジンの代わり(使うメンバーだけ)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Application
{
    public static int targetFrameRate;
    private static readonly HashSet<MonoBehaviour> started = new();

    // 1フレーム: 新しいスクリプトの Start、FixedUpdate、Update
    public static void PlayFrame()
    {
        var scripts = Object.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        scripts.FindAll(started.Add).ForEach(s => Call(s, "Start"));
        scripts.ForEach(s => Call(s, "FixedUpdate"));
        scripts.ForEach(s => Call(s, "Update"));
    }

    /// <summary>
    /// Only non-public methods are found, and FixedUpdate runs once per frame, unlike Unity.
    /// </summary>
    private static void Call(MonoBehaviour script, string method) =>
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
}

public static class Input
{
    // ホストが入れる入力
    public static float horizontal;
    public static bool mouseButton0;

    public static float GetAxisRaw(string axisName) => horizontal;
    /// <summary>
    /// Stays true every frame the host holds it, unlike Unity, which reports the press frame only.
    /// </summary>
    public static bool GetMouseButtonDown(int button) => button == 0 && mouseButton0;
}

public class Object
{
    // 今のシーン
    internal static readonly List<GameObject> scene = new();
    public string name;

    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        return copy;
    }

    /// <summary>
    /// Removes at once, unlike Unity, which destroys after the Update loop.
    /// </summary>
    public static void Destroy(GameObject obj) => scene.Remove(obj);
}

public class GameObject : Object
{
    public string tag;
    internal List<Component> components = new();

    // プレハブはシーンに置かない
    public GameObject(string name, bool inScene = true)
    {
        this.name = name;
        AddComponent<Transform>();
        if (inScene)
        {
            scene.Add(this);
        }
    }

    public Transform transform => GetComponent<Transform>();
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject FindWithTag(string tag) => scene.Find(o => o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position, localScale = new Vector3(1, 1, 1);
}

public class MonoBehaviour : Component
{
}

public class Camera : Component
{
    public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
}

public class Animator : Component
{
    private readonly Dictionary<string, bool> bools = new();

    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    public float volume = 1;
    public readonly List<(AudioClip clip, float volume)> played = new();

    public void PlayOneShot(AudioClip clip) => played.Add((clip, volume));
}

public class Sprite : Object
{
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
}
