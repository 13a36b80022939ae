// Stand-in for the Unity engine's player loop: the clock, the frame loop, scene loading, the
// registries of scenes and resources that the host fills, and the life cycle of MonoBehaviours
// (Awake, OnEnable, Start, Update, OnDisable, OnDestroy and the messages the host sends, such as
// OnTriggerEnter) called by name through reflection.
// It is not Unity: only what the game's scripts and the host need.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal interface ITicker { bool Tick(float deltaTime); }

        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float repeat;
        }

        /// <summary>Scene builders by scene name, filled by the host.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>Prefabs, clips and sprites by Resources path, filled by the host.</summary>
        public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        /// <summary>Exceptions raised inside callbacks; like Unity, they are printed and the frame goes on.</summary>
        public static readonly List<Exception> errors = new List<Exception>();
        /// <summary>Every sound effect played: clip name and volume.</summary>
        public static readonly List<(string clip, float volume)> sounds = new List<(string, float)>();

        public static float time { get; private set; }
        public static string activeScene { get; private set; } = "";
        public static int vibrations;
        public static int qualityLevel;
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static Vector3 mousePosition;
        /// <summary>Where PlayerPrefs.Save writes; null keeps them in memory only.</summary>
        public static string prefsFile;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<ITicker> tickers = new List<ITicker>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        internal static System.Random random = new System.Random();
        internal static int templates;
        internal static int frameCount;
        static readonly List<GameObject> destroyQueue = new List<GameObject>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int suspended;
        static string pendingScene;
        static AsyncOperation pendingLoad;

        /// <summary>The root objects of the running game, in creation order.</summary>
        public static IEnumerable<GameObject> Roots => objects.Where(o => o.transform.parent == null).ToList();

        /// <summary>Drops every object, timer, tween, registry entry and saved pref, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (var o in objects)
            {
                o.destroyed = true;
                foreach (var c in o.components) c.destroyed = true;
            }
            objects.Clear(); timers.Clear(); coroutines.Clear(); tickers.Clear(); keysDown.Clear();
            destroyQueue.Clear(); scenes.Clear(); resources.Clear(); errors.Clear(); sounds.Clear(); prefs.Clear();
            time = 0; frameCount = 0; activeScene = ""; pendingScene = null; pendingLoad = null; templates = 0; suspended = 0;
            vibrations = 0; qualityLevel = 0; prefsFile = null; mousePosition = Vector3.zero;
            platform = RuntimePlatform.Android;
            reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Debug.unityLogger.logEnabled = true;
        }

        /// <summary>Builds a prefab: objects made inside are templates that run no callbacks and are not in the scene.</summary>
        public static GameObject Template(Func<GameObject> build)
        {
            templates++;
            try { return build(); } finally { templates--; }
        }

        /// <summary>Presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        /// <summary>Reads the PlayerPrefs that an earlier run saved to prefsFile.</summary>
        public static void LoadPrefs()
        {
            if (prefsFile == null || !System.IO.File.Exists(prefsFile)) return;
            foreach (var line in System.IO.File.ReadAllLines(prefsFile))
            {
                var parts = line.Split('\t');
                if (parts.Length != 3) continue;
                var culture = System.Globalization.CultureInfo.InvariantCulture;
                prefs[parts[0]] = parts[1] == "i" ? (object)int.Parse(parts[2], culture) : float.Parse(parts[2], culture);
            }
        }

        internal static void SavePrefs()
        {
            if (prefsFile == null) return;
            var lines = prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "f") + "\t"
                + Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture));
            System.IO.File.WriteAllLines(prefsFile, lines);
        }

        /// <summary>Unloads every root that is not kept, then builds the named scene and wakes its objects.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (var root in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyNow(root);
            activeScene = name;
            int before = objects.Count;
            suspended++;
            try { scenes[name](); } finally { suspended--; }
            foreach (var o in objects.Skip(before).Where(o => o.transform.parent == null).ToList()) Refresh(o);
        }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            pendingScene = name;
            pendingLoad = new AsyncOperation();
            return pendingLoad;
        }

        /// <summary>One frame: a pending scene load, Start and Update, Invoke timers, coroutines, tweens, then destroys.</summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            if (pendingScene != null)
            {
                var load = pendingLoad;
                LoadScene(pendingScene);
                load.isDone = true;
                load.progress = 1f;
            }
            time += deltaTime;
            var behaviours = Live(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList();
            foreach (var mb in behaviours)
            {
                if (mb.live && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            foreach (var mb in behaviours)
            {
                if (mb.live && mb.started) Call(mb, "Update");
            }
            RunTimers();
            foreach (var c in coroutines.ToList()) c.Step();
            foreach (var t in tickers.ToList())
            {
                bool alive = true;
                Guard(() => alive = t.Tick(deltaTime));
                if (!alive) tickers.Remove(t);
            }
            keysDown.Clear();
            foreach (var go in destroyQueue.ToList()) DestroyNow(go);
            destroyQueue.Clear();
        }

        static void RunTimers()
        {
            while (true)
            {
                var t = timers.Where(x => x.due <= time).OrderBy(x => x.due).FirstOrDefault();
                if (t == null) break;
                if (t.repeat > 0) t.due += t.repeat; else timers.Remove(t);
                Call(t.owner, t.method);
            }
        }

        /// <summary>Runs an action, printing and keeping its exception as Unity's log would.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                errors.Add(e);
                Console.Error.WriteLine(e);
            }
        }

        /// <summary>Calls a method of a component by name, private ones too, as Unity calls its messages.</summary>
        public static void Call(Component target, string method, params object[] args)
        {
            var type = target.GetType();
            var key = (type, method, args.Length);
            if (!methods.TryGetValue(key, out var info))
            {
                for (var t = type; t != null && info == null; t = t.BaseType)
                {
                    info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                }
                methods[key] = info;
            }
            if (info != null) Guard(() => info.Invoke(target, args));
        }

        internal static void Destroy(GameObject go)
        {
            if (go != null && !go.template && !destroyQueue.Contains(go)) destroyQueue.Add(go);
        }

        static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
                foreach (var o in Subtree(child.gameObject)) yield return o;
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            var all = Subtree(go).ToList();
            var behaviours = all.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var mb in behaviours)
            {
                if (mb.live) { mb.live = false; Call(mb, "OnDisable"); }
            }
            foreach (var mb in behaviours)
            {
                if (mb.awoken) Call(mb, "OnDestroy");
            }
            go.transform.SetParentRaw(null);
            foreach (var o in all)
            {
                o.destroyed = true;
                foreach (var c in o.components) c.destroyed = true;
                objects.Remove(o);
            }
            timers.RemoveAll(t => t.owner == null);
        }

        /// <summary>Brings the life cycle of an object and its children up to date with their active state.</summary>
        internal static void Refresh(GameObject go)
        {
            if (go.template || go.destroyed || suspended > 0) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.destroyed) continue;
                if (go.activeInHierarchy && !mb.awoken)
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
                bool live = go.activeInHierarchy;
                if (live && !mb.live) { mb.live = true; Call(mb, "OnEnable"); }
                else if (!live && mb.live) { mb.live = false; Call(mb, "OnDisable"); }
            }
            foreach (var child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        /// <summary>Components of a type on active objects.</summary>
        internal static IEnumerable<Component> Live(Type type) =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToList();

        /// <summary>Instantiate: copies the hierarchy and the serialized fields, pointing references inside it at the copies.</summary>
        internal static GameObject Clone(GameObject source, Transform parent, bool worldPositionStays)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy;
            suspended++;
            try
            {
                copy = CloneTree(source, map);
                foreach (var pair in map.ToList())
                {
                    if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
                }
                copy.name = source.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, worldPositionStays);
            }
            finally { suspended--; }
            Refresh(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.tag = source.tag;
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Where(c => !(c is Transform))) map[c] = copy.AddComponent(c.GetType());
            foreach (var child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                        f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var copy) ? copy : value;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is System.Collections.IList list && value.GetType().IsGenericType)
            {
                var copy = (System.Collections.IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
