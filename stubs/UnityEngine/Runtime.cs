// Stand-in for the Unity engine's player loop, which is not here: the scene's root objects, the
// calls the engine makes to scripts (Awake, Start, Update, OnGUI, coroutines, OnDisable, OnDestroy,
// OnApplicationPause/Quit), deferred Destroy and level loads. The host drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Runtime
    {
        internal static readonly object NoArgument = new object();

        static readonly List<GameObject> s_lstRoots = new List<GameObject>();
        static readonly List<Object> s_lstDestroyQueue = new List<Object>();
        static readonly List<Coroutine> s_lstCoroutines = new List<Coroutine>();
        static readonly List<Action> s_lstPosted = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> s_methodCache = new Dictionary<(Type, string), MethodInfo>();
        static bool s_bBuilding;
        static bool s_bInFrame;
        static int s_nPendingLevel = -1;
        static AsyncOperation s_pendingAsync;

        /// <summary>Seconds of game time per frame.</summary>
        public static float FrameTime = 1f / 30f;
        /// <summary>Builds scene N (the host's part); returns false when it has no such scene.</summary>
        public static Func<int, bool> SceneBuilder;
        /// <summary>Called after each frame while network replies may be pending (the host lets them arrive).</summary>
        public static Action AfterFrame;
        /// <summary>Every level the game asked for, in order.</summary>
        public static readonly List<int> RequestedLevels = new List<int>();
        /// <summary>Errors and exceptions the scripts raised (the engine logs them and goes on).</summary>
        public static readonly List<string> Errors = new List<string>();
        public static int LoadedLevel = -1;
        public static bool QuitRequested;

        public static IEnumerable<GameObject> Roots { get { return s_lstRoots.ToArray(); } }

        internal static void AddRoot(GameObject go)
        {
            if (!s_lstRoots.Contains(go)) s_lstRoots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) { s_lstRoots.Remove(go); }

        /// <summary>Every object of the scene, parents before children.</summary>
        public static IEnumerable<GameObject> AllObjects(bool includeInactive)
        {
            var list = new List<GameObject>();
            foreach (var root in s_lstRoots.ToArray())
            {
                Walk(root.transform, list, includeInactive);
            }
            return list;
        }

        static void Walk(Transform t, List<GameObject> list, bool includeInactive)
        {
            if (!includeInactive && !t.gameObject.m_bActiveSelf) return;
            list.Add(t.gameObject);
            foreach (var child in t.m_lstChildren) Walk(child, list, includeInactive);
        }

        /// <summary>Scripts on active objects; for Start, each object's children come before it.</summary>
        static List<MonoBehaviour> ActiveScripts(bool childrenFirst = false)
        {
            var list = new List<MonoBehaviour>();
            var objects = new List<GameObject>();
            foreach (var root in s_lstRoots.ToArray())
            {
                var tree = new List<GameObject>();
                Walk(root.transform, tree, false);
                if (childrenFirst) tree.Reverse();
                objects.AddRange(tree);
            }
            foreach (var go in objects)
            {
                foreach (var c in go.m_lstComponents)
                {
                    if (c is MonoBehaviour mb && mb) list.Add(mb);
                }
            }
            return list;
        }

        /// <summary>Builds a scene: objects made inside are woken (Awake) only when it is complete.</summary>
        public static void Build(Action build)
        {
            s_bBuilding = true;
            try { build(); }
            finally { s_bBuilding = false; }
            foreach (var root in s_lstRoots.ToArray()) Awaken(root);
        }

        internal static void Awaken(GameObject go)
        {
            if (s_bBuilding || !go.activeInHierarchy) return;
            // as for Start, children wake before their parent
            foreach (var child in go.transform.m_lstChildren.ToArray())
            {
                if (child.gameObject.m_bActiveSelf) Awaken(child.gameObject);
            }
            foreach (var c in go.m_lstComponents.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_bAwoken && mb && go.activeInHierarchy)
                {
                    mb.m_bAwoken = true;
                    // Only Awake is sent. This stub never calls OnEnable, which Unity sends right
                    // after Awake and whenever a script or its object becomes enabled.
                    Invoke(mb, "Awake", NoArgument, false);
                }
            }
        }

        internal static void Disable(GameObject go)
        {
            var list = new List<MonoBehaviour>();
            go.Collect(list, false);
            foreach (var mb in list)
            {
                if (mb.enabled && mb.m_bAwoken) Invoke(mb, "OnDisable", NoArgument, false);
            }
        }

        /// <summary>Calls a script's method by name, as the engine's messages do. Returns whether it had one.</summary>
        internal static bool Invoke(MonoBehaviour mb, string methodName, object value, bool isMessage)
        {
            bool hasArgument = value != NoArgument;
            var key = (mb.GetType(), methodName + (hasArgument ? "/1" : "/0"));
            MethodInfo method;
            if (!s_methodCache.TryGetValue(key, out method))
            {
                // an exact match of the argument count first, then any method of that name
                for (int pass = 0; pass < 2 && method == null; pass++)
                {
                    for (Type t = mb.GetType(); t != null && method == null; t = t.BaseType)
                    {
                        foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            int count = m.GetParameters().Length;
                            if (m.Name == methodName && (pass == 0 ? count == (hasArgument ? 1 : 0) : count <= 1)) { method = m; break; }
                        }
                    }
                }
                s_methodCache[key] = method;
            }
            if (method == null) return false;
            var parameters = method.GetParameters();
            object[] args = null;
            if (parameters.Length == 1)
            {
                if (value == NoArgument)
                {
                    LogException(mb, methodName, new ArgumentException("the method needs an argument and none was sent"));
                    return true;
                }
                args = new[] { value };
            }
            try
            {
                method.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(mb, methodName, e.InnerException);
            }
            return true;
        }

        static void LogException(MonoBehaviour mb, string methodName, Exception e)
        {
            string text = mb.GetType().Name + "." + methodName + " (" + mb.name + "): " + e;
            Errors.Add(text);
            Console.Error.WriteLine("EXCEPTION " + text);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { m_owner = owner, m_routine = routine };
            if (Step(co)) s_lstCoroutines.Add(co);
            return co;
        }

        static bool Step(Coroutine co)
        {
            try
            {
                if (!co.m_routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                LogException(co.m_owner, "coroutine", e);
                return false;
            }
            co.m_wait = co.m_routine.Current;
            return true;
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!s_lstDestroyQueue.Contains(obj)) s_lstDestroyQueue.Add(obj);
            if (!s_bInFrame) ProcessDestroyQueue();
        }

        static void ProcessDestroyQueue()
        {
            while (s_lstDestroyQueue.Count > 0)
            {
                var obj = s_lstDestroyQueue[0];
                s_lstDestroyQueue.RemoveAt(0);
                if (!obj) continue;
                if (obj is GameObject go) DestroyNow(go);
                else if (obj is Component c)
                {
                    // Both messages are skipped when the object is inactive now, while Unity still
                    // calls OnDestroy on a script whose object had been active before.
                    if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy)
                    {
                        if (mb.enabled && mb.m_bAwoken) Invoke(mb, "OnDisable", NoArgument, false);
                        if (mb.m_bAwoken) Invoke(mb, "OnDestroy", NoArgument, false);
                    }
                    c.gameObject.m_lstComponents.Remove(c);
                    c.m_bDestroyed = true;
                }
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.activeInHierarchy) Disable(go);
            var list = new List<MonoBehaviour>();
            go.Collect(list, true);
            foreach (var mb in list)
            {
                if (mb.m_bAwoken) Invoke(mb, "OnDestroy", NoArgument, false);
            }
            if (go.transform.parent == null) RemoveRoot(go);
            else go.transform.SetParentInternal(null);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_bDestroyed = true;
            foreach (var c in go.m_lstComponents) c.m_bDestroyed = true;
            foreach (var child in go.transform.m_lstChildren) MarkDestroyed(child.gameObject);
        }

        /// <summary>Runs an action at the end of the next frame (a message the engine delivers later).</summary>
        public static void Post(Action action) { s_lstPosted.Add(action); }

        internal static void RequestLevel(int index, AsyncOperation async)
        {
            RequestedLevels.Add(index);
            s_nPendingLevel = index;
            s_pendingAsync = async;
            if (!s_bInFrame && async == null) LoadPendingLevel();
        }

        /// <summary>Unloads the current scene and builds scene N (the engine's level load).</summary>
        public static void LoadLevel(int index)
        {
            // Every root object is destroyed, while Unity keeps objects passed to
            // DontDestroyOnLoad across a level load.
            foreach (var root in s_lstRoots.ToArray()) DestroyNow(root);
            s_lstRoots.Clear();
            s_lstCoroutines.Clear();
            s_lstDestroyQueue.Clear();
            LoadedLevel = index;
            bool built = false;
            Build(() => built = SceneBuilder != null && SceneBuilder(index));
            if (!built) Console.Error.WriteLine("scene " + index + " was asked for, and the host has no such scene");
        }

        static void LoadPendingLevel()
        {
            int index = s_nPendingLevel;
            var async = s_pendingAsync;
            s_nPendingLevel = -1;
            s_pendingAsync = null;
            if (async != null) async.progress = 1f;
            LoadLevel(index);
        }

        /// <summary>One frame: Start for new scripts, Update, coroutines, OnGUI, then deferred destroys and loads.</summary>
        public static void Frame()
        {
            s_bInFrame = true;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            Input.BeginFrame();
            try
            {
                for (int pass = 0; pass < 10; pass++)
                {
                    bool any = false;
                    foreach (var mb in ActiveScripts(true))
                    {
                        if (!mb.m_bStarted && mb.enabled && mb.m_bAwoken && mb && mb.gameObject.activeInHierarchy)
                        {
                            mb.m_bStarted = true;
                            any = true;
                            Invoke(mb, "Start", NoArgument, false);
                        }
                    }
                    if (!any) break;
                }
                foreach (var mb in ActiveScripts())
                {
                    // Only Update is sent here. This loop has no FixedUpdate or LateUpdate, which
                    // Unity also calls.
                    if (mb.m_bStarted && mb.enabled && mb && mb.gameObject.activeInHierarchy) Invoke(mb, "Update", NoArgument, false);
                }
                foreach (var co in s_lstCoroutines.ToArray())
                {
                    if (!co.m_owner || !co.m_owner.gameObject.activeInHierarchy) { s_lstCoroutines.Remove(co); continue; }
                    // Only an unfinished AsyncOperation holds a coroutine back. Any other yielded
                    // value, such as a WaitForSeconds or a nested coroutine, resumes it on the
                    // next frame, unlike Unity, which waits these out.
                    if (co.m_wait is AsyncOperation op && !op.isDone) continue;
                    if (!Step(co)) s_lstCoroutines.Remove(co);
                }
                GUILayout.BeginFrame();
                foreach (var mb in ActiveScripts())
                {
                    // OnGUI runs once per frame here, while Unity calls it for several GUI events
                    // each frame, layout and repaint among them.
                    if (mb.m_bStarted && mb.enabled && mb && mb.gameObject.activeInHierarchy) Invoke(mb, "OnGUI", NoArgument, false);
                }
                GUILayout.EndFrame();
                ProcessDestroyQueue();
                foreach (var action in s_lstPosted.ToArray())
                {
                    s_lstPosted.Remove(action);
                    action();
                }
                ProcessDestroyQueue();
            }
            finally
            {
                s_bInFrame = false;
                Input.EndFrame();
            }
            if (s_nPendingLevel >= 0)
            {
                // an asynchronous load shows its progress for a frame before the switch
                if (s_pendingAsync != null && s_pendingAsync.progress < 0.9f) s_pendingAsync.progress = 0.9f;
                else LoadPendingLevel();
            }
            AfterFrame?.Invoke();
        }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        /// <summary>The app goes to the background (true) or comes back (false).</summary>
        public static void Pause(bool pause)
        {
            foreach (var mb in ActiveScripts()) Invoke(mb, "OnApplicationPause", pause, true);
        }

        /// <summary>The app quits: OnApplicationQuit, then the scene is unloaded.</summary>
        public static void Quit()
        {
            foreach (var mb in ActiveScripts()) Invoke(mb, "OnApplicationQuit", NoArgument, false);
            foreach (var root in s_lstRoots.ToArray()) DestroyNow(root);
            s_lstRoots.Clear();
        }

        /// <summary>Delivers a physics contact (the engine's part): OnTriggerEnter (or OnTriggerStay) or OnCollisionEnter on both objects.</summary>
        public static void Contact(GameObject target, GameObject other, bool trigger, bool stay = false)
        {
            s_bInFrame = true;
            try
            {
                if (trigger)
                {
                    string message = stay ? "OnTriggerStay" : "OnTriggerEnter";
                    Message(target, message, other.collider);
                    Message(other, message, target.collider);
                }
                else
                {
                    Message(target, "OnCollisionEnter", new Collision(other));
                    Message(other, "OnCollisionEnter", new Collision(target));
                }
            }
            finally
            {
                s_bInFrame = false;
            }
            ProcessDestroyQueue();
        }

        static void Message(GameObject go, string methodName, object value)
        {
            if (!go || !go.activeInHierarchy) return;
            if (value == null)
            {
                Debug.LogError("no contact: " + go.name + "'s partner has no Collider");
                return;
            }
            foreach (var c in go.m_lstComponents.ToArray())
            {
                // Disabled scripts get no contact message here, while Unity sends trigger and
                // collision messages to disabled MonoBehaviours too.
                if (c is MonoBehaviour mb && mb && mb.enabled) Invoke(mb, methodName, value, true);
            }
        }
    }
}
