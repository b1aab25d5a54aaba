// -> Stands in for the Unity engine: what the scripts in src/ call, and the engine's part that runs them

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public struct Quaternion { public static readonly Quaternion identity; }
    public class MonoBehaviour : Component { }
    public class ScriptableObject : Object { }
    public class Texture2D : Object { }
    public class AudioClip : Object { }
    public static class Time { public static float time, timeScale = 1f; }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class Random { public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive); }
    public static class Application { public static bool quitRequested; public static void Quit() => quitRequested = true; }

    public class Object
    {
        public string name;

        /// <summary>
        /// Inactive objects are searched too in this stub, unlike Unity, whose
        /// FindFirstObjectByType skips them by default.
        /// </summary>
        public static T FindFirstObjectByType<T>() =>
            GameObject.scene.SelectMany(gameObject => gameObject.components).OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only the components are copied and no Awake is sent, unlike Unity, which clones the
        /// whole hierarchy with its children and runs Awake on the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { transform = { position = position } };
            foreach (var component in original.components) copy.Add((Component)component.MemberwiseClone());
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> scene = new();
        public readonly Transform transform = new();
        internal readonly List<Component> components = new();
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() => Add(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // -> How the engine sends Awake, Start and Update
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray())
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        readonly List<Transform> children = new();
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only appends to the new parent's list and never records or leaves the old parent, unlike
        /// Unity.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume, pitch;
        public bool loop, isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.Audio { public class AudioMixer { } }

namespace UnityEngine.UI { public class Button : MonoBehaviour { } }

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        public static Action sceneBuilder; // -> In Unity the scene file
        static Scene activeScene;
        public static Scene GetActiveScene() => activeScene;

        public static void LoadScene(string sceneName)
        {
            GameObject.scene.Clear();
            activeScene.name = sceneName;
            sceneBuilder();
            var objects = GameObject.scene.ToArray();
            foreach (var message in new[] { "Awake", "Start" })
                foreach (var gameObject in objects) gameObject.SendMessage(message);
        }
    }
}
