// A plain stand-in for the Unity engine: the members that src/ calls, run as Unity's player loop does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public enum KeyCode
    {
        A,
        D
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 back => new(0, 0, -1);
        public static Vector3 forward => new(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => default;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random draws = new();

        public static int Range(int min, int max) => draws.Next(min, max);
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = (GameObject)original.MemberwiseClone();
            clone.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
            foreach (var c in clone.components)
            {
                c.gameObject = clone;
                // A copy of a started script still gets a Start of its own.
                c.started = false;
            }
            // The rotation argument is dropped and the clone keeps the original's name, unlike
            // Unity, which applies the rotation and names the copy with a "(Clone)" suffix.
            clone.transform.position = position;
            Engine.scene.Add(clone);
            return clone;
        }

        public static void Destroy(GameObject obj, float t = 0) => Engine.destroys.Add((obj, Engine.clock + t));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform => GetComponent<Transform>();

        /// <summary>
        /// Only the flag changes in this stub; Unity also calls OnEnable or OnDisable on the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Rigidbody : Component
    {
    }

    public class Collider : Component
    {
    }

    public class MonoBehaviour : Component
    {
        // Messages are found by name, private ones too.
        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    // What the start needs beside Unity's members: the scene, its builders by build index, the keys down.
    public static class Engine
    {
        public static readonly List<GameObject> scene = new();
        public static readonly List<Action> builds = new();
        public static readonly HashSet<KeyCode> keys = new();
        internal static readonly List<(GameObject obj, float at)> destroys = new();
        internal static float clock;
        internal static int? load;
        static HashSet<(GameObject, GameObject)> contacts = new();

        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            // Objects made during this frame wait for the next one.
            var scripts = scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Send("Start");
            }
            foreach (var script in scripts)
            {
                script.Send("Update");
            }

            // Each collider is a box one unit wide; as in Unity, a contact needs a Rigidbody on one side.
            var bodies = scene.Where(o => o.activeSelf && o.GetComponent<Collider>() != null).ToList();
            var touching = bodies.SelectMany((a, i) => bodies.Skip(i + 1).Where(b => Touch(a, b)).Select(b => (a, b))).ToHashSet();
            foreach (var (a, b) in touching.Except(contacts))
            {
                Enter(a, b);
                Enter(b, a);
            }
            contacts = touching;

            scene.RemoveAll(o => destroys.Any(d => d.obj == o && d.at <= clock));
            destroys.RemoveAll(d => d.at <= clock);
            keys.Clear();

            // Every object of the old scene goes; statics such as the score stay.
            if (load is int index)
            {
                load = null;
                scene.Clear();
                destroys.Clear();
                builds[index]();
            }
        }

        static bool Touch(GameObject a, GameObject b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null)
                && Math.Abs(p.x - q.x) < 1 && Math.Abs(p.y - q.y) < 1 && Math.Abs(p.z - q.z) < 1;
        }

        static void Enter(GameObject obj, GameObject other)
        {
            foreach (var script in obj.components.OfType<MonoBehaviour>())
            {
                // Any touching pair gets OnTriggerEnter in this stub, with no check on triggers;
                // Unity sends it only when one of the two colliders is a trigger.
                script.Send("OnTriggerEnter", other.GetComponent<Collider>());
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene loads at the end of the frame, as in Unity.
        public static void LoadScene(int sceneBuildIndex) => Engine.load = sceneBuildIndex;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
