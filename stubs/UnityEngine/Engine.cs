// Stand-in for the Unity engine (not the engine itself): the frame loop that calls the scripts,
// scene loading, Time, Input, Debug, PlayerPrefs, Application, SceneManager, RenderSettings,
// Physics.Raycast, Gizmos, GUI and Screen. No rendering, no physics simulation, no audio.
// The class Engine is the host-side API (not the engine's): the example and the tests use it to
// register scenes, run frames, press keys, move the mouse and make prefab assets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1 / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        internal static double time, fixedTime;
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static Vector3 mouse;
        internal static bool mouseHeld, mouseDown;
        static readonly List<(Object obj, double at)> destroyQueue = new List<(Object, double)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        static string pending;

        /// <summary>Host side: receives each line that Debug prints; when null, lines go to standard output.</summary>
        public static Action<string> Log;
        /// <summary>Host side: the scene loaded last, and whether Application.Quit was called.</summary>
        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }

        /// <summary>Host side: registers a scene in build order, with the code that builds its objects.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Host side: loads a scene at once (the scripts' loads wait for the end of the frame).</summary>
        public static void LoadScene(string name)
        {
            int i = scenes.FindIndex(s => s.name == name);
            if (i < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
            foreach (var g in objects.Where(g => g.transform.parentT == null).ToArray()) DestroyNow(g);
            objects.Clear(); coroutines.Clear(); destroyQueue.Clear();
            SceneName = name;
            building = true;
            try { scenes[i].build(); }
            finally { building = false; }
            foreach (var g in objects.Where(g => g.transform.parentT == null).ToArray()) Refresh(g);
        }

        internal static void RequestLoad(string name) => pending = name;
        internal static void RequestLoad(int index)
        {
            if (index >= 0 && index < scenes.Count) pending = scenes[index].name;
            else Debug.LogError("Scene with build index " + index + " couldn't be loaded");
        }

        /// <summary>Host side: a prefab asset; no loop or Find sees it, its clones enter the scene.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { asset = true };

        /// <summary>Host side: input for the frames that follow.</summary>
        public static void Press(KeyCode key) { held.Add(key); down.Add(key); }
        public static void Release(KeyCode key) { held.Remove(key); up.Add(key); }
        public static void Mouse(Vector3 position, bool pressed)
        {
            mouse = position;
            mouseDown = pressed && !mouseHeld;
            mouseHeld = pressed;
        }

        /// <summary>Host side: frames of 1/60 s for the given seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        /// <summary>Host side: one frame.</summary>
        public static void Frame()
        {
            frame++;
            // Each frame advances time by exactly 1/60 s times timeScale, however long the host
            // takes, whereas Unity measures the real time that passed between frames.
            float dt = Time.deltaTime = FrameTime * Time.timeScale;
            time += dt;
            foreach (var mb in Behaviours(false)) if (!mb.started && mb.isActiveAndEnabled) { mb.started = true; Invoke(mb, "Start"); }
            while (fixedTime + Time.fixedDeltaTime <= time + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Each("FixedUpdate");
            }
            Time.deltaTime = dt;
            Each("Update");
            foreach (var a in Object.FindObjectsOfType<AI.NavMeshAgent>()) if (a.enabled) a.Step(dt);
            foreach (var c in coroutines.ToArray())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (c.Ready) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            Each("LateUpdate");
            // OnGUI runs once per frame here, while Unity calls it several times per frame, once
            // for each GUI event such as layout and repaint.
            Each("OnGUI");
            foreach (var d in destroyQueue.ToArray())
                if (d.at <= time + 1e-6) { destroyQueue.Remove(d); DestroyNow(d.obj); }
            down.Clear(); up.Clear(); mouseDown = false;
            if (pending != null) { string s = pending; pending = null; LoadScene(s); }
        }

        /// <summary>Host side: clears everything, for tests.</summary>
        public static void Reset()
        {
            foreach (var g in objects) { g.destroyed = true; g.comps.ForEach(c => c.destroyed = true); }
            objects.Clear(); coroutines.Clear(); destroyQueue.Clear(); scenes.Clear();
            held.Clear(); down.Clear(); up.Clear();
            frame = 0; time = fixedTime = 0; pending = null; SceneName = null; QuitRequested = false;
            mouse = Vector3.zero; mouseHeld = mouseDown = false;
            Time.timeScale = 1; Time.deltaTime = 0;
            PlayerPrefs.DeleteAll();
            RenderSettings.skybox = null;
        }

        /// <summary>Host side: the loaded scene's objects, inactive ones included.</summary>
        public static IEnumerable<GameObject> SceneObjects => Live();

        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && !g.transform.root.go.asset);

        static IEnumerable<MonoBehaviour> Behaviours(bool onlyStarted) =>
            Live().ToArray().SelectMany(g => g.comps.OfType<MonoBehaviour>().ToArray())
                .Where(mb => !mb.destroyed && (!onlyStarted || mb.started));

        static void Each(string message)
        {
            foreach (var mb in Behaviours(true)) if (!mb.destroyed && mb.isActiveAndEnabled) Invoke(mb, message);
        }

        // Awake at first activation, then OnEnable and OnDisable as the object and the behaviour
        // go on and off; coroutines end when the object goes inactive.
        internal static void Refresh(GameObject g)
        {
            if (building) return;
            foreach (var mb in g.comps.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.destroyed) continue;
                if (!mb.awoken && g.activeInHierarchy) { mb.awoken = true; Invoke(mb, "Awake"); }
                bool on = mb.awoken && !mb.destroyed && mb.isActiveAndEnabled;
                if (on && !mb.onEnabled) { mb.onEnabled = true; Invoke(mb, "OnEnable"); }
                else if (!on && mb.onEnabled) { mb.onEnabled = false; Invoke(mb, "OnDisable"); }
                if (!g.activeInHierarchy) foreach (var c in coroutines) if (c.owner == mb) c.done = true;
            }
            foreach (var t in g.transform.children.ToArray()) Refresh(t.go);
        }

        internal static bool Send(GameObject g, string message, object value)
        {
            bool any = false;
            foreach (var mb in g.comps.OfType<MonoBehaviour>().ToArray()) any |= Invoke(mb, message, value);
            return any;
        }

        internal static bool Invoke(MonoBehaviour mb, string message, object value = null)
        {
            if (!methods.TryGetValue((mb.GetType(), message), out var m))
            {
                for (var t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1);
                methods[(mb.GetType(), message)] = m;
            }
            if (m == null) return false;
            Call(() => { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value }); return true; }, out _);
            return true;
        }

        // An exception in a script is logged and the frame goes on, as in the engine.
        internal static bool Call(Func<bool> f, out bool result)
        {
            try { result = f(); return true; }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                string at = e.StackTrace?.Split('\n').FirstOrDefault(l => !l.Contains(" System.")) ?? "";
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + at.TrimEnd());
                result = false;
                return false;
            }
        }

        internal static void Print(string line)
        {
            if (Log != null) Log(line); else Console.WriteLine(line);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj) destroyQueue.Add((obj, time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                foreach (var t in g.transform.children.ToArray()) DestroyNow(t.go);
                foreach (var c in g.comps.ToArray()) End(c);
                g.destroyed = true;
                g.transform.parentT?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (obj is Component c && !(c is Transform)) { End(c); c.go.comps.Remove(c); }
            else obj.destroyed = true;
        }

        static void End(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.onEnabled) { mb.onEnabled = false; Invoke(mb, "OnDisable"); }
                if (mb.awoken) Invoke(mb, "OnDestroy");
                foreach (var r in coroutines) if (r.owner == mb) r.done = true;
            }
            c.destroyed = true;
        }

        // Instantiate: the object with its children and components, field values copied, and
        // references inside the copied tree pointed at the copies.
        internal static Object Clone(Object original, Transform parent, (Vector3 pos, Quaternion rot)? pose)
        {
            var src = original as GameObject ?? (original as Component)?.go;
            if (!src) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy;
            try
            {
                copy = CloneTree(src, map);
                copy.name = src.name + "(Clone)";
                foreach (var c in map.Values.OfType<Component>()) Relink(c, map);
            }
            finally { building = wasBuilding; }
            if (parent != null) copy.transform.SetParent(parent, false);
            if (pose != null) { copy.transform.position = pose.Value.pos; copy.transform.rotation = pose.Value.rot; }
            Refresh(copy);
            return original is Component oc ? map[oc] : copy;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name) { active = src.active, tag = src.tag };
            map[src] = g;
            foreach (var c in src.comps)
            {
                var k = (Component)c.Copy();
                k.go = g;
                if (k is Transform t) { t.parentT = null; t.children = new List<Transform>(); g.comps[0] = t; }
                else g.comps.Add(k);
                if (k is MonoBehaviour mb) mb.awoken = mb.onEnabled = mb.started = false;
                map[c] = k;
            }
            foreach (var child in src.transform.children)
            {
                var ct = CloneTree(child.go, map).transform;
                ct.parentT = g.transform;
                g.transform.children.Add(ct);
            }
            return g;
        }

        /// <summary>
        /// Only fields that hold an Object or an array of Objects are pointed at the copies,
        /// whereas Unity also remaps references held in serialized lists.
        /// </summary>
        static void Relink(Component c, Dictionary<Object, Object> map)
        {
            if (c is Transform) return;
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var b = (Array)a.Clone();
                        for (int i = 0; i < b.Length; i++)
                            if (b.GetValue(i) is Object e && map.TryGetValue(e, out var m)) b.SetValue(m, i);
                        f.SetValue(c, b);
                    }
                }
        }
    }

    public static class Time
    {
        static float scale = 1;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// This gives the frame time even inside FixedUpdate, where Unity returns Time.fixedTime
        /// instead.
        /// </summary>
        public static float time => (float)Engine.time;
        public static float timeScale { get => scale; set => scale = Math.Max(0, value); }
    }

    /// <summary>
    /// Only seven of Unity's key codes are here, numbered 0 to 6 in this order, so their integer
    /// values differ from Unity's, where Escape is 27.
    /// </summary>
    public enum KeyCode { None, Escape, F, J, K, M, T }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Engine.up.Contains(key);
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static Vector3 mousePosition => Engine.mouse;
        /// <summary>
        /// Only the left button (0) is tracked, and any other button gives false, while Unity also
        /// reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && Engine.mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
    }

    public static class Screen
    {
        /// <summary>
        /// The height is fixed at 720 whatever the window, where Unity gives the current screen or
        /// window height in pixels.
        /// </summary>
        public static int height => 720;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString() ?? "Null");
        /// <summary>
        /// Warnings and errors become plain lines with a text prefix, while Unity keeps them as
        /// separate log types with a stack trace.
        /// </summary>
        public static void LogWarning(object message) => Engine.Print("Warning: " + message);
        public static void LogError(object message) => Engine.Print("Error: " + message);
        /// <summary>
        /// This draws nothing, where Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary and are gone when the process ends, while Unity
        /// writes PlayerPrefs to disk so they last between runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        /// <summary>
        /// This only sets a flag and logs a line, and the frames go on, whereas a Unity player
        /// shuts down.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; Debug.Log("Application.Quit"); }
        /// <summary>
        /// This only logs the address, while Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// This draws nothing, where Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public static class GUI
    {
        /// <summary>
        /// This draws nothing, where Unity draws the texture on screen inside the rectangle.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 min => center - size / 2;
        public Vector3 max => center + size / 2;
        public bool Contains(Vector3 p) =>
            p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
    }

    public static class Physics
    {
        // Against the bounds of enabled colliders; a collider that the ray starts in is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
        {
            hit = default;
            Vector3 d = direction.normalized;
            if (d == Vector3.zero) return false;
            float best = maxDistance;
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                Bounds b = c.bounds;
                if (!c.enabled || b.Contains(origin)) continue;
                float near = 0, far = float.PositiveInfinity;
                bool miss = false;
                float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z };
                float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (Math.Abs(v[i]) < 1e-8f) { miss = o[i] < lo[i] || o[i] > hi[i]; continue; }
                    float t1 = (lo[i] - o[i]) / v[i], t2 = (hi[i] - o[i]) / v[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (!miss && near <= best)
                {
                    best = near;
                    hit = new RaycastHit { collider = c, point = origin + d * near, distance = near };
                }
            }
            return hit.collider != null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);
    }
}
