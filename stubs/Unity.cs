// Stand-in for the Unity engine: only the members called, doing the real work.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
    internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
    internal N.Vector3 n => new(x, y, z);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.n + b.n);
    public static Vector3 operator *(Vector3 a, float k) => new(a.n * k);
    public static Vector3 MoveTowards(Vector3 a, Vector3 b, float passo)
    {
        var d = b.n - a.n;
        return d.Length() <= passo ? b : new(a.n + N.Vector3.Normalize(d) * passo);
    }
}

public record struct Quaternion(N.Quaternion q)
{
    public static Quaternion identity => new(N.Quaternion.Identity);
    // Degrees; z, then x, then y, as in Unity.
    public static Quaternion Euler(float x, float y, float z) =>
        new(N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));
    public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);
    public static Vector3 operator *(Quaternion a, Vector3 v) => new(N.Vector3.Transform(v.n, a.q));
}

public class Object
{
    public string name;
    public static GameObject Instantiate(GameObject original, Vector3 posicao, Quaternion rotacao)
    {
        var copia = new GameObject(original.name + "(Clone)") { tag = original.tag };
        // Components are copied one level deep, and child objects are not copied, unlike Unity,
        // which clones the whole hierarchy.
        copia.componentes.AddRange(original.componentes.Skip(1).Select(c => (Component)c.MemberwiseClone())); // all but its Transform
        copia.componentes.ForEach(c => c.gameObject = copia);
        copia.transform.position = posicao;
        copia.transform.localRotation = rotacao;
        return copia;
    }
    public static void Destroy(GameObject o) => Motor.destruidos.Add(o);
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    public Transform transform;
    public List<Component> componentes = new();
    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Motor.cena.Add(this);
    }
    public static GameObject Find(string name) => Motor.cena.FirstOrDefault(o => o.activeSelf && o.name == name);
    public void SetActive(bool valor) => activeSelf = valor;
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        componentes.Add(c);
        return c;
    }
    public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.tag == tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    Vector3 local;
    public Quaternion localRotation = Quaternion.identity;
    // A child follows its parent's position and turn.
    public Transform parent;
    public Vector3 position
    {
        get => parent == null ? local : parent.position + parent.rotation * local;
        // Assigning position sets the local offset even when there is a parent, unlike Unity,
        // where it sets the world position.
        set => local = value;
    }
    public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
    public Vector3 right => rotation * new Vector3(1, 0, 0);
    public Vector3 forward => rotation * new Vector3(0, 0, 1);
    public void Rotate(Vector3 graus) => localRotation *= Quaternion.Euler(graus.x, graus.y, graus.z);
}

public class MonoBehaviour : Component { internal bool iniciado; }
public class Camera : Component { }
/// <summary>
/// Play does nothing here, unlike Unity, which plays the clip.
/// </summary>
public class AudioSource : Component { public void Play() { } }
// Colliders are spheres.
public class Collider : Component { public float radius = 0.5f; }
public class CharacterController : Collider
{
    /// <summary>
    /// Moves without checking collisions, unlike Unity's CharacterController.Move, which stops at
    /// colliders.
    /// </summary>
    public void Move(Vector3 movimento) => transform.position += movimento;
}
public struct RaycastHit { public Transform transform; }

public static class Physics
{
    // The nearest collider met, passing over one that holds the origin.
    public static bool Raycast(Vector3 origem, Vector3 direcao, out RaycastHit hit)
    {
        hit = default;
        float melhor = float.MaxValue;
        var d = N.Vector3.Normalize(direcao.n);
        foreach (var c in Motor.Ativos<Collider>())
        {
            var oc = c.transform.position.n - origem.n;
            float r2 = c.radius * c.radius, t = N.Vector3.Dot(oc, d), h = r2 - oc.LengthSquared() + t * t;
            if (oc.LengthSquared() > r2 && t >= 0 && h >= 0 && (t -= MathF.Sqrt(h)) < melhor)
                (melhor, hit.transform) = (t, c.transform);
        }
        return hit.transform != null;
    }
}

public static class Time
{
    public static float timeScale = 1;
    /// <summary>
    /// Fixed at 1/60 second per frame when timeScale is 1, unlike Unity, which measures the real
    /// frame time.
    /// </summary>
    public static float deltaTime => timeScale / 60f;
}

public enum KeyCode { Escape }
public enum CursorLockMode { None, Locked }

// Set by the start each frame.
public static class Input
{
    public static Dictionary<string, float> eixos = new();
    public static HashSet<string> apertados = new();
    public static float GetAxis(string nome) => eixos.GetValueOrDefault(nome);
    /// <summary>
    /// GetAxis here has no smoothing, unlike Unity, so the raw value is the same.
    /// </summary>
    public static float GetAxisRaw(string nome) => GetAxis(nome);
    public static bool GetButtonDown(string nome) => apertados.Contains(nome);
    public static bool GetKeyDown(KeyCode tecla) => apertados.Contains(tecla.ToString());
}

public static class Cursor { public static CursorLockMode lockState; }
public static class Mathf { public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
public static class Debug { public static void Log(object mensagem) => Console.Error.WriteLine(mensagem); }
public static class Application
{
    // Ends the start's frame loop.
    public static bool fechado;
    public static void Quit() => fechado = true;
}

// The engine's frame and the open scene.
public static class Motor
{
    public static List<GameObject> cena = new();
    public static Action[] cenas;
    public static int cenaAtual, carregar = -1;
    internal static List<GameObject> destruidos = new();

    public static List<T> Ativos<T>() => cena.Where(o => o.activeSelf).SelectMany(o => o.componentes.OfType<T>()).ToList();

    public static void Quadro()
    {
        var todos = Ativos<MonoBehaviour>();
        foreach (var b in todos.Where(b => !b.iniciado).ToList())
        {
            b.iniciado = true;
            Chamar(b, "Start");
        }
        foreach (var b in todos) Chamar(b, "Update");
        var colisores = Ativos<Collider>();
        foreach (var a in colisores)
            foreach (var c in colisores)
                if (c.gameObject != a.gameObject && N.Vector3.Distance(a.transform.position.n, c.transform.position.n) <= a.radius + c.radius)
                    foreach (var b in todos.Where(b => b.gameObject == a.gameObject)) Chamar(b, "OnTriggerStay", c);
        FimDoQuadro();
    }

    // Destroyed objects leave, then a loaded scene replaces the open one.
    public static void FimDoQuadro()
    {
        cena.RemoveAll(destruidos.Contains);
        destruidos.Clear();
        if (carregar < 0) return;
        cena.Clear();
        cenaAtual = carregar;
        carregar = -1;
        cenas[cenaAtual]();
    }

    // By name, private or not, as Unity finds them.
    static void Chamar(MonoBehaviour b, string metodo, params object[] args) =>
        b.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
}
