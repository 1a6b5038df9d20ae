// Unity engine stand-in: a plain replacement for the few engine types the plugin and the game
// stand-in use. It is not Unity; it only gives objects, components and their messages the same
// shape, so the plugin's code can run outside the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _name = "";
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        /// <summary>
        /// Unlike Unity, which destroys at the end of the frame and also destroys the child objects
        /// of a GameObject, this takes effect at once and leaves children in place; only the
        /// object's own components get OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Component component in go.components.ToArray()) Destroy(component);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                component.SendMessageToSelf("OnDestroy");
            }
            obj.destroyed = true;
        }

        public static implicit operator bool(Object exists) => !(exists is null) && !exists.destroyed;
        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => (!a && !b) || ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && !this;
        public override int GetHashCode() => base.GetHashCode();

        // Runs a Unity message (Awake, OnEnable, FixedUpdate, ...) declared anywhere on the type.
        internal void SendMessageToSelf(string message)
        {
            for (Type type = GetType(); type != null && type != typeof(Object); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(this, null);
                    return;
                }
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        /// <summary>
        /// Only a flag here: in Unity, activating an object calls Awake and OnEnable on its
        /// components and deactivating calls OnDisable, while here a component added while inactive
        /// never gets Awake at all.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            // Unity checks activeInHierarchy; this checks only the object's own flag, so a
            // component added under an inactive parent still wakes.
            if (activeSelf)
            {
                component.SendMessageToSelf("Awake");
                component.SendMessageToSelf("OnEnable");
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponentInChildren(Type type) => GetComponentsInChildren<Component>().FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// includeInactive is ignored and inactive children are always included, where Unity leaves
        /// them out by default.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();

        // Calls the named message on every component of this object, as Unity's SendMessage does.
        public void SendMessage(string methodName)
        {
            // Unity's default SendMessage logs an error when no component has the method; here
            // nothing happens.
            foreach (Component component in components.ToArray()) component.SendMessageToSelf(methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;
        public Vector3 position;

        public Transform parent
        {
            get => _parent;
            set
            {
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
            }
        }

        /// <summary>
        /// Unlike Unity's Transform.Find, a name containing '/' is not taken as a path: only direct
        /// children are matched.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(child => child.name == n);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            T instance = (T)Activator.CreateInstance(typeof(T), true);
            instance.SendMessageToSelf("Awake");
            return instance;
        }
    }

    public class Collider : Component { }

    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
    }

    public class Material : Object
    {
        public Shader shader;
    }

    public class Shader : Object
    {
        // The shaders the running game has loaded; Find looks a name up among them.
        public static readonly List<Shader> loaded = new List<Shader>();

        public static Shader Find(string n) => loaded.FirstOrDefault(shader => shader.name == n);
    }

    public class Sprite : Object { }

    /// <summary>
    /// Reads the placeholder bundle: a text file with one asset a line,
    /// <c>AssetName: Component field=value field=value; Component; ...</c>. A field may be a dotted
    /// path (m_itemData.m_shared.m_name). Component names are game types or UnityEngine types.
    /// </summary>
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        public static AssetBundle LoadFromStream(Stream stream)
        {
            AssetBundle bundle = new AssetBundle();
            using StreamReader reader = new StreamReader(stream);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int colon = line.IndexOf(':');
                string assetName = colon < 0 ? line : line.Substring(0, colon).Trim();
                GameObject asset = new GameObject(assetName);
                // Prefabs in a bundle are not in a scene: their components get no Awake.
                asset.SetActive(false);
                if (colon >= 0)
                {
                    foreach (string part in line.Substring(colon + 1).Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                    {
                        string[] words = part.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        Type type = typeof(GameObject).Assembly.GetType(words[0]) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + words[0])
                            ?? throw new InvalidDataException($"Unknown component {words[0]} on {assetName}");
                        Component component = asset.AddComponent(type);
                        foreach (string assignment in words.Skip(1))
                        {
                            string[] pair = assignment.Split('=', 2);
                            SetPath(component, pair[0].Split('.'), pair[1]);
                        }
                    }
                }
                asset.SetActive(true);
                bundle.assets[assetName] = asset;
            }
            return bundle;
        }

        private static void SetPath(object target, string[] path, string value)
        {
            for (int i = 0; i < path.Length - 1; i++)
            {
                target = target.GetType().GetField(path[i]).GetValue(target);
            }
            FieldInfo field = target.GetType().GetField(path[path.Length - 1]);
            field.SetValue(target, field.FieldType.IsEnum
                ? Enum.Parse(field.FieldType, value)
                : Convert.ChangeType(value, field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
        }

        public T LoadAsset<T>(string n) where T : Object => assets.TryGetValue(n, out Object asset) ? asset as T : null;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static float Distance(Vector3 a, Vector3 b) =>
            (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int Max(int a, int b) => Math.Max(a, b);
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>A number from 0 to 1, both included.</summary>
        public static float value => (float)random.Next(0, 1_000_001) / 1_000_000;

        /// <summary>From min up to max, max left out (min when the two are equal).</summary>
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;

        /// <summary>
        /// Unity's float Range can return max; NextDouble stays below 1, so max is never returned
        /// here.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
