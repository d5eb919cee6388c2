// A plain stand-in for the Unity engine's player loop: scenes, prefabs, frames, coroutines and timers.
// The host (the example, the tests) registers the scenes and prefabs and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60, FixedTime = 0.02f;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static int building;
        static bool buildingPrefab;
        static string sceneToLoad;
        static AsyncOperation pendingAsync;

        /// <summary>Every exception that a script threw; Unity logs these and goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static int FrameCount { get; private set; }
        public static float Time { get; private set; }
        internal static bool InFixedUpdate { get; private set; }
        /// <summary>The live objects of the open scene and those kept across loads.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;
        public static IEnumerable<GameObject> Roots => objects.Where(o => o.transform.parent == null);

        public static void Reset()
        {
            scenes.Clear(); prefabs.Clear(); loaded.Clear(); objects.Clear(); toDestroy.Clear();
            coroutines.Clear(); invokes.Clear(); Errors.Clear();
            FrameCount = 0; Time = 0; fixedTime = 0; building = 0; sceneToLoad = null; pendingAsync = null;
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void RegisterPrefab(string path, Func<GameObject> build) => prefabs[path] = build;

        /// <summary>Opens a scene at once: the open scene's objects go, except those kept.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject root in Roots.Where(r => !r.keep).ToList())
                DestroyNow(root);
            Build(scenes[name]);
        }

        internal static void Created(GameObject go)
        {
            if (!buildingPrefab)
                objects.Add(go);
        }

        /// <summary>Builds objects with Awake held back until all are there, as a scene or prefab loads.</summary>
        static T Build<T>(Func<T> build)
        {
            int first = objects.Count;
            building++;
            try { return build(); }
            finally
            {
                building--;
                if (building == 0)
                    foreach (GameObject go in objects.Skip(first).Where(o => o.activeInHierarchy).ToList())
                        foreach (Component c in go.components.ToList())
                            Wake(c);
            }
        }
        static void Build(Action build) => Build<object>(() => { build(); return null; });

        internal static Object LoadPrefab(string path)
        {
            if (!loaded.TryGetValue(path, out GameObject prefab) && prefabs.TryGetValue(path, out Func<GameObject> build))
            {
                buildingPrefab = true;
                try { prefab = build(); }
                finally { buildingPrefab = false; }
                prefab.factory = build;
                loaded[path] = prefab;
            }
            return prefab;
        }

        internal static Object Instantiate(Object original, Transform parent)
        {
            if (!(original is GameObject prefab) || prefab.factory == null)
                throw new NotSupportedException("the stand-in instantiates prefabs loaded from Resources only");
            return Build(() =>
            {
                // The copy is rebuilt by the prefab's builder, so changes made to the loaded
                // prefab object are not carried over, unlike Unity, which clones the object's
                // current state.
                GameObject copy = prefab.factory();
                copy.name = prefab.name + "(Clone)";
                copy.transform.SetParent(parent, false);
                return copy;
            });
        }

        internal static void Wake(Component c)
        {
            if (building == 0 && !buildingPrefab && c is MonoBehaviour b && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }
        internal static void WakeTree(GameObject go)
        {
            if (!go.activeSelf)
                return;
            foreach (Component c in go.components.ToList())
                Wake(c);
            for (int i = 0; i < go.transform.childCount; i++)
                WakeTree(go.transform.GetChild(i).gameObject);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        /// <summary>Calls a script's method by name, public or not, as Unity's messages do.</summary>
        internal static object Call(MonoBehaviour target, string method)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, method)] = m;
            }
            object result = null;
            if (m != null)
                Guard(() => result = m.Invoke(target, null));
            return result;
        }

        /// <summary>Runs a script's code; an exception is logged and kept, and the game goes on.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException t ? t.InnerException : e;
                Errors.Add(inner);
                Console.Error.WriteLine(inner);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
            coroutines.Add(c);
            Step(c);
            return c;
        }
        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines.Where(c => which(c)))
                c.done = true;
        }
        static void Step(Coroutine c)
        {
            c.frame = FrameCount;
            Guard(() =>
            {
                if (c.routine.MoveNext())
                    c.waitFor = c.routine.Current;
                else
                    c.done = true;
            });
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, Time + delay));

        internal static void Destroy(Object obj)
        {
            if (!(obj is null))
                toDestroy.Add(obj);
        }
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (Transform child in Enumerable.Range(0, go.transform.childCount).Select(go.transform.GetChild).ToList())
                    DestroyNow(child.gameObject);
                go.transform.SetParent(null, false);
                foreach (Component c in go.components)
                    c.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
        }

        static float fixedTime;
        static IEnumerable<MonoBehaviour> Live() =>
            objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
        static bool Active(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        static void Message(string method)
        {
            foreach (MonoBehaviour b in Live())
                if (b.started && Active(b))
                    Call(b, method);
        }
        static void CallStarts()
        {
            foreach (MonoBehaviour b in Live())
                if (b.awoken && !b.started && Active(b))
                {
                    b.started = true;
                    // Start is called like any other message and its result is dropped. A Start
                    // that returns IEnumerator therefore only builds the iterator and its body
                    // never runs, whereas Unity runs such a Start as a coroutine.
                    Call(b, "Start");
                }
        }

        static bool Downloading(Coroutine c) => c.waitFor is WWW w && !w.isDone;

        /// <summary>One frame: fixed steps with physics, Start, Update, coroutines, Invoke, LateUpdate, then destroys and scene loads.</summary>
        public static void Frame()
        {
            FrameCount++;
            // Each frame adds exactly 1/60 s to Time whatever the real time, while Unity measures
            // real frame time. So one second is always 60 frames and 50 fixed steps here.
            Time += FrameTime;
            while (fixedTime + FixedTime <= Time + 1e-5f)
            {
                fixedTime += FixedTime;
                InFixedUpdate = true;
                CallStarts();
                Message("FixedUpdate");
                foreach (Rigidbody body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null).ToList())
                    body.Step(FixedTime);
                InFixedUpdate = false;
            }
            CallStarts();
            Message("Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                    c.done = true;
                else if (c.frame != FrameCount && !Downloading(c) && !(c.waitFor is AsyncOperation a && !a.isDone))
                    Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            if (coroutines.Any(Downloading))
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(FrameTime)); // a download waits in real time, as in Unity
            foreach (var due in invokes.Where(i => i.due <= Time + 1e-5f).ToList())
            {
                invokes.Remove(due);
                if (!due.owner.destroyed)
                    Call(due.owner, due.method);
            }
            Message("LateUpdate");
            foreach (Object obj in toDestroy.ToList())
                DestroyNow(obj);
            toDestroy.Clear();
            if (pendingAsync != null && pendingAsync.allowSceneActivation)
            {
                sceneToLoad = pendingAsync.scene;
                pendingAsync.progress = 1;
                pendingAsync.isDone = true;
                pendingAsync = null;
            }
            else if (pendingAsync != null)
                pendingAsync.progress = 0.9f;
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadScene(name);
            }
        }

        /// <summary>Runs the frames of this many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++)
                Frame();
        }

        internal static void QueueScene(string name) => sceneToLoad = name;
        internal static AsyncOperation QueueSceneAsync(string name) => pendingAsync = new AsyncOperation { scene = name };
    }
}
