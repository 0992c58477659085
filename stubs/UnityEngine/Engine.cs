// Stand-in for the Unity engine (not Unity's code): the player loop, messages, coroutines, Invoke and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>What the host drives: scene builders and frames.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, double at)> coroutines = new List<(MonoBehaviour, IEnumerator, int, double)>();
        static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static bool building;
        static int frame;
        internal static double now;
        internal static string pendingScene, activeScene = "";

        public static bool QuitRequested { get; internal set; }

        /// <summary>Every live object, for the host's listing.</summary>
        public static IReadOnlyList<GameObject> AllObjects => Objects;

        public static void RegisterScene(string name, Action build) => builders[name] = build;

        internal static bool HasScene(string name) => builders.ContainsKey(name);

        /// <summary>Destroys every object and forgets all timers, as a fresh start of the player does.</summary>
        public static void Reset()
        {
            foreach (var go in Objects.ToList()) Destroy(go);
            coroutines.Clear();
            invokes.Clear();
            pendingScene = null;
            activeScene = "";
            QuitRequested = false;
            SceneManager.ClearListeners();
        }

        /// <summary>One frame: Start, FixedUpdate, physics, Update, coroutines, Invokes, gizmos, then a pending scene load.</summary>
        public static void Frame()
        {
            frame++;
            now += Time.deltaTime;
            Input.NextFrame();
            foreach (var b in Live().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            Send("FixedUpdate");
            Physics.Step(Time.deltaTime);
            Send("Update");
            foreach (var c in coroutines.ToList())
            {
                if (!coroutines.Remove(c) || !IsLive(c.owner)) continue;
                if (c.frame > frame || c.at > now + 1e-6) coroutines.Add(c);
                else Resume(c.owner, c.routine);
            }
            foreach (var call in invokes.Where(i => i.at <= now + 1e-6).ToList())
            {
                invokes.Remove(call);
                if (!call.owner.destroyed)
                    Run(call.owner, call.owner.GetType().GetMethod(call.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null));
            }
            Gizmos.Lines.Clear();
            Send("OnDrawGizmos");
            if (pendingScene != null) Load();
        }

        static void Load()
        {
            var name = pendingScene;
            pendingScene = null;
            foreach (var go in Objects.Where(g => !g.transform.root.gameObject.kept).ToList()) Destroy(go);
            building = true;
            builders[name]();
            building = false;
            activeScene = name;
            Wake();
            SceneManager.Loaded(new Scene(name));
        }

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour b)
            {
                behaviours.Add(b);
                Wake();
            }
        }

        /// <summary>Awake for each behaviour that has not had it and whose object is now active.</summary>
        internal static void Wake()
        {
            if (building) return;
            foreach (var b in behaviours.Where(b => !b.awoken && b.gameObject.activeInHierarchy).ToList())
            {
                b.awoken = true;
                Send(b, "Awake");
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null || obj.destroyed) return;
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                Objects.Remove(go);
                go.transform.SetParent(null);
                foreach (var c in go.components) c.destroyed = true;
                behaviours.RemoveAll(b => b.gameObject == go);
                foreach (var child in go.transform.children.ToList()) Destroy(child.gameObject);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                behaviours.Remove(c as MonoBehaviour);
            }
        }

        static bool IsLive(MonoBehaviour b) => !b.destroyed && b.awoken && b.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Live() => behaviours.Where(IsLive).ToList();

        static void Send(string message)
        {
            foreach (var b in Live())
                if (IsLive(b)) Send(b, message);
        }

        internal static void Send(MonoBehaviour b, string message, params object[] args) =>
            Run(b, Message(b.GetType(), message, args.Select(a => a.GetType()).ToArray()), args);

        static MethodInfo Message(Type type, string name, Type[] parameters)
        {
            var key = (type, name + parameters.Length);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, parameters, null);
            return method;
        }

        /// <summary>Calls a script's method; an exception is written out and the frame goes on, as in the engine.</summary>
        static void Run(object target, MethodInfo method, params object[] args)
        {
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Resume(owner, routine);
            return new Coroutine();
        }

        static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return;
            }
            var wait = routine.Current as WaitForSeconds;
            coroutines.Add((owner, routine, frame + 1, wait == null ? 0 : now + wait.seconds));
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, now + delay));

        internal static IEnumerable<T> Live<T>() where T : Component =>
            Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second in this stub, so every frame is the same length; in
        /// Unity it is the measured duration of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output here, not to Unity's console and log file.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Only raises a flag for the host here; Unity's Quit closes the running player.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    /// <summary>
    /// Only five keys exist in this stub; Unity's KeyCode covers the whole keyboard, mouse buttons
    /// and joysticks.
    /// </summary>
    public enum KeyCode { Space, Escape, Backslash, G, R }

    public static class Input
    {
        static HashSet<KeyCode> next = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static (bool held, float x, float y) nextMouse, mouse;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyDown(string name) => down.Any(k => string.Equals(k.ToString(), name, StringComparison.OrdinalIgnoreCase));
        /// <summary>
        /// Only button 1 can read as held here; Unity also reports buttons 0 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 1 && mouse.held;
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouse.x : axisName == "Mouse Y" ? mouse.y : 0f;

        /// <summary>The host presses a key: it is down in the next frame.</summary>
        public static void PressKey(KeyCode key) => next.Add(key);

        /// <summary>The host holds the right mouse button with these axes for the next frame.</summary>
        public static void DragRightMouse(float x, float y) => nextMouse = (true, x, y);

        internal static void NextFrame()
        {
            (down, next) = (next, down);
            next.Clear();
            (mouse, nextMouse) = (nextMouse, default);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Prints the source's name and plays no audio, unlike Unity, where Play starts the
        /// source's clip.
        /// </summary>
        public void Play() => Console.WriteLine("sound: " + name);
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + name + " " + clip?.name);
    }

    public static class Gizmos
    {
        public static Color color = new Color(1, 1, 1, 1);
        /// <summary>The lines drawn in this frame.</summary>
        public static readonly List<(Vector3 from, Vector3 to, Color color)> Lines = new List<(Vector3, Vector3, Color)>();
        public static void DrawLine(Vector3 from, Vector3 to) => Lines.Add((from, to, color));
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public Scene(string name) => this.name = name;
        public string name { get; }
    }

    public static class SceneManager
    {
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            if (Engine.HasScene(sceneName)) Engine.pendingScene = sceneName;
            else Console.WriteLine("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }

        public static Scene GetActiveScene() => new Scene(Engine.activeScene);

        internal static void Loaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);

        internal static void ClearListeners() => sceneLoaded = null;
    }
}
