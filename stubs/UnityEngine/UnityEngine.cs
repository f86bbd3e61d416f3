// Stand-in for the Unity engine and for the Android device with its ad/CMS plug-in: only what the scripts and the example use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object FindObjectOfType(Type type)
        {
            return GameObject.scene.SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c));
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public static GameObject Find(string name)
        {
            return scene.Find(g => g.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            // Runs Awake and Start at once; Unity runs Awake on AddComponent but defers Start
            // until just before the first frame update.
            foreach (string message in new[] { "Awake", "Start" })
                typeof(T).GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        List<Transform> children = new List<Transform>();

        public Transform FindChild(string name)
        {
            return children.Find(t => t.gameObject.name == name);
        }

        public void SetParent(Transform parent)
        {
            parent.children.Add(this);
        }
    }

    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

    public class Camera : Component
    {
        public DepthTextureMode depthTextureMode;
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class Material : Object { }

    public struct Color { }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.GetValueOrDefault(key, "");
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        public T GetStatic<T>(string fieldName)
        {
            // Ignores the field name and returns a new empty object; Unity reads the Java static
            // field.
            return (T)(object)new AndroidJavaObject();
        }

        public void Call(string methodName, params object[] args)
        {
            // Prints the method and its arguments rather than calling into Java, as Unity would.
            Console.WriteLine("Android: " + methodName + "(" + string.Join(", ", args) + ")");
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
