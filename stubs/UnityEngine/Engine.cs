// Stand-in for the Unity engine's player loop: the running scene, frames, Invoke and Destroy timers, scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static bool quit;
        internal static bool building;
        internal static int pending = -1;
        internal static double time;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Timer> timers = new List<Timer>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
        static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), live = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();

        internal class Timer
        {
            public MonoBehaviour target;
            public string method;
            public GameObject doomed;
            public double at;
            public float repeat;
        }

        public static void LoadScene(int index)
        {
            objects.Clear();
            timers.Clear();
            awoken.Clear();
            live.Clear();
            started.Clear();
            pending = -1;
            Application.loadedLevel = index;
            building = true;
            scenes[index]();
            building = false;
            Debug.Log("scene " + index + " loaded");
        }

        public static void Hold(KeyCode key)
        {
            held.Add(key);
        }

        public static void Frame()
        {
            // deltaTime is a fixed 0.02 s times timeScale here; in Unity it is the measured length
            // of the last frame.
            Time.deltaTime = 0.02f * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour m in Live())
                if (started.Add(m))
                    Call(m, "Start");
            Phase("FixedUpdate");
            Phase("Update");
            Timer due;
            while ((due = timers.Where(t => t.at <= time + 1e-4).OrderBy(t => t.at).FirstOrDefault()) != null)
            {
                if (due.repeat > 0)
                    due.at += due.repeat;
                else
                    timers.Remove(due);
                if (due.doomed != null)
                    Remove(due.doomed);
                else if (objects.Contains(due.target.gameObject))
                    Call(due.target, due.method);
            }
            Phase("LateUpdate");
            last = new HashSet<KeyCode>(held);
            held.Clear();
            if (pending >= 0)
                LoadScene(pending);
        }

        internal static void Refresh()
        {
            foreach (MonoBehaviour m in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                bool active = m.gameObject.activeInHierarchy;
                if (active && awoken.Add(m))
                    Call(m, "Awake");
                if ((!active || !m.enabled) && live.Remove(m))
                    Call(m, "OnDisable");
                else if (active && m.enabled && live.Add(m))
                    Call(m, "OnEnable");
            }
        }

        static List<MonoBehaviour> Live()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(live.Contains).ToList();
        }

        static void Phase(string method)
        {
            foreach (MonoBehaviour m in Live())
                if (live.Contains(m))
                    Call(m, method);
        }

        static void Call(MonoBehaviour m, string method)
        {
            MethodInfo info = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                if (info != null)
                    info.Invoke(m, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(m.GetType().Name + "." + method + ": " + e.InnerException.Message);
            }
        }

        static void Remove(GameObject doomed)
        {
            if (!objects.Contains(doomed))
                return;
            objects.RemoveAll(o => o.IsUnder(doomed));
            Debug.Log(doomed.name + " destroyed");
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Engine.held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.held.Contains(key) && !Engine.last.Contains(key);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            Engine.pending = index;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("open " + url);
        }

        public static void Quit()
        {
            Debug.Log("quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Messages are dropped here while a scene is being built; Unity's Debug.Log has no
            // such condition.
            if (!Engine.building)
                Console.WriteLine(message);
        }

        /// <summary>
        /// Does nothing here; in Unity it pauses the Editor.
        /// </summary>
        public static void Break()
        {
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Returns nothing here and loads at the end of the current frame; Unity's version returns
        /// an AsyncOperation and loads in the background.
        /// </summary>
        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            Application.LoadLevel(sceneBuildIndex);
        }
    }
}
