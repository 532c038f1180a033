// Stand-in for the Unity engine (UnityEngine): not the engine, only the members the game calls, plus the host's part
// that example/ and tests/ drive: a frame loop on a fixed, simulated frame length, scenes registered by name and build
// index, and the list of live objects. Nothing is drawn: the host prints what the widgets hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object counts as false.
        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        // Copies a GameObject with its children and components; references inside the copy point into the copy.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unity also takes a component, clones its GameObject and returns the copied
            // component; this stub casts the original to GameObject, so anything else throws
            // InvalidCastException.
            var map = new Dictionary<Object, Object>();
            var go = Copy((GameObject)original, map);
            foreach (var o in map.Values) Remap(o, map);
            go.name = original.name + "(Clone)";
            go.keep = false;
            go.transform.p = null;
            go.transform.localPosition = position;
            go.transform.localRotation = rotation;
            Host.Wake(go);
            return go;
        }

        static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
        {
            var go = (GameObject)src.MemberwiseClone();
            map[src] = go;
            Host.objects.Add(go);
            go.transform = Clone(src.transform, map);
            go.components = src.components.Select(c => Clone(c, map)).ToList();
            go.transform.children = src.transform.children.Select(t => Copy(t.gameObject, map).transform).ToList();
            return go;
        }

        static T Clone<T>(T c, Dictionary<Object, Object> map) where T : Component
        {
            var k = (T)c.MemberwiseClone();
            k.awake = k.live = k.started = false;
            return (T)(map[c] = k);
        }

        static void Remap(object o, Dictionary<Object, Object> map)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(o);
                    if (v is Object r && map.TryGetValue(r, out var n)) f.SetValue(o, n);
                    if (v is not Array a) continue;
                    a = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++)
                        if (a.GetValue(i) is Object e && map.TryGetValue(e, out n)) a.SetValue(n, i);
                    f.SetValue(o, a);
                }
        }

        /// <summary>
        /// Unity defers destruction until the current frame's update is over and also takes a
        /// single component; this stub tears the whole GameObject down at once, and anything but a
        /// GameObject throws InvalidCastException.
        /// </summary>
        public static void Destroy(Object obj) => Host.Kill((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true, keep;
        public Transform transform;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (!transform.p || transform.p.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Host.Wake(this);
            else Host.Sleep(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Host.Wake(this);
            return c;
        }

        // Calls the method on every component, the value converted to its parameter's type.
        public void SendMessage(string methodName, object value = null)
        {
            // Unlike Unity, which passes the value as it is, a string such as "1" reaches an int
            // parameter here as 1; a missing receiver is only logged, where Unity reports an
            // error.
            var args = value == null ? new object[0] : new[] { value };
            bool received = false;
            foreach (var c in components.ToArray()) received |= c.Call(methodName, args);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Matches the whole name only; Unity's Find also follows paths written with '/'.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awake, live, started;
        public Transform transform => gameObject.transform;

        // Finds the method as Unity finds a message: private ones too, the most derived class first.
        internal bool Call(string method, params object[] args)
        {
            for (var t = GetType(); t != typeof(Component); t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                var ps = m.GetParameters();
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null,
                    args.Select((a, i) => Convert.ChangeType(a, ps[i].ParameterType, CultureInfo.InvariantCulture)).ToArray(), null);
                return true;
            }
            return false;
        }
    }

    public class Transform : Component
    {
        internal Transform p;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = Vector3.one;

        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation.eulerAngles = value; }
        // A plain stand-in: positions add up along the parents, rotations are not composed.
        public Vector3 position { get => p ? p.position + localPosition : localPosition; set => localPosition = p ? value - p.position : value; }
        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public Transform parent { get => p; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent)
        {
            var world = position;
            p?.children.Remove(this);
            p = parent;
            p?.children.Add(this);
            position = world;
        }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = this };
            if (routine.MoveNext()) Host.coroutines.Add(c);
            else c.done = true;
            return c;
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.timers.Add(new Host.Timer { owner = this, name = methodName, at = Time.time + time, rate = repeatRate, act = () => Call(methodName) });

        public void CancelInvoke(string methodName) => Host.timers.RemoveAll(t => t.owner == this && t.name == methodName);
    }

    public class Collider : Component { public bool enabled = true; }

    public class AudioSource : Component
    {
        public bool isPlaying;
        /// <summary>
        /// There is no clip and no end: isPlaying stays true until Stop, where Unity clears it once
        /// a non-looping clip finishes.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener { public static bool pause; }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public byte[] GetRawTextureData() => new byte[width * height * 4];
    }

    public class Sprite : Object { public Texture2D texture; }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3();
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Time
    {
        public static float time, deltaTime, unscaledDeltaTime, realtimeSinceStartup, timeScale = 1f;
    }

    public class YieldInstruction { public virtual bool keepWaiting => false; }
    public class WaitForEndOfFrame : YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        readonly float end;
        public WaitForSeconds(float seconds) { end = Time.time + seconds; }
        public override bool keepWaiting => Time.time < end;
    }

    public class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        public override bool keepWaiting => !done;
    }

    // Progress rises to 0.9 over frames and holds there while allowSceneActivation is false.
    public class AsyncOperation : YieldInstruction
    {
        public float progress;
        public bool allowSceneActivation = true, isDone;
        internal int scene;
        public override bool keepWaiting => !isDone;
    }

    // A real download: http through HttpClient, file:// from the disk.
    public class WWW : YieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task<string> task;

        public WWW(string url)
        {
            var uri = new Uri(url);
            try { task = uri.IsFile ? Task.FromResult(File.ReadAllText(uri.LocalPath)) : http.GetStringAsync(uri); }
            catch (Exception e) { task = Task.FromException<string>(e); }
        }

        public override bool keepWaiting => !task.IsCompleted;
        public string text => task.Result;
        public string error => task.IsFaulted ? task.Exception.InnerException.Message : null;
        public void Dispose() { }
    }

    public static class Application
    {
        /// <summary>
        /// Unlike Unity, which reads the device language, this follows
        /// CultureInfo.CurrentUICulture: "de-DE" has the English name "German (Germany)", whose
        /// leading letters parse to German; a name that matches no member gives Unknown.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(new string(CultureInfo.CurrentUICulture.EnglishName.TakeWhile(char.IsLetter).ToArray()), out SystemLanguage l) ? l : SystemLanguage.Unknown;

        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static AsyncOperation LoadLevelAsync(string name) => LoadLevelAsync(SceneManager.IndexOf(name));

        public static AsyncOperation LoadLevelAsync(int index)
        {
            var op = new AsyncOperation { scene = index };
            Host.loads.Add(op);
            return op;
        }

        public static void Quit() { Debug.Log("Application.Quit"); Host.quit = true; }
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
    }

    // Kept in memory, and in a file once the host opens one.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs = new Dictionary<string, string>();
        static string file;

        public static void Open(string path)
        {
            file = path;
            prefs = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        /// <summary>
        /// Every change is written to the file at once, where Unity writes on Save or when the
        /// application quits.
        /// </summary>
        public static void SetString(string key, string value) { prefs[key] = value; Save(); }
        public static void DeleteAll() { prefs.Clear(); Save(); }
        public static void Save() { if (file != null) File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value)); }
    }

    public enum SystemLanguage
    {
        Unknown, Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian,
        Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai,
        Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional
    }

    public enum TextAnchor { LowerCenter }

    public class HideInInspector : Attribute { }

    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    // The host's part: the frame loop and the live objects.
    public static class Host
    {
        public const float frameLength = 1f / 16f;
        public static bool quit;
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Timer> timers = new List<Timer>();
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        static bool building;

        internal class Timer { public MonoBehaviour owner; public string name; public float at, rate; public Action act; }

        // Runs an action on the next frame, as a service's answer arrives.
        public static void Later(Action act) => timers.Add(new Timer { at = Time.time, act = act });

        /// <summary>
        /// Unlike Unity's loop, no Update, LateUpdate or FixedUpdate is ever sent: a frame only
        /// runs pending Starts, due timers, scene loads and coroutines, in that order.
        /// </summary>
        public static void Frame()
        {
            Time.unscaledDeltaTime = frameLength;
            Time.deltaTime = frameLength * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += frameLength;
            foreach (var c in objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.ToArray()))
                if (c.live && !c.started && !c.destroyed) { c.started = true; c.Call("Start"); }
            foreach (var t in timers.ToArray())
            {
                if (t.owner is not null && !t.owner) timers.Remove(t);
                if (Time.time < t.at || !timers.Contains(t)) continue;
                if (t.rate > 0) t.at += t.rate;
                else timers.Remove(t);
                t.act();
            }
            foreach (var op in loads.ToArray())
            {
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.1f);
                else if (op.allowSceneActivation) { loads.Remove(op); SceneManager.LoadScene(op.scene); op.progress = 1f; op.isDone = true; }
            }
            foreach (var c in coroutines.ToArray())
            {
                // Unity also stops a behaviour's coroutines when its GameObject is deactivated;
                // here only a destroyed owner ends them.
                if (!c.owner) coroutines.Remove(c);
                else if (!(c.routine.Current is YieldInstruction y && y.keepWaiting) && !c.routine.MoveNext()) { c.done = true; coroutines.Remove(c); }
            }
        }

        public static void Wait(float seconds)
        {
            for (float t = 0; t < seconds && !quit; t += frameLength) Frame();
        }

        // Builds objects as a scene does: Awake and OnEnable only once all of them are wired.
        public static void Build(Action build)
        {
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (var go in objects.ToArray()) Wake(go);
        }

        public static void Reset()
        {
            foreach (var go in objects.ToArray()) if (!go.transform.p) Kill(go);
            coroutines.Clear(); timers.Clear(); loads.Clear(); SceneManager.scenes.Clear();
            Time.time = Time.realtimeSinceStartup = 0f;
            Time.timeScale = 1f;
            AudioListener.pause = quit = false;
        }

        internal static void Wake(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
            {
                if (!c.awake) { c.awake = true; c.Call("Awake"); }
                if (!c.live) { c.live = true; c.Call("OnEnable"); }
            }
            foreach (var t in go.transform.children.ToArray()) Wake(t.gameObject);
        }

        internal static void Sleep(GameObject go)
        {
            // Unity sends OnDisable on deactivation; this stub only clears live, so OnDisable
            // never runs, and OnEnable runs again on the next Wake.
            go.components.ForEach(c => c.live = false);
            go.transform.children.ForEach(t => Sleep(t.gameObject));
        }

        internal static void Kill(GameObject go)
        {
            if (!go) return;
            foreach (var t in go.transform.children.ToArray()) Kill(t.gameObject);
            // Unity sends OnDisable before OnDestroy; this stub sends OnDestroy alone, and only to
            // components that got Awake.
            foreach (var c in go.components.ToArray()) if (c.awake) c.Call("OnDestroy");
            go.components.ForEach(c => c.destroyed = true);
            go.destroyed = go.transform.destroyed = true;
            go.transform.p?.children.Remove(go.transform);
            objects.Remove(go);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // The scene registry: a scene is a build step, its build index the order of registration.
    public static class SceneManager
    {
        internal static List<(string name, Action build)> scenes = new List<(string, Action)>();

        public static void Add(string name, Action build) => scenes.Add((name, build));
        public static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);
        public static void LoadScene(string name) => LoadScene(IndexOf(name));

        // Destroys every root not kept by DontDestroyOnLoad, builds the scene, then sends OnLevelWasLoaded.
        public static void LoadScene(int index)
        {
            // Unity completes LoadScene in the next frame; this stub swaps the scene at once,
            // before the call returns.
            foreach (var go in Host.objects.ToArray()) if (!go.transform.p && !go.keep) Host.Kill(go);
            Debug.Log("Scene: " + scenes[index].name);
            Host.Build(scenes[index].build);
            foreach (var c in Host.objects.ToArray().SelectMany(o => o.components.ToArray()))
                if (c.live) c.Call("OnLevelWasLoaded", index);
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action calls;
        public void AddListener(Action call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}
