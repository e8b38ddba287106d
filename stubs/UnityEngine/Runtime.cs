// Stand-in for the Unity engine's player loop: object registry, lifecycle messages, coroutines, scenes.
// The console host drives it: it registers the scenes and prefabs it builds and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Runtime
    {
        class Timer { public Action action; public float at; }
        class SceneEntry { public int index; public string name; public Action build; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<SceneEntry> scenes = new List<SceneEntry>();
        static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int suspended;
        static int assetDepth;
        static SceneEntry pendingScene;
        static AsyncOperation pendingOperation;
        static float fixedTime;

        internal static readonly object NextFrame = new object();

        /// <summary>Where Debug output goes.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>The save folder (PlayerPrefs, ObscuredPrefs, ES2): GAME_SAVE_DIR, else save/ here.</summary>
        public static string SaveFolder = Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
        public static bool QuitRequested { get; set; }
        internal static string ActiveSceneName = "";
        internal static bool MakingAsset { get { return assetDepth > 0; } }

        // ---- what the host uses ----
        public static void RegisterScene(int index, string name, Action build) { scenes.Add(new SceneEntry { index = index, name = name, build = build }); }
        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; }

        /// <summary>Builds an object that is an asset (a prefab): it never wakes and is not in any scene.</summary>
        public static GameObject Asset(Func<GameObject> build)
        {
            assetDepth++;
            try { return build(); }
            finally { assetDepth--; }
        }

        public static void Boot(int sceneIndex) { LoadSceneNow(FindScene(sceneIndex)); }

        public static void Frame()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.started || !Live(b)) continue;
                b.started = true;
                object r = Send(b, "Start", new object[0]);
                if (r is IEnumerator && b is MonoBehaviour) ((MonoBehaviour)b).StartCoroutine((IEnumerator)r);
            }
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime && Time.deltaTime > 0f)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                Each("FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
                Time.inFixedStep = false;
            }
            Each("Update");
            RunCoroutines(false);
            RunTimers();
            Each("LateUpdate");
            RunCoroutines(true);
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            if (pendingScene != null)
            {
                // A requested scene replaces the current one at the end of the frame it was asked
                // in, after queued destroys, and its AsyncOperation is done at once rather than
                // loading over several frames as in Unity.
                SceneEntry s = pendingScene; AsyncOperation op = pendingOperation;
                pendingScene = null; pendingOperation = null;
                LoadSceneNow(s);
                if (op != null) op.isDone = true;
            }
            Input.EndFrame();
        }

        /// <summary>Sends a message to every active behaviour (OnApplicationFocus, OnApplicationPause, ...).</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (Behaviour b in behaviours.ToArray())
                if (Live(b) && b.awoken) Send(b, message, args);
        }

        public static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed && !g.isAsset).ToList(); }

        // ---- scenes ----
        static SceneEntry FindScene(int index) { return scenes.FirstOrDefault(s => s.index == index) ?? throw new ArgumentException("no scene " + index); }
        static SceneEntry FindScene(string name) { return scenes.FirstOrDefault(s => s.name == name) ?? throw new ArgumentException("no scene " + name); }

        internal static AsyncOperation RequestScene(int index, string name)
        {
            pendingScene = name != null ? FindScene(name) : FindScene(index);
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        static void LoadSceneNow(SceneEntry scene)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.dontDestroy && !go.isAsset) DestroyNow(go);
            ActiveSceneName = scene.name;
            int first = objects.Count;
            suspended++;
            try { scene.build(); }
            finally { suspended--; }
            foreach (GameObject go in objects.Skip(first).ToArray())
                if (go.transform.parent == null && !go.isAsset) Wake(go);
            Broadcast("OnLevelWasLoaded", scene.index);
        }

        // ---- registry and lifecycle ----
        internal static void Register(GameObject go) { objects.Add(go); }

        internal static bool Live(Behaviour b) { return !b.destroyed && b.enabled && !b.gameObject.isAsset && b.gameObject.activeInHierarchy; }

        static void Each(string message)
        {
            foreach (Behaviour b in behaviours.ToArray())
                if (b.started && Live(b)) Send(b, message, new object[0]);
        }

        internal static void ComponentAdded(Component c)
        {
            FillSerialized(c);
            Behaviour b = c as Behaviour;
            if (b == null) return;
            behaviours.Add(b);
            if (suspended == 0 && !c.gameObject.isAsset && c.gameObject.activeInHierarchy) WakeOne(b);
        }

        static void WakeOne(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake", new object[0]); }
            if (b.enabled && !b.enableCalled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.enableCalled = true;
                Send(b, "OnEnable", new object[0]);
            }
        }

        static void Wake(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray()) WakeOne(b);
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        static void Sleep(GameObject go)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
            {
                StopRoutines(b as MonoBehaviour, c => true);
                Disable(b);
            }
            foreach (Transform child in go.transform.children.ToArray()) Sleep(child.gameObject);
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (suspended > 0 || go.isAsset || go.destroyed) return;
            bool now = go.activeInHierarchy;
            if (now && !wasActive) Wake(go);
            else if (!now && wasActive) Sleep(go);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (suspended > 0 || b.gameObject.isAsset || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) WakeOne(b);
            else Disable(b);
        }

        static void Disable(Behaviour b)
        {
            if (b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable", new object[0]); }
        }

        internal static void QueueDestroy(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            GameObject go = o as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy && !go.isAsset) Sleep(go);
                Finish(go);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                return;
            }
            Component c = o as Component;
            // Destroying a Transform here destroys its whole GameObject; Unity refuses to destroy
            // a Transform and logs an error instead.
            if (c is Transform) { DestroyNow(c.gameObject); return; }
            if (c != null)
            {
                Behaviour b = c as Behaviour;
                if (b != null)
                {
                    StopRoutines(b as MonoBehaviour, x => true);
                    Disable(b);
                    Drop(b);
                }
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }

        static void Finish(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Finish(child.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null) Drop(b);
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
        }

        static void Drop(Behaviour b)
        {
            if (b.awoken) Send(b, "OnDestroy", new object[0]);
            behaviours.Remove(b);
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || go.isAsset || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.components.ToArray())
                    if (type.IsInstanceOfType(c) && !c.destroyed) yield return c;
            }
        }

        // ---- messages ----
        internal static object Send(Component target, string name, object[] args)
        {
            // A method is found only when its parameter count equals the number of arguments sent,
            // while Unity lets some messages, such as OnCollisionEnter, be declared without their
            // parameter and still calls them.
            MethodInfo m = FindMethod(target.GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        /// <summary>Finds an instance method by name, public or not, walking base types.</summary>
        public static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + "." + name + "/" + argCount;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
            methods[key] = m;
            return m;
        }

        // ---- coroutines and timers ----
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, root = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            c.Step(false);
            return c;
        }

        internal static void StopRoutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            if (owner == null) return;
            foreach (Coroutine c in coroutines.ToArray())
                if (ReferenceEquals(c.owner, owner) && which(c)) c.Stop();
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done) c.Step(endOfFrame);
            coroutines.RemoveAll(c => c.done);
        }

        internal static void After(float seconds, Action action) { timers.Add(new Timer { action = action, at = Time.time + seconds }); }

        static void RunTimers()
        {
            foreach (Timer t in timers.ToArray())
            {
                if (Time.time < t.at) continue;
                timers.Remove(t);
                t.action();
            }
        }

        // ---- prefabs and Instantiate ----
        internal static GameObject Prefab(string path)
        {
            GameObject go;
            if (prefabs.TryGetValue(path, out go)) return go;
            Func<GameObject> build;
            if (!prefabBuilders.TryGetValue(path, out build)) return null;
            go = Asset(build);
            prefabs[path] = go;
            return go;
        }

        internal static Object Clone(Object original, Transform parent, Action<GameObject> place = null)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return original;
            Dictionary<object, object> map = new Dictionary<object, object>();
            suspended++;
            GameObject copy;
            try
            {
                copy = CopyTree(src, null, map);
                copy.name = src.name + "(Clone)";
                foreach (KeyValuePair<object, object> pair in map.ToArray())
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
                if (parent != null) copy.transform.SetParent(parent, false);
                if (place != null) place(copy);
            }
            finally { suspended--; }
            if (suspended == 0) Wake(copy);
            object result;
            return map.TryGetValue(original, out result) ? (Object)result : copy;
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            go.tag = src.tag; go.layer = src.layer; go.activeSelfFlag = src.activeSelfFlag;
            map[src] = go; map[src.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            if (src.transform is RectTransform)
            {
                RectTransform a = (RectTransform)src.transform, b = (RectTransform)go.transform;
                b.sizeDelta = a.sizeDelta;
            }
            foreach (Component c in src.components.ToArray())
            {
                if (c is Transform || c.destroyed) continue;
                Component n = go.AddComponent(c.GetType());
                if (c is Behaviour) ((Behaviour)n).enabled = ((Behaviour)c).enabled;
                map[c] = n;
            }
            foreach (Transform child in src.transform.children.ToArray()) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>Serialized arrays, lists and [Serializable] class fields start empty, as a scene leaves them.</summary>
        static void FillSerialized(Component c)
        {
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f) || f.Name.StartsWith("<") || f.GetValue(c) != null) continue;
                    Type ft = f.FieldType;
                    if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                    else if (ft.IsClass && !ft.IsAbstract && ft != typeof(string) && ft.IsDefined(typeof(SerializableAttribute), false)
                             && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                        f.SetValue(c, Activator.CreateInstance(ft));
                }
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            // Auto-property backing fields (names starting with <) and fields declared in
            // UnityEngine types count as serialized here, so Clone copies them; Unity's serializer
            // skips backing fields unless they are marked with field: SerializeField.
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false) || f.Name.StartsWith("<")
                || (f.DeclaringType.Namespace ?? "").StartsWith("UnityEngine");
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            object mapped;
            if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
            Type t = v.GetType();
            if (t.IsArray)
            {
                Array a = (Array)v;
                Array n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList l = (IList)Activator.CreateInstance(t);
                foreach (object x in (IList)v) l.Add(CopyValue(x, map));
                return l;
            }
            if (t.IsClass && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t))
            {
                object n = Activator.CreateInstance(t, true);
                // Inside a [Serializable] class every instance field is copied, private and
                // [NonSerialized] ones included, whereas Unity copies only the fields it
                // serializes.
                for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
                    foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsStatic) f.SetValue(n, CopyValue(f.GetValue(v), map));
                return n;
            }
            // Any other value is assigned as is, so a serialized field holding, say, a dictionary
            // ends up shared by original and copy; Unity does not serialize dictionaries, so its
            // copy keeps the one its field initializer made.
            return v;
        }
    }
}
