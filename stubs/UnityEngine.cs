// Stand-in for the Unity engine: just the members the game's scripts use, each working for real
// so that the scripts run without Unity. Engine.cs plays the engine's part in a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        public static void Destroy(Object obj)
        {
            if (obj) Engine.doomed.Add(obj);
        }

        public static Object FindObjectOfType(Type type) =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        /// <summary>
        /// Any string can be set as a tag here, whereas Unity throws when the tag is not defined in
        /// the project.
        /// </summary>
        public string tag = "Untagged";
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here; unlike Unity, no OnEnable or OnDisable message is sent.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public bool CompareTag(string value) => tag == value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// A tag that no active object carries gives null here, even if it was never defined,
        /// whereas Unity throws for a tag missing from its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
        public bool isActiveAndEnabled => enabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            if (coroutine.Step()) Engine.coroutines.Add(coroutine);
            return coroutine;
        }

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>
    /// Keeps world position and rotation only; children do not follow their parent's moves.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void LookAt(Transform target)
        {
            var direction = target.position - position;
            if (direction.magnitude > 1e-5f) rotation = Quaternion.LookRotation(direction);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##})");
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            axis = axis.normalized;
            float half = angle * Mathf.Deg2Rad / 2, sin = MathF.Sin(half);
            return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(half));
        }

        // Unity's order: z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

        public static Quaternion LookRotation(Vector3 forward)
        {
            forward = forward.normalized;
            return Euler(-MathF.Asin(Math.Clamp(forward.y, -1, 1)) * Mathf.Rad2Deg, MathF.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0);
        }

        public Vector3 eulerAngles => new Vector3(
            Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
            Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
            Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

        static float Degrees(float radians) => (radians * Mathf.Rad2Deg % 360 + 360) % 360;

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var axis = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(axis, v) * 2;
            return v + t * q.w + Vector3.Cross(axis, t);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
        public static float Floor(float f) => MathF.Floor(f);
        public static int FloorToInt(float f) => (int)MathF.Floor(f);
        public static float Max(float a, float b) => MathF.Max(a, b);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// Only these keys exist here, unlike Unity's KeyCode, which has a member for every key, so any
    /// other name fails to parse in the press command.
    /// </summary>
    public enum KeyCode { Space, B, C, J, N, O, P, Escape }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        internal static void NextFrame(KeyCode[] keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !held.Contains(key);
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        /// <summary>
        /// OpenURL only logs the address, whereas Unity opens it in the system browser.
        /// </summary>
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    /// <summary>
    /// Kept in PlayerPrefs.txt in the working directory, one key=value a line.
    /// </summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";

        /// <summary>
        /// The file is read again on every call, and each SetInt rewrites it at once, whereas Unity
        /// keeps the values in memory and writes them on Save or when the player quits.
        /// </summary>
        static Dictionary<string, string> Read()
        {
            var prefs = new Dictionary<string, string>();
            if (System.IO.File.Exists(File))
                foreach (var line in System.IO.File.ReadAllLines(File).Where(l => l.Contains('=')))
                    prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            return prefs;
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            Read().TryGetValue(key, out var value) && int.TryParse(value, out var number) ? number : defaultValue;

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value.ToString();
            System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard error, apart from the replies Program writes to standard output,
        /// whereas Unity sends them to its console and log file.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal int frame;
        internal float wait;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>
        /// Runs to the next yield; false once the routine has ended.
        /// </summary>
        internal bool Step()
        {
            if (!routine.MoveNext()) return false;
            frame = Engine.frame;
            // Only WaitForSeconds delays the routine; any other yielded value, a yielded Coroutine
            // included, resumes it on the next frame, whereas Unity waits for a yielded Coroutine
            // to finish.
            wait = routine.Current is WaitForSeconds seconds ? seconds.seconds : 0;
            return true;
        }
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>
        /// Only the values are recorded here and no state machine runs; an unknown name is stored
        /// as given, whereas Unity warns that the parameter does not exist.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class Animation : Behaviour
    {
        public string playing;
        /// <summary>
        /// Only the name is recorded here and nothing plays; an unknown animation is kept as given,
        /// whereas Unity reports that it could not be found.
        /// </summary>
        public void CrossFade(string animation) => playing = animation;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A box of the given size around its object's position, turned with nothing.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData;
    }

    /// <summary>
    /// A new terrain is painted all in its first layer.
    /// </summary>
    public class TerrainData
    {
        float[,,] alphamaps;

        public TerrainData(int width, int height, int layers)
        {
            alphamaps = new float[width, height, layers];
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    alphamaps[x, y, 0] = 1;
        }

        public int alphamapWidth => alphamaps.GetLength(0);
        public int alphamapHeight => alphamaps.GetLength(1);
        public int alphamapLayers => alphamaps.GetLength(2);

        public float[,,] GetAlphamaps(int x, int y, int width, int height)
        {
            var map = new float[width, height, alphamapLayers];
            Copy(alphamaps, x, y, map, 0, 0, width, height);
            return map;
        }

        public void SetAlphamaps(int x, int y, float[,,] map) => Copy(map, 0, 0, alphamaps, x, y, map.GetLength(0), map.GetLength(1));

        static void Copy(float[,,] from, int fx, int fy, float[,,] to, int tx, int ty, int width, int height)
        {
            for (int i = 0; i < width; i++)
                for (int j = 0; j < height; j++)
                    for (int layer = 0; layer < from.GetLength(2); layer++)
                        to[tx + i, ty + j, layer] = from[fx + i, fy + j, layer];
        }
    }

    public class AudioClip : Object { }

    /// <summary>
    /// There is no sound device here: a clip played is not heard.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}
