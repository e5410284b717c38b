// Zastępstwo silnika Unity 4.6: tylko to, czego używają skrypty i start (Game/).
// Pętla klatek co 0.02 s i bardzo prosta fizyka (ruch i zderzenia prostopadłościanów).
// Bez grawitacji, oporu, odbić przy zderzeniach, renderowania i prawdziwego dźwięku.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public Vector3 normalized
        {
            get
            {
                float length = Distance(this, zero);
                return length > 1E-05f ? this * (1 / length) : zero;
            }
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => $"({r:F2}, {g:F2}, {b:F2}, {a:F2})";
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public static float Abs(float f) => Math.Abs(f);
        public static float Floor(float f) => (float)Math.Floor(f);
        public static float Ceil(float f) => (float)Math.Ceiling(f);
        public static int Min(int a, int b) => Math.Min(a, b);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static float value => (float)random.NextDouble();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float realtimeSinceStartup;   // czas gry, żeby przebieg się powtarzał
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();   // ustawia start
        /// <summary>
        /// An axis name never set reads 0 here, unlike Unity, which throws for an axis not set up
        /// in its input settings; GetAxisRaw also equals GetAxis, while Unity smooths GetAxis but
        /// not GetAxisRaw.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
    }

    public static class Application
    {
        public static bool ended;
        public static void Quit() { ended = true; }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;
        /// <summary>
        /// Marks the object at once, so it tests false and stops receiving messages immediately,
        /// unlike Unity, where destruction waits until after the current update loop.
        /// </summary>
        public static void Destroy(Object o) { o.destroyed = true; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)");
            // Components are copied shallowly, so each clone's Renderer shares the prefab's
            // Material object, unlike Unity, which gives each renderer its own material instance
            // on access; the clone's tag is not copied either, unlike Unity.
            foreach (Component component in source.components.Where(c => !(c is Transform)))
                clone.components.Add(component.Copy(clone));
            clone.transform.position = position;
            clone.transform.localScale = source.transform.localScale;
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) { activeSelf = value; }
        internal bool live => activeSelf && !destroyed;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Renderer renderer => gameObject.renderer;
        public AudioSource audio => gameObject.audio;

        internal Component Copy(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        bool started;

        // wiadomości silnika to prywatne metody skryptów, wołane po nazwie
        internal void Send(string message, params object[] args)
        {
            if (!started)
            {
                started = true;
                Send("Start");
            }
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 forward = new Vector3(0, 0, 1);
        public Transform parent;
        public void LookAt(Transform target) { forward = (target.position - position).normalized; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Material(Shader shader) { }
    }

    public class Renderer : Component
    {
        public Material material = new Material(Shader.Find("Diffuse"));
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>
        /// Writes the clip name to standard output instead of playing sound as Unity does, so such
        /// lines appear between the status lines the program prints.
        /// </summary>
        public void Play() { Console.WriteLine("dźwięk: " + clip.name); }   // głośnik
    }

    // pętla klatek i scena; w Unity robi to silnik
    public static class Engine
    {
        public const float step = 0.02f;
        public static List<GameObject> objects = new List<GameObject>();
        static HashSet<(Rigidbody, GameObject)> contacts = new HashSet<(Rigidbody, GameObject)>();

        // nowa scena, jak przy wczytaniu poziomu
        public static void Load()
        {
            objects.Clear();
            contacts.Clear();
            Input.axes.Clear();
            Time.realtimeSinceStartup = 0;
            Application.ended = false;
        }

        public static void Frame()
        {
            Time.deltaTime = step;
            // Advances by the fixed step each frame, unlike Unity's realtimeSinceStartup, which
            // measures real time.
            Time.realtimeSinceStartup += step;
            GameObject[] scene = objects.ToArray();
            Send(scene, "FixedUpdate");
            foreach (GameObject body in scene.Where(o => o.live && o.rigidbody))
            {
                body.transform.position += body.rigidbody.velocity * step;
                foreach (GameObject other in scene.Where(o => o != body && o.live && o.GetComponent<Collider>()))
                {
                    if (!Overlap(body.transform, other.transform))
                        contacts.Remove((body.rigidbody, other));
                    else if (contacts.Add((body.rigidbody, other)))
                    {
                        Send(new[] { body }, "OnCollisionEnter", new Collision { gameObject = other });
                        Send(new[] { other }, "OnCollisionEnter", new Collision { gameObject = body });
                    }
                }
            }
            Send(scene, "Update");
            Send(scene, "LateUpdate");
            objects.RemoveAll(o => o.destroyed);
        }

        static void Send(GameObject[] scene, string message, params object[] args)
        {
            foreach (GameObject o in scene)
                foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>())
                    if (o.live)
                        script.Send(message, args);
        }

        static bool Overlap(Transform a, Transform b)
        {
            Vector3 d = a.position - b.position;
            Vector3 size = a.localScale + b.localScale;
            return Math.Abs(d.x) * 2 < size.x && Math.Abs(d.y) * 2 < size.y && Math.Abs(d.z) * 2 < size.z;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public Color color;
    }
}
