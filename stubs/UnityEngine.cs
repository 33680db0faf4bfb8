// Stand-in for the Unity engine (UnityEngine), a host that is not rebuilt here: only what the game's
// scripts and the player call. Nothing is drawn or heard; physics is spheres, rays and velocities.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o) => o is not null && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        /// <summary>
        /// In this stub, a destroyed object equals null, as it does in Unity.
        /// </summary>
        public static bool operator ==(Object a, Object b) => !(Alive(a) || Alive(b)) || ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        // Clones a GameObject with its components (fields copied) at that pose.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            // Only the object's own components are copied, member by member. Children are not
            // cloned here, unlike Unity, which copies the whole hierarchy.
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
            foreach (var c in source.components.Where(c => c is not Transform))
            {
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                if (copy is MonoBehaviour b) b.awoken = b.started = false;
                clone.components.Add(copy);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Host.AwakeAll();
            return clone as T;
        }

        /// <summary>
        /// A component passed in fails the cast and throws here, unlike Unity, which removes just
        /// that component. The object's children are not destroyed either, unlike Unity.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Host.Later(t, null, ((GameObject)obj).Kill);
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, keep;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            active = value;
            Host.AwakeAll();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Itself first, then up through its parents.
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Host.AwakeAll();
            return c;
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        internal void Kill()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            Host.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Changing enabled calls no OnEnable or OnDisable here, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.Later(time, this, () => Host.Call(this, methodName));
        /// <summary>
        /// Each yield waits exactly one frame, whatever is yielded. Unity, unlike this stub,
        /// honours WaitForSeconds and nested coroutines.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.Run(this, routine);
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Call(this, methodName));
        public static void print(object message) => Debug.Log(message);
    }

    // Children keep their world pose: the hierarchy serves activity and GetComponentInParent only.
    public sealed class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent { get; private set; }
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public void SetParent(Transform p) => parent = p;
        public void LookAt(Transform target) => forward = target.position - position;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float sqrMagnitude => Dot(this, this);
        public float magnitude => (float)Math.Sqrt(sqrMagnitude);
        public Vector3 normalized => this / magnitude;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    }

    // Held as Euler angles in degrees: the scripts only build, read and apply rotations.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => default;
        public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };

        public static Quaternion LookRotation(Vector3 forward)
        {
            var d = forward.normalized;
            return Euler(-(float)Math.Asin(d.y) / Mathf.Deg2Rad, (float)Math.Atan2(d.x, d.z) / Mathf.Deg2Rad, 0);
        }

        // Rotates about z, then x, then y, as Unity does.
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var e = q.eulerAngles * Mathf.Deg2Rad;
            float c = (float)Math.Cos(e.z), s = (float)Math.Sin(e.z);
            v = new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
            c = (float)Math.Cos(e.x); s = (float)Math.Sin(e.x);
            v = new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c);
            c = (float)Math.Cos(e.y); s = (float)Math.Sin(e.y);
            return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);

        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 540) % 360 - 180;
            return a + delta * Clamp(t, 0, 1);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime = 0.02f;
        /// <summary>
        /// Nothing reads timeScale here. Time.time and deltaTime keep running at 0, unlike Unity,
        /// where scaled time stops.
        /// </summary>
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.key == key;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main => Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        public Ray ScreenPointToRay(Vector3 p)
        {
            float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            var d = new Vector3((2 * p.x / Screen.width - 1) * h * Screen.width / Screen.height, (2 * p.y / Screen.height - 1) * h, 1);
            return new Ray(transform.position, transform.rotation * d.normalized);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 point;
    }

    // Every collider is a sphere of its radius around its object; a capsule too.
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public float radius = 0.5f;
    }

    public class SphereCollider : Collider { }

    public class CapsuleCollider : Collider { }

    /// <summary>
    /// No gravity acts here, unlike Unity, where a Rigidbody falls by default.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        /// <summary>
        /// The force changes velocity at once, not at the next physics step as in Unity.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force / mass * Time.deltaTime;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // The nearest enabled, non-trigger collider that the ray enters within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = maxDistance;
            foreach (var c in Host.Live<Collider>().Where(c => c.enabled && !c.isTrigger))
            {
                var o = c.transform.position - ray.origin;
                float along = Vector3.Dot(o, ray.direction), off = o.sqrMagnitude - along * along;
                if (off > c.radius * c.radius) continue;
                float t = along - (float)Math.Sqrt(c.radius * c.radius - off);
                if (t < 0 || t > best) continue;
                best = t;
                hit = new RaycastHit { transform = c.transform, point = ray.origin + ray.direction * t };
            }
            return hit.transform != null;
        }

        // One fixed step: bodies move by their velocity, then colliders that begin to overlap a trigger
        // tell the scripts of both objects.
        internal static void Step()
        {
            foreach (var body in Host.Live<Rigidbody>()) body.transform.position += body.velocity * Time.deltaTime;
            var all = Host.Live<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    float reach = a.radius + b.radius;
                    // Trigger contacts fire without any Rigidbody here, unlike Unity, which needs
                    // one on either object. Only enter is reported: no OnTriggerStay or
                    // OnTriggerExit.
                    if (!(a.isTrigger || b.isTrigger) || (a.transform.position - b.transform.position).sqrMagnitude > reach * reach) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Enter(a, b);
                    Enter(b, a);
                }
            touching = now;
        }

        static void Enter(Collider to, Collider other)
        {
            foreach (var script in to.gameObject.components.OfType<MonoBehaviour>()) Host.Call(script, "OnTriggerEnter", other);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public enum PlayMode { StopSameLayer, StopAll }

    public class Animation : Behaviour
    {
        string playing;
        /// <summary>
        /// The clip stays "playing" for good here, unlike Unity, where IsPlaying turns false when
        /// the clip ends.
        /// </summary>
        public void CrossFade(string animation, float fadeLength, PlayMode mode) => playing = animation;
        public bool IsPlaying(string animation) => playing == animation;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Material : Object { }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    // Linear between its keys, held beyond the first and the last.
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public float Evaluate(float time)
        {
            int i = Array.FindIndex(keys, k => k.time > time);
            if (i < 0) return keys[keys.Length - 1].value;
            if (i == 0) return keys[0].value;
            Keyframe a = keys[i - 1], b = keys[i];
            return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    // Kept in a file in the working directory, as a device keeps them between runs.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll() => File.Delete(FileName);
    }

    // The player's log, Player.log in the working directory.
    public static class Debug
    {
        public static void Log(object message) => File.AppendAllText(Host.Log, message + "\n");
    }

    public static class Application
    {
        public static int loadedLevel => Host.loaded;
        public static void LoadLevel(int index) => Host.pending = index;
        public static void Quit() => Host.quit = true;
        public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
    }

    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        internal int scene;
    }

    // The engine's side of the frame loop and the scene loads, which the host program drives.
    public static class Host
    {
        public const string Log = "Player.log";
        public static string[] scenes;
        public static Action<string> build;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static KeyCode key;
        public static bool quit;
        internal static int loaded, pending = -1;
        internal static AsyncOperation loading;
        static bool building;
        static readonly List<(float at, MonoBehaviour owner, Action act)> later = new List<(float, MonoBehaviour, Action)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        static List<(MonoBehaviour owner, IEnumerator routine)> resuming = routines.ToList();

        // A fresh start: nothing kept, an empty log, the first scene.
        public static void Boot()
        {
            objects.ToList().ForEach(o => o.Kill());
            later.Clear();
            routines.Clear();
            Time.time = 0;
            pending = -1;
            quit = false;
            loading = null;
            File.WriteAllText(Log, "");
            Load(0);
        }

        static void Load(int index)
        {
            objects.Where(o => !o.keep).ToList().ForEach(o => o.Kill());
            loaded = index;
            building = true;
            build(scenes[index]);
            building = false;
            AwakeAll();
        }

        public static void Frame()
        {
            Each("FixedUpdate");
            Physics.Step();
            Each("Update");
            foreach (var l in later.Where(l => l.at <= Time.time).ToList())
            {
                later.Remove(l);
                if (l.owner?.destroyed != true) l.act();
            }
            // Those started before this frame resume once, after the updates.
            foreach (var r in resuming)
                if (r.owner.destroyed || !r.routine.MoveNext()) routines.Remove(r);
            Each("LateUpdate");
            Time.time += Time.deltaTime;
            if (loading != null && (loading.progress += 0.25f) >= 1)
            {
                loading.isDone = true;
                pending = loading.scene;
                loading = null;
            }
            if (pending >= 0)
            {
                int next = pending;
                pending = -1;
                Load(next);
            }
            resuming = routines.ToList();
        }

        // Start comes before a behaviour's first update; only enabled behaviours on active objects run.
        static void Each(string method)
        {
            foreach (var b in Live<MonoBehaviour>().Where(b => b.enabled))
            {
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
                Call(b, method);
            }
        }

        internal static void AwakeAll()
        {
            if (building) return;
            foreach (var b in Live<MonoBehaviour>().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        internal static IEnumerable<T> Live<T>() =>
            objects.ToList().Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>().ToList());

        internal static object Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(target, m.GetParameters().Length == 0 ? null : args);
        }

        internal static void Later(float delay, MonoBehaviour owner, Action act) => later.Add((Time.time + delay, owner, act));

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) => Application.LoadLevel(Array.IndexOf(Host.scenes, name));

        // Its progress rises over a few frames; then the scene is in.
        public static AsyncOperation LoadSceneAsync(string name) => Host.loading = new AsyncOperation { scene = Array.IndexOf(Host.scenes, name) };
    }
}
