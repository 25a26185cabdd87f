// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's scripts
// and the start call, and Engine, the engine's frame, which the start drives in Unity's place.
// Nothing is drawn: what shows is a Renderer's enabled flag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public static T FindObjectOfType<T>() where T : Object => Engine.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = new();
        internal bool keep;
        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        /// <summary>
        /// A method that no script has is skipped silently here; by default, Unity logs an error
        /// when a message finds no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var m in components.OfType<MonoBehaviour>()) Engine.Call(m, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public Vector3 normalized { get { var d = MathF.Sqrt(x * x + y * y + z * z); return d == 0 ? this : new(x / d, y / d, z / d); } }
    }

    public class Transform : Component
    {
        public Vector3 position, forward;
        internal List<Transform> children = new();
        /// <summary>
        /// Write-only here: it only adds to the new parent's children, never removes from an old
        /// one and moves nothing, whereas Unity keeps the world position.
        /// </summary>
        public Transform parent { set => value.children.Add(this); }
        public void LookAt(Transform target) => forward = (target.position - position).normalized;
    }

    public class Renderer : Component { public bool enabled = true; }
    public class SpriteRenderer : Renderer { }
    public class MeshRenderer : Renderer { }
    public class TextMesh : Component { public string text; public float characterSize = 1; }
    public class Collider : Component { }
    public class CharacterController : Collider { public bool isGrounded; public Vector3 velocity; }

    public class Animator : Component
    {
        static List<string> hashes = new();
        public string state; // set by the host: no controller asset exists
        public Dictionary<string, bool> bools = new();
        public Dictionary<string, float> floats = new();
        public List<string> triggers = new(); // fired, until the host clears them
        /// <summary>
        /// Hashes here are indexes in a shared list in order of first use, not Unity's hash of the
        /// name.
        /// </summary>
        public static int StringToHash(string name)
        {
            if (!hashes.Contains(name)) hashes.Add(name);
            return hashes.IndexOf(name);
        }
        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetFloat(string name, float value) => floats[name] = value;
        public void SetTrigger(int id) => triggers.Add(hashes[id]);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new(state);
    }

    public record struct AnimatorStateInfo(string state)
    {
        /// <summary>
        /// Only an exact match with the stored name counts; Unity also accepts the name with its
        /// layer path.
        /// </summary>
        public bool IsName(string name) => name == state;
    }

    public enum KeyCode { Tab, Space, LeftShift, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Q, E, Mouse0 }

    public static class Input
    {
        public static HashSet<KeyCode> keys = new(); // down in this frame, set by the host
        public static Dictionary<string, float> axes = new();
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => keys.Contains(KeyCode.Mouse0 + button);
        /// <summary>
        /// An axis never set gives 0 here; Unity throws for an axis missing from its input
        /// settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Mathf { public static float Abs(float f) => Math.Abs(f); }
    /// <summary>
    /// Settable here so the host can change the frame length; in Unity, deltaTime is read-only.
    /// </summary>
    public static class Time { public static float deltaTime = 1 / 60f, timeScale = 1, fixedDeltaTime = 0.02f; }

    public record struct Color(float r, float g, float b)
    {
        public static Color red => new(1, 0, 0);
        public static Color yellow => new(1, 1, 0);
        public static Color green => new(0, 1, 0);
    }

    public class Material { public Color color; }

    public static class PlayerPrefs
    {
        static Dictionary<string, float> floats = new();
        public static void SetFloat(string key, float value) => floats[key] = value;
        /// <summary>
        /// Values live in memory only and Engine.Reset does not clear them, unlike Unity, which
        /// keeps them between runs.
        /// </summary>
        public static float GetFloat(string key) => floats.GetValueOrDefault(key);
    }

    public static class Application
    {
        public static string loadedLevelName;
        internal static string next;
        public static void LoadLevel(string name) => next = name;
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active;
        public static SocialPlatforms.ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }

    public static class Engine // the host's side: what Unity does between the scripts
    {
        public static List<GameObject> objects = new();
        internal static List<(MonoBehaviour target, string method, float time)> invokes = new();
        internal static float time, fixedTime;
        public static Action<string> sceneLoader; // builds a level's objects, as its scene file would

        public static void Reset()
        {
            objects.Clear(); invokes.Clear(); Input.keys.Clear(); Input.axes.Clear();
            time = fixedTime = 0; Time.deltaTime = 1 / 60f; Social.Active = null;
        }

        // One frame: Start where not yet run, the physics steps due by its end (trigger messages), Update, due Invokes, buttons, then a level load.
        public static void Frame(Action physics, Action buttons)
        {
            var all = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var m in all.Where(m => !m.started)) { m.started = true; Call(m, "Start"); }
            for (; fixedTime + Time.fixedDeltaTime <= time + Time.deltaTime; fixedTime += Time.fixedDeltaTime) physics?.Invoke();
            foreach (var m in all) Call(m, "Update");
            time += Time.deltaTime;
            foreach (var i in invokes.Where(i => i.time <= time).ToList())
            {
                invokes.Remove(i);
                if (objects.Contains(i.target.gameObject)) Call(i.target, i.method);
            }
            buttons?.Invoke();
            Input.keys.Clear();
            if (Application.next == null) return;
            objects.RemoveAll(o => !o.keep);
            Application.loadedLevelName = Application.next;
            Application.next = null;
            sceneLoader(Application.loadedLevelName);
        }

        internal static void Call(object target, string method, object arg = null) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, arg == null ? null : new[] { arg });
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public static Material defaultGraphicMaterial = new(); // shared by every Text without its own
        public string text;
        public Color color;
        public Material material => defaultGraphicMaterial;
    }
}
