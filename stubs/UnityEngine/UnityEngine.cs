// A stand-in for the Unity engine's API, not the engine itself: only the members that the scripts
// in src/ call, plus what a host needs to build a scene in code and run the engine's frame loop
// (Engine). Nothing is rendered, and sound comes out as lines of text on standard output.
using System;
using System.Collections;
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
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            // Unity calls Awake, and OnEnable where the script has it, as soon as AddComponent
            // adds a script, but this stub calls neither here and never does so later.
            if (component is MonoBehaviour script) Engine.unstarted.Add(script);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public Component[] GetComponents(Type type) => components.Where(type.IsInstanceOfType).ToArray();

        /// <summary>Calls methodName on each script of this object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A message that no script on the object has does nothing here, while Unity by default
            // logs an error when a SendMessage finds no receiver.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public Component[] GetComponents(Type type) => gameObject.GetComponents(type);
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);
    }

    public class Collider : Component
    {
    }

    public class Camera : Component
    {
        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera").SelectMany(o => o.components).OfType<Camera>().FirstOrDefault();

        /// <summary>
        /// The ray always starts at the camera's position and points along +z, whatever screen
        /// point is passed, while Unity derives the ray from that point and the camera's
        /// projection.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, new Vector3(0, 0, 1));
    }

    public class AudioClip
    {
        public string name;
    }

    /// <summary>Stands in for the sound device: Play writes a line instead of sounding.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;

        public void Play() => Console.WriteLine(FormattableString.Invariant($"{gameObject.name} plays {clip?.name} at volume {volume:0.00}, pitch {pitch:0.00}"));
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class ControllerColliderHit
    {
        public GameObject gameObject;
    }

    public class Terrain : Component
    {
        public static Terrain activeTerrain => Engine.objects.SelectMany(o => o.components).OfType<Terrain>().FirstOrDefault();

        public TerrainData terrainData;
    }

    public class TerrainData
    {
        public Vector3 size;
        public int alphamapResolution;
        float[,,] alphamaps;

        public int alphamapWidth => alphamapResolution;
        public int alphamapHeight => alphamapResolution;

        /// <summary>The weight of each layer as [y, x, layer]; a cell outside the map throws.</summary>
        public float[,,] GetAlphamaps(int x, int y, int width, int height)
        {
            float[,,] map = new float[height, width, alphamaps.GetLength(2)];
            Copy(alphamaps, x, y, map, 0, 0, width, height);
            return map;
        }

        public void SetAlphamaps(int x, int y, float[,,] map)
        {
            alphamaps ??= new float[alphamapResolution, alphamapResolution, map.GetLength(2)];
            Copy(map, 0, 0, alphamaps, x, y, map.GetLength(1), map.GetLength(0));
        }

        static void Copy(float[,,] source, int sourceX, int sourceY, float[,,] target, int targetX, int targetY, int width, int height)
        {
            for (int i = 0; i < height; i++)
                for (int j = 0; j < width; j++)
                    for (int layer = 0; layer < target.GetLength(2); layer++)
                        target[targetY + i, targetX + j, layer] = source[sourceY + i, sourceX + j, layer];
        }
    }

    public enum KeyCode
    {
        None, A, D, E, F, I, K, R, S, V, W, UpArrow, DownArrow, LeftArrow, RightArrow, LeftShift,
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
        static readonly Dictionary<string, KeyCode[]> buttons = new Dictionary<string, KeyCode[]>
        {
            ["Horizontal"] = new[] { KeyCode.A, KeyCode.D, KeyCode.LeftArrow, KeyCode.RightArrow },
            ["Vertical"] = new[] { KeyCode.W, KeyCode.S, KeyCode.UpArrow, KeyCode.DownArrow },
        };

        /// <summary>
        /// This stub always gives the zero vector, while Unity gives the pointer's current position
        /// in pixels.
        /// </summary>
        public static Vector3 mousePosition => new Vector3();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);

        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && last.Contains(key);

        public static bool GetButton(string buttonName) => buttons[buttonName].Any(held.Contains);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);

        public static float Range(float minInclusive, float maxInclusive) =>
            (float)(minInclusive + (maxInclusive - minInclusive) * (generator.Next(int.MaxValue) / (double)(int.MaxValue - 1)));
    }

    /// <summary>
    /// The engine's frame loop: no Unity API, but what the host calls to start and update the scene.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static List<(IEnumerator routine, float wait)> coroutines = new List<(IEnumerator, float)>();

        /// <summary>
        /// Runs one frame of deltaTime seconds with these keys held: Start on each script added since
        /// the last frame, Update on every script in the order added, then the coroutines that are due.
        /// </summary>
        public static void Frame(float deltaTime, params KeyCode[] keys)
        {
            Time.deltaTime = deltaTime;
            Input.last = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            List<(IEnumerator, float)> started = new List<(IEnumerator, float)>();
            foreach (MonoBehaviour script in unstarted.ToList())
            {
                unstarted.Remove(script);
                scripts.Add(script);
                if (Call(script, "Start") is IEnumerator routine) Step(routine, started);
            }
            foreach (MonoBehaviour script in scripts.ToList()) Call(script, "Update");
            List<(IEnumerator, float)> next = new List<(IEnumerator, float)>();
            foreach ((IEnumerator routine, float wait) in coroutines)
            {
                if (wait - deltaTime > 0) next.Add((routine, wait - deltaTime));
                else Step(routine, next);
            }
            coroutines = next.Concat(started).ToList();
        }

        /// <summary>Empties the scene, for tests.</summary>
        public static void Clear()
        {
            objects.Clear();
            unstarted.Clear();
            scripts.Clear();
            coroutines.Clear();
            Input.held.Clear();
            Input.last.Clear();
        }

        /// <summary>
        /// GetMethod with only a name finds public methods only, so a private Start, Update or
        /// message method is never called, unlike Unity, which calls them whatever their access.
        /// </summary>
        internal static object Call(MonoBehaviour script, string methodName, params object[] arguments) =>
            script.GetType().GetMethod(methodName)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);

        /// <summary>Runs a coroutine to its next yield; it waits a frame, or as long as a WaitForSeconds says.</summary>
        static void Step(IEnumerator routine, List<(IEnumerator, float)> into)
        {
            if (routine.MoveNext()) into.Add((routine, routine.Current is WaitForSeconds wait ? wait.seconds : 0));
        }
    }
}
