// A plain stand-in for the Unity engine, which can't be had here: only the members that the
// game's scripts use, plus what a host needs to build a scene and run frames (Engine). Each does
// the engine's work in its plainest form: frames, messages, coroutines, triggers and gravity on
// box colliders, raycasts from the screen, and PlayerPrefs kept in a plain file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { Escape }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    /// <summary>A ray from the camera, looking forward along z.</summary>
    public struct Ray { public Vector3 origin; }

    public struct RaycastHit { public Transform transform; }

    public struct Touch { public TouchPhase phase; public Vector2 position, deltaPosition; }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Sign(float f) => f >= 0 ? 1 : -1;
        /// <summary>
        /// For a negative t the C# remainder stays negative, so the result differs from Unity's,
        /// which wraps t into range first: t -1 with length 2 gives -1 here and 1 in Unity.
        /// </summary>
        public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    /// <summary>What the host feeds for the frame: the touches and the keys held.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }

    public static class Debug
    {
        /// <summary>Every line logged since the scene was built.</summary>
        public static List<string> lines = new List<string>();
        public static void Log(object message) { lines.Add("" + message); Console.WriteLine(message); }
    }

    /// <summary>Ints kept as key=value lines in a plain file, so they outlive a launch.</summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";
        static Dictionary<string, int> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value)
        {
            var all = Read();
            all[key] = value;
            File.WriteAllLines(path, all.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>Level loads are recorded for the host, which builds the level asked for.</summary>
    public static class Application
    {
        public static string levelRequested;
        public static bool quit;
        public static void LoadLevel(string name) { levelRequested = name; Debug.Log("LoadLevel " + name); }
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void Quit() { quit = true; Debug.Log("Quit"); }
    }

    /// <summary>A plain stand-in of the Android activity: a call is only printed.</summary>
    public class AndroidJavaObject
    {
        readonly string name;
        public AndroidJavaObject(string name) { this.name = name; }
        public void Call(string method, params object[] args) => Debug.Log("Android " + name + "." + method);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string field) => (T)(object)new AndroidJavaObject(field);
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Object
    {
        static int count;
        internal readonly int id = count++;
        internal GameObject owner;
        string ownName;
        public string name { get => owner == null ? ownName : owner.ownName; set { if (owner == null) ownName = value; else owner.ownName = value; } }
        public GameObject gameObject => owner;
        public Transform transform => owner.GetComponent<Transform>();
        public Animation animation => owner.GetComponent<Animation>();
        public AudioSource audio => owner.GetComponent<AudioSource>();
        public Renderer renderer => owner.GetComponent<Renderer>();
        public GUIText guiText => owner.GetComponent<GUIText>();
        public GUIElement guiElement => owner.GetComponent<GUIElement>();

        public static void Destroy(Object obj) => Destroy(obj, 0);
        /// <summary>
        /// Destroying a component here removes its whole object, with its children, once Time.time
        /// reaches the delay, unlike Unity, which removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t) => Engine.doomed.Add((Time.time + t, obj.gameObject));
        public static void DestroyObject(Object obj) => Destroy(obj);

        /// <summary>Clones a template with its components and their field values, and loads it.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)");
            // Only the template's own components are copied, and shallowly: children are not
            // cloned and fields pointing into the template still point at it, unlike Unity, which
            // clones the whole hierarchy and redirects such references to the copy.
            foreach (var c in original.gameObject.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)c.MemberwiseClone();
                copy.owner = clone;
                clone.components.Add(copy);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Load(clone);
            return original is Transform ? clone.transform : clone;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool loaded;
        public GameObject(string name)
        {
            owner = this;
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { owner = this };
            components.Add(c);
            // On an object not yet loaded, Awake and OnEnable wait for the next Frame, unlike
            // Unity, which calls them from AddComponent on an active object.
            if (loaded) Engine.Load(c);
            return c;
        }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public Component[] GetComponentsInChildren(Type type) =>
            components.Where(type.IsInstanceOfType).Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren(type))).ToArray();
    }

    public class Component : Object { }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }
        public Vector3 position
        {
            // The parent's rotation and scale are ignored: world position is just the parent's
            // position plus localPosition, unlike Unity.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public Transform root => parent == null ? this : parent.root;
        /// <summary>
        /// Moves along the world axes whatever the rotation, unlike Unity, whose Translate moves
        /// along the object's own axes by default.
        /// </summary>
        public void Translate(Vector3 v) => position = position + v;
        public void DetachChildren() { foreach (var c in children.ToArray()) c.parent = null; }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool started;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (gameObject.loaded) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine_Auto(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, body = routine });
        public void Invoke(string method, float time) => Engine.invokes.Add((Time.time + time, this, method));
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera counts as main here, unlike Unity, which picks the camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.enabled);
        /// <summary>Screen pixels are world x and y; the ray looks forward from the camera's z.</summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = new Vector3(position.x, position.y, transform.position.z) };
    }

    public class Renderer : Component { public bool enabled = true; }
    public class GUIElement : Behaviour { }
    public class GUIText : GUIElement { public string text; }
    public class TextMesh : Component { public string text; }
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public float volume = 1;
        public AudioClip clip;
        /// <summary>The names of the clips played so far, each followed by a space.</summary>
        public string played = "";
        public void PlayOneShot(AudioClip clip) => played += clip?.name + " ";
        public void Play() => PlayOneShot(clip);
    }

    public class Animation : Component
    {
        /// <summary>The clip last played or crossfaded, and the one queued after it.</summary>
        public string clip, queued;
        /// <summary>
        /// Stays true once any clip has played, since nothing ever ends a clip, unlike Unity, where
        /// it turns false when playback ends; CrossFade also switches at once, and a queued clip
        /// never starts.
        /// </summary>
        public bool isPlaying => clip != null;
        public void Play(string name) { clip = name; queued = null; }
        public void CrossFade(string name, float fadeLength) => Play(name);
        public void PlayQueued(string name) => queued = name;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 center, size = new Vector3(1, 1, 1);
        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;
        internal bool Overlaps(Collider o)
        {
            const float e = 0.01f;
            Vector3 a = min, b = max, c = o.min, d = o.max;
            return a.x <= d.x + e && c.x <= b.x + e && a.y <= d.y + e && c.y <= b.y + e && a.z <= d.z + e && c.z <= b.z + e;
        }
    }

    public class BoxCollider : Collider { }

    /// <summary>Falls under gravity until its object's solid collider rests on another solid one.</summary>
    public class Rigidbody : Component { internal float fall; }

    public class Collision { public GameObject gameObject; }

    public static class Physics
    {
        /// <summary>Hits the nearest collider that the forward ray from the screen point passes.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            var o = ray.origin;
            var c = Engine.Live<Collider>().Where(c => c.min.x <= o.x && o.x <= c.max.x && c.min.y <= o.y && o.y <= c.max.y && c.max.z >= o.z)
                .OrderBy(c => c.min.z).FirstOrDefault();
            hit = new RaycastHit { transform = c?.transform };
            return c != null;
        }
    }

    /// <summary>The host's side of the engine: the scene's objects, and one call a frame.</summary>
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float wait; }

        /// <summary>The scene's live objects, in creation order.</summary>
        public static List<GameObject> objects = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        internal static List<(float at, MonoBehaviour owner, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        internal static List<(float at, GameObject obj)> doomed = new List<(float, GameObject)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Empties the scene, ready for the host to build the next one.</summary>
        public static void Clear()
        {
            objects.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear(); contacts.Clear(); Debug.lines.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Application.levelRequested = null;
            Application.quit = false;
        }

        /// <summary>Takes an object out of the scene as a template (a prefab): it gets no messages.</summary>
        public static void Prefab(GameObject template) => objects.Remove(template);

        internal static IEnumerable<T> Live<T>() where T : Component => objects.SelectMany(o => o.components.OfType<T>());

        internal static void Load(GameObject obj)
        {
            obj.loaded = true;
            foreach (var c in obj.components.ToArray()) Load(c);
        }

        internal static void Load(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            Send(b, "Main");
            Send(b, "Awake");
            if (b.enabled) Send(b, "OnEnable");
        }

        /// <summary>Calls a script's method by name, if it has one; one that returns IEnumerator runs as a coroutine.</summary>
        internal static void Send(Component c, string method, params object[] args)
        {
            if (!(c is MonoBehaviour b)) return;
            var key = (b.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return;
            if (m.Invoke(b, args) is IEnumerator routine) b.StartCoroutine_Auto(routine);
        }

        internal static void Step(Routine r)
        {
            if (!r.body.MoveNext()) { routines.Remove(r); return; }
            r.wait = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            if (!routines.Contains(r)) routines.Add(r);
        }

        /// <summary>Runs one frame of the given seconds (scaled by Time.timeScale).</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var o in objects.Where(o => !o.loaded).ToArray()) Load(o);
            var waiting = routines.ToArray();
            foreach (var b in Live<MonoBehaviour>().Where(b => b.enabled && !b.started).ToArray())
            {
                b.started = true;
                Send(b, "Start");
            }
            Gravity();
            Contacts();
            foreach (var b in Live<MonoBehaviour>().ToArray())
                if (b.enabled && b.started) Send(b, "Update");
            foreach (var r in waiting)
                if (!objects.Contains(r.owner.gameObject)) routines.Remove(r);
                else if (Time.time >= r.wait) Step(r);
            foreach (var i in invokes.Where(i => Time.time >= i.at).ToArray())
            {
                invokes.Remove(i);
                if (objects.Contains(i.owner.gameObject)) Send(i.owner, i.method);
            }
            foreach (var d in doomed.Where(d => Time.time >= d.at).ToArray())
            {
                doomed.Remove(d);
                Remove(d.obj.transform);
            }
        }

        static void Remove(Transform t)
        {
            objects.Remove(t.gameObject);
            foreach (var c in t.children) Remove(c);
        }

        static void Gravity()
        {
            foreach (var body in Live<Rigidbody>())
            {
                body.fall -= 9.81f * Time.deltaTime;
                body.transform.Translate(new Vector3(0, body.fall * Time.deltaTime, 0));
                foreach (var c in body.gameObject.components.OfType<Collider>().Where(c => !c.isTrigger))
                    foreach (var ground in Live<Collider>().Where(g => !g.isTrigger && g.transform.root != c.transform.root && c.Overlaps(g)))
                        if (c.min.y - body.fall * Time.deltaTime >= ground.max.y - 0.01f)
                        {
                            body.transform.Translate(new Vector3(0, ground.max.y - c.min.y, 0));
                            body.fall = 0;
                        }
            }
        }

        /// <summary>Sends OnTriggerEnter or OnCollisionEnter to both sides of each pair of colliders that begin to overlap.</summary>
        static void Contacts()
        {
            var all = Live<Collider>().ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if (all[i].transform.root != all[j].transform.root && all[i].Overlaps(all[j]))
                        now.Add(all[i].id < all[j].id ? (all[i], all[j]) : (all[j], all[i]));
            foreach (var (a, b) in now.Except(contacts).ToArray())
            {
                // Any overlapping pair gets these messages here, with or without a Rigidbody on
                // either side, unlike Unity, which sends them only when one side has one.
                bool trigger = a.isTrigger || b.isTrigger;
                foreach (var (self, other) in new[] { (a, b), (b, a) })
                    foreach (var c in self.gameObject.components.ToArray())
                        if (trigger) Send(c, "OnTriggerEnter", other);
                        else Send(c, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
            }
            contacts = now;
        }
    }
}
