// Stand-in for Unity's player loop: runs frames (Start, Update, Invoke timers, coroutines, deferred Destroy) and holds the scene.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine.StandIn
{
    /// <summary>
    /// Drives the scene one frame at a time: each Frame advances Time, moves keys queued in
    /// Input.pendingKeys into keysDown, drains actions posted from other threads, sends Start and
    /// then Update to running behaviours, fires due Invoke timers, advances ready coroutines and
    /// finally destroys objects queued for deferred destruction. Run and RunUntil call Frame
    /// repeatedly with fixed or real-time steps, and Reset destroys the scene and clears the static
    /// state. Messages are looked up by reflection and cached per type and name, and callbacks go
    /// through Call so that an exception is logged and the frame continues.
    /// </summary>
    public static class Engine
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public Coroutine handle;
            public object wait;
            public float resumeAt;
            public int frame;
        }

        sealed class Timer
        {
            public MonoBehaviour owner;
            public MethodInfo method;
            public float next, rate;
            public int frame;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string _assetsPath;

        /// <summary>Screen size in pixels; a root Canvas covers it, and world space equals screen space.</summary>
        public static Vector2 screenSize = new Vector2(1920, 1080);

        /// <summary>Set by Application.Quit.</summary>
        public static bool quitRequested;

        /// <summary>Every Debug message that is not switched off by Debug.unityLogger.logEnabled.</summary>
        public static event Action<LogType, string> Logged;

        /// <summary>The Assets folder: the first one holding Resources/ above the program's folder, then above the current folder.</summary>
        public static string assetsPath
        {
            get { return _assetsPath ??= FindAssets(AppContext.BaseDirectory) ?? FindAssets(Directory.GetCurrentDirectory()); }
            set { _assetsPath = value; }
        }

        /// <summary>The scene's root objects, in creation order.</summary>
        public static IReadOnlyList<GameObject> rootObjects => roots.ToArray();

        static string FindAssets(string dir)
        {
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
            {
                var p = Path.Combine(d.FullName, "Assets");
                if (Directory.Exists(Path.Combine(p, "Resources"))) return p;
            }
            return null;
        }

        /// <summary>Queues work for the main thread; it runs at the start of the next frame. Safe from any thread.</summary>
        public static void Post(Action action) => posted.Enqueue(action);

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Frame(float deltaTime)
        {
            Time.frameCount++;
            // Scaled and unscaled delta are always set equal, so no Time.timeScale is applied; in
            // Unity they differ whenever timeScale is not 1.
            Time.deltaTime = Time.unscaledDeltaTime = deltaTime;
            Time.time += deltaTime;
            Input.keysDown.Clear();
            Input.keysDown.UnionWith(Input.pendingKeys);
            Input.pendingKeys.Clear();
            while (posted.TryDequeue(out var action)) Call(action);
            var list = behaviours.ToArray();
            foreach (var mb in list)
            {
                if (Runs(mb) && !mb.started)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            // Frame sends no LateUpdate or FixedUpdate, unlike Unity's player loop, which calls
            // both every frame.
            foreach (var mb in list)
            {
                if (Runs(mb) && mb.started) Send(mb, "Update");
            }
            foreach (var t in timers.ToArray())
            {
                if (t.frame >= Time.frameCount || Time.time < t.next) continue;
                if (t.rate > 0) t.next += t.rate;
                else timers.Remove(t);
                if (!t.owner.destroyed) Call(() => t.method.Invoke(t.owner, null));
            }
            foreach (var r in routines.ToArray())
            {
                if (routines.Contains(r) && Ready(r)) Step(r);
            }
            while (pendingDestroy.Count > 0)
            {
                var batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in batch) Object.DestroyImmediate(o);
            }
            behaviours.RemoveAll(b => b.destroyed);
            Input.keysDown.Clear();
        }

        /// <summary>Runs frames of step seconds until seconds of game time have passed.</summary>
        public static void Run(float seconds, float step = 1 / 30f)
        {
            for (var t = 0f; t < seconds - 1e-4f; t += step) Frame(step);
        }

        /// <summary>Runs frames in real time until done() holds (true) or timeoutSeconds of real time pass (false).</summary>
        public static bool RunUntil(Func<bool> done, float timeoutSeconds = 10)
        {
            var clock = Stopwatch.StartNew();
            var last = 0.0;
            while (!done())
            {
                if (clock.Elapsed.TotalSeconds > timeoutSeconds) return false;
                Thread.Sleep(10);
                var now = clock.Elapsed.TotalSeconds;
                Frame((float)(now - last));
                last = now;
            }
            return true;
        }

        /// <summary>Sends OnApplicationQuit, destroys every scene object and clears the engine's static state.</summary>
        public static void Reset()
        {
            foreach (var mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.go.live) Send(mb, "OnApplicationQuit");
            }
            foreach (var go in roots.ToArray()) Object.DestroyImmediate(go);
            roots.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            routines.Clear();
            timers.Clear();
            posted.Clear();
            Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0;
            Time.frameCount = 0;
            Input.keysDown.Clear();
            Input.pendingKeys.Clear();
            Input.mouseHeld = false;
            InputDriver.Clear();
            quitRequested = false;
            Debug.unityLogger.logEnabled = true;
            Resources.Reset();
            PlayerPrefs.Reset();
        }

        internal static void RaiseLogged(LogType type, string message) => Logged?.Invoke(type, message);

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go)) roots.Add(go);
        }

        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.go.live;

        // Runs a callback; an exception is logged and the frame goes on, as in Unity.
        internal static void Call(Action action)
        {
            try { action(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // A message is found by name on the runtime type or a base class, with any visibility.
        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
            }
            return methods[(type, name)] = m;
        }

        internal static void Send(MonoBehaviour mb, string message)
        {
            var m = Find(mb.GetType(), message);
            if (m == null) return;
            Call(() =>
            {
                if (m.Invoke(mb, null) is IEnumerator routine) mb.StartCoroutine(routine);
            });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner, handle = new Coroutine() };
            r.stack.Push(routine);
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == (object)owner);

        static bool Ready(Routine r)
        {
            if (r.frame >= Time.frameCount || !r.owner.go.live) return false;
            switch (r.wait)
            {
                case AsyncOperation op: return op.isDone;
                case Coroutine c: return c.done;
                case WaitForSeconds _: return Time.time >= r.resumeAt;
                default: return true;
            }
        }

        // Runs the coroutine to its next yield; a yielded IEnumerator runs nested until it ends.
        static void Step(Routine r)
        {
            while (true)
            {
                var top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                    r.stack.Clear();
                }
                if (!routines.Contains(r)) return;
                if (!more)
                {
                    if (r.stack.Count > 0) r.stack.Pop();
                    if (r.stack.Count > 0) continue;
                    routines.Remove(r);
                    r.handle.done = true;
                    return;
                }
                r.wait = top.Current;
                r.frame = Time.frameCount;
                if (r.wait is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                if (r.wait is WaitForSeconds w) r.resumeAt = Time.time + w.seconds;
                return;
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
        {
            var m = Find(owner.GetType(), name);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            timers.Add(new Timer { owner = owner, method = m, next = Time.time + time, rate = rate, frame = Time.frameCount });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string name) =>
            timers.RemoveAll(t => t.owner == (object)owner && (name == null || t.method.Name == name));
    }
}
