// Stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts and
// the host call, under Unity's own names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        // A destroyed GameObject leaves the scene; inactive is enough here.
        public static void Destroy(Object obj) {
            (obj as GameObject)?.SetActive(false);
        }
    }

    public class GameObject : Object {
        public string name;
        public string tag;
        public bool activeSelf { get; private set; } = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        public Component AddComponent(Type componentType) {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method on each component that has it, passing the value where it takes one.
        public void SendMessage(string methodName, object value = null) {
            bool received = false;
            foreach (var component in components) {
                var method = component.GetType().GetMethod(methodName,
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (method == null) continue;
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                received = true;
            }
            if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        public static void print(object message) {
            Console.WriteLine(message);
        }
    }

    public class Collider : Component { }

    public class Animator : Behaviour { }

    public class AudioSource : Behaviour { }

    public static class AudioListener {
        public static float volume = 1f;
        public static bool pause;
    }

    public static class Time {
        // The host sets deltaTime for each frame.
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input {
        // The key that the host pressed for this frame.
        public static KeyCode keyDown;

        public static bool GetKeyDown(KeyCode key) {
            return key != KeyCode.None && key == keyDown;
        }
    }

    public static class PlayerPrefs {
        // Held in memory for the run.
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) {
            return values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) {
            values[key] = value;
        }
    }

    public static class Application {
        public static bool isPlaying = true;
        // The build scene last asked for; the host loads it.
        public static int loadedLevel;

        public static void OpenURL(string url) {
            Console.WriteLine("Application.OpenURL " + url);
        }

        public static void Quit() {
            Console.WriteLine("Application.Quit");
            isPlaying = false;
        }

        public static void LoadLevel(int index) {
            Console.WriteLine("Application.LoadLevel " + index);
            loadedLevel = index;
        }
    }
}

namespace UnityEngine.UI {
    public class Text : MonoBehaviour {
        public string text;
    }
}

// menuscript names this namespace but calls nothing in it.
namespace UnityEngine.Advertisements {
    public static class Advertisement { }
}
