// Stand-in for the Unity engine: prints each change on screen; runs frames of 0.1 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference is false here; in Unity a destroyed object is false too.
        /// </summary>
        public static implicit operator bool(Object exists) => exists != null;

        protected void Change<T>(ref T field, T value, string what)
        {
            if (!Equals(field, value) && !SceneManager.loading)
            {
                Console.WriteLine(name + ": " + what);
            }
            field = value;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws for a tag not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;
        bool active = true;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public bool activeSelf => active;
        public void SetActive(bool value) => Change(ref active, value, value ? "shown" : "hidden");
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { name = name, gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                SceneManager.behaviours.Add(behaviour);
            }
            return component;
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
        public Vector3 position;
        // Nothing here is parented.
        public int childCount => 0;
        public Transform GetChild(int index) => throw new IndexOutOfRangeException();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set => Change(ref on, value, value ? "enabled" : "disabled");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => SceneManager.Resume(routine);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Sprite : Object
    {
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetBool(string name, bool value)
        {
            bool old = GetBool(name);
            Change(ref old, value, name + " " + value);
            bools[name] = value;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static KeyCode? keyDown;
        /// <summary>
        /// True for as long as keyDown is set, unlike Unity, where GetKeyDown is true only in the
        /// frame the key went down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this process, unlike Unity, which saves them between
        /// runs.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        public static int loadedLevel => SceneManager.loaded;
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set => Change(ref shown, value, "sprite " + value?.name);
        }
    }

    public class Text : Behaviour
    {
        string shown;

        public string text
        {
            get => shown;
            set => Change(ref shown, value, "text " + value);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector3 position;
    }

    public interface IDropHandler
    {
        void OnDrop(PointerEventData eventData);
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.SocialPlatforms
{
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int loaded;
        public static bool loading;
        // The start's scene builder.
        public static Action<int> build;
        public static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        // Each coroutine's next frame.
        static Dictionary<IEnumerator, int> routines = new Dictionary<IEnumerator, int>();
        static int frame, started;

        /// <summary>
        /// The scene is rebuilt at once inside this call, while Unity finishes a scene load at a
        /// later frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            behaviours.Clear();
            routines.Clear();
            started = 0;
            loaded = sceneBuildIndex;
            Console.WriteLine("scene " + sceneBuildIndex);
            loading = true;
            build(sceneBuildIndex);
            loading = false;
            Begin();
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds * 10); n > 0; n--)
            {
                frame++;
                Begin();
                foreach (MonoBehaviour behaviour in behaviours.ToArray())
                {
                    if (behaviours.Contains(behaviour))
                    {
                        Call(behaviour, "Update");
                    }
                }
                foreach (IEnumerator routine in routines.Keys.ToArray())
                {
                    if (routines.TryGetValue(routine, out int at) && at <= frame)
                    {
                        Resume(routine);
                    }
                }
            }
        }

        public static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // A WaitForSeconds waits its seconds rounded to whole 0.1 s frames; any other
                // yield waits one frame.
                routines[routine] = frame + (routine.Current is WaitForSeconds wait ? (int)Math.Round(wait.seconds * 10) : 1);
            }
            else
            {
                routines.Remove(routine);
            }
        }

        static void Begin()
        {
            while (started < behaviours.Count)
            {
                Call(behaviours[started++], "Start");
            }
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}
