// Stand-in for the Unity engine (UnityEngine), written for this game: the host side that loads scenes and runs frames (lifecycle, Invoke, coroutines, physics, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Every frame advances by this fixed step, whereas Unity's frame time follows the real
        /// clock.
        /// </summary>
        public static float FrameTime = 1f / 30f;
        public static Action<string> SceneBuilder;
        public static event Action Tick;
        public static Action<string> Output = Console.WriteLine;
        public static int ErrorCount;
        public static string LastError;
        public static Dictionary<string, Object> Resources = new();

        internal static readonly List<GameObject> objects = new();
        internal static readonly List<MonoBehaviour> behaviours = new();
        internal static readonly List<Collider> colliders = new();
        internal static readonly List<Rigidbody> bodies = new();
        internal static readonly List<Object> destroyQueue = new();
        internal static readonly HashSet<KeyCode> keys = new();
        internal static Touch[] touches = new Touch[0];
        internal static string pendingScene;

        static readonly List<GameObject> prefabs = new();
        static readonly List<MonoBehaviour> awakeQueue = new();
        static readonly List<(MonoBehaviour owner, MethodInfo method, double due)> invokes = new();
        static readonly List<Coroutine> coroutines = new();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();
        static readonly Dictionary<Type, Callbacks> callbacks = new();
        static bool building;
        static int frame;
        static double clock;

        internal sealed class Callbacks
        {
            internal MethodInfo awake, start, update, triggerEnter;
        }

        /// <summary>Destroys every scene object now, builds the named scene with Awake deferred, then runs Awake.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects) MarkGone(go);
            foreach (GameObject go in prefabs) MarkGone(go);
            objects.Clear();
            behaviours.Clear();
            colliders.Clear();
            bodies.Clear();
            prefabs.Clear();
            destroyQueue.Clear();
            awakeQueue.Clear();
            invokes.Clear();
            coroutines.Clear();
            keys.Clear();
            touches = new Touch[0];
            pendingScene = null;
            Physics.Reset();
            Resources = new Dictionary<string, Object>();
            building = true;
            try
            {
                SceneBuilder?.Invoke(name);
            }
            finally
            {
                building = false;
            }
            MonoBehaviour[] queued = awakeQueue.ToArray();
            awakeQueue.Clear();
            foreach (MonoBehaviour b in queued)
            {
                if (!b.awoken && !b.IsGone && b.owner.inScene && b.owner.activeInHierarchy) CallAwake(b);
            }
        }

        /// <summary>Runs one frame: Start, Update, Invokes, coroutines, Tick, physics, then Destroys and a scene load.</summary>
        public static void Step()
        {
            frame++;
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;

            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (b.started || b.IsGone || !b.enabled || !b.owner.activeInHierarchy) continue;
                if (!b.awoken) CallAwake(b);
                b.started = true;
                Call(b, CallbacksOf(b.GetType()).start);
            }

            int count = behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour b = behaviours[i];
                MethodInfo update = CallbacksOf(b.GetType()).update;
                if (update is not null && b.started && !b.IsGone && b.enabled && b.owner.activeInHierarchy) Call(b, update);
            }

            RunInvokes();
            RunCoroutines();
            try
            {
                Tick?.Invoke();
            }
            catch (Exception e)
            {
                ReportException(e);
            }
            // Physics runs once per frame with that frame's delta, after Update, coroutines and
            // Tick. Unity steps physics on a fixed timestep before Update, possibly several times
            // or not at all in one frame.
            Physics.Simulate(Time.deltaTime);
            EndFrame();
        }

        /// <summary>Steps until that much unscaled time has passed (at least one frame).</summary>
        public static void Wait(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-3));
            for (int i = 0; i < frames; i++) Step();
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held) keys.Add(key);
            else keys.Remove(key);
        }

        public static void SetTouches(params Touch[] current) => touches = current ?? new Touch[0];

        /// <summary>Takes a built object out of the scene: no lifecycle, physics or Find; Instantiate makes live copies.</summary>
        public static GameObject Prefab(GameObject go)
        {
            Transform t = go.transform;
            t.parentTransform?.children.Remove(t);
            t.parentTransform = null;
            SetInScene(go, false);
            Prune();
            prefabs.Add(go);
            return go;
        }

        public static IEnumerable<GameObject> SceneObjects() => objects.FindAll(o => !o.destroyed);

        public static void ReportException(Exception e)
        {
            if (e is TargetInvocationException { InnerException: not null } wrapped) e = wrapped.InnerException;
            string line = e.GetType().Name + ": " + e.Message;
            Output(line);
            string top = e.StackTrace?.Split('\n')[0].Trim();
            if (!string.IsNullOrEmpty(top)) Output("  " + top);
            ErrorCount++;
            LastError = line;
        }

        internal static void Error(string message)
        {
            Output("ERROR: " + message);
            ErrorCount++;
            LastError = message;
        }

        internal static void AddObject(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        /// <summary>A component added to a scene object: registered, and woken now (or after the scene build).</summary>
        internal static void Adopt(Component c)
        {
            Register(c);
            if (c is not MonoBehaviour b) return;
            if (building) awakeQueue.Add(b);
            else if (b.owner.activeInHierarchy) CallAwake(b);
        }

        /// <summary>A fresh copy from Instantiate joins the scene; its scripts wake now (or after the scene build).</summary>
        internal static void Bring(GameObject root)
        {
            var added = new List<MonoBehaviour>();
            Enter(root, added);
            if (building) awakeQueue.AddRange(added);
            else AwakeTree(root);
        }

        static void Enter(GameObject go, List<MonoBehaviour> added)
        {
            AddObject(go);
            foreach (Component c in go.components)
            {
                Register(c);
                if (c is MonoBehaviour b) added.Add(b);
            }
            foreach (Transform child in go.transform.children) Enter(child.owner, added);
        }

        static void Register(Component c)
        {
            if (c is MonoBehaviour b) behaviours.Add(b);
            else if (c is Collider collider) colliders.Add(collider);
            else if (c is Rigidbody body) bodies.Add(body);
        }

        static void SetInScene(GameObject go, bool inScene)
        {
            go.inScene = inScene;
            foreach (Transform child in go.transform.children) SetInScene(child.owner, inScene);
        }

        /// <summary>Awake for the scripts of an object (and its children) that has just become active.</summary>
        internal static void AwakeTree(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour { awoken: false } b && !b.IsGone) CallAwake(b);
            }
            foreach (Transform child in go.transform.children.ToArray()) AwakeTree(child.owner);
        }

        static void CallAwake(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, CallbacksOf(b.GetType()).awake);
        }

        /// <summary>
        /// Host looks up only these four messages. OnEnable, OnDisable, OnDestroy, LateUpdate and
        /// FixedUpdate, which Unity sends, get no lookup here.
        /// </summary>
        internal static Callbacks CallbacksOf(Type type)
        {
            if (callbacks.TryGetValue(type, out Callbacks found)) return found;
            return callbacks[type] = new Callbacks
            {
                awake = FindMethod(type, "Awake"),
                start = FindMethod(type, "Start"),
                update = FindMethod(type, "Update"),
                triggerEnter = FindMethod(type, "OnTriggerEnter", typeof(Collider)),
            };
        }

        /// <summary>An instance method of the script's class or its bases, private ones included.</summary>
        static MethodInfo FindMethod(Type type, string name, Type parameter = null)
        {
            if (methods.TryGetValue((type, name), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            Type[] parameters = parameter is null ? Type.EmptyTypes : new[] { parameter };
            for (Type t = type; found is null && t is not null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
            }
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a script method; an exception is printed like Unity's console and the frame goes on.</summary>
        static void Call(MonoBehaviour b, MethodInfo method, params object[] arguments)
        {
            if (method is null) return;
            try
            {
                object result = method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                // Any called method that returns an IEnumerator starts a coroutine, Awake, Update
                // and OnTriggerEnter included. Unity runs Start as a coroutine this way, but not
                // Awake or Update.
                if (result is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (Exception e)
            {
                ReportException(e);
            }
        }

        internal static void SendTriggerEnter(Collider self, Collider other)
        {
            if (self.IsGone || other.IsGone) return;
            foreach (Component c in self.owner.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.IsGone) Call(b, CallbacksOf(b.GetType()).triggerEnter, other);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string methodName, float delay)
        {
            MethodInfo method = FindMethod(owner.GetType(), methodName);
            if (method is null) Error($"Trying to Invoke method: {owner.GetType().Name}.{methodName} couldn't be called.");
            else invokes.Add((owner, method, clock + delay));
        }

        static void RunInvokes()
        {
            foreach (var call in invokes.ToArray())
            {
                bool stopped = call.owner.IsGone || !call.owner.owner.activeInHierarchy;
                if (!stopped && clock + 1e-4 < call.due) continue;
                invokes.Remove(call);
                if (!stopped) Call(call.owner, call.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.owner.activeInHierarchy)
            {
                Error($"Coroutine couldn't be started because the the game object '{owner.name}' is inactive!");
                return null;
            }
            var coroutine = new Coroutine { owner = owner };
            coroutine.stack.Push(routine);
            Advance(coroutine);
            if (!coroutine.done) coroutines.Add(coroutine);
            return coroutine;
        }

        /// <summary>Runs the routine to its next yield; `null` waits a frame, WaitForSeconds scaled seconds, an IEnumerator runs nested.</summary>
        static void Advance(Coroutine coroutine)
        {
            while (coroutine.stack.Count > 0)
            {
                IEnumerator routine = coroutine.stack.Peek();
                bool more;
                try
                {
                    more = routine.MoveNext();
                }
                catch (Exception e)
                {
                    ReportException(e);
                    break;
                }
                if (!more)
                {
                    coroutine.stack.Pop();
                    continue;
                }
                if (routine.Current is IEnumerator nested)
                {
                    coroutine.stack.Push(nested);
                    continue;
                }
                coroutine.yieldFrame = frame;
                // Any other yielded value waits one frame, including a Coroutine returned by
                // StartCoroutine. Unity instead holds the caller until a yielded Coroutine
                // finishes.
                coroutine.resumeAt = routine.Current is WaitForSeconds wait ? clock + wait.seconds : 0;
                return;
            }
            coroutine.done = true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.done) continue;
                if (coroutine.owner.IsGone || !coroutine.owner.owner.activeInHierarchy) coroutine.done = true;
                else if (frame > coroutine.yieldFrame && clock + 1e-4 >= coroutine.resumeAt) Advance(coroutine);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void EndFrame()
        {
            if (destroyQueue.Count > 0)
            {
                Object[] queued = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in queued) DestroyNow(o);
                Prune();
            }
            if (pendingScene is not null) LoadScene(pendingScene);
        }

        /// <summary>Drops destroyed objects and prefabs from the scene lists.</summary>
        static void Prune()
        {
            objects.RemoveAll(o => o.destroyed || !o.inScene);
            behaviours.RemoveAll(b => b.IsGone || !b.owner.inScene);
            colliders.RemoveAll(c => c.IsGone || !c.owner.inScene);
            bodies.RemoveAll(b => b.IsGone || !b.owner.inScene);
            awakeQueue.RemoveAll(b => b.IsGone || !b.owner.inScene);
        }

        static void DestroyNow(Object o)
        {
            if (o is GameObject go && !go.destroyed)
            {
                Transform t = go.transform;
                t.parentTransform?.children.Remove(t);
                t.parentTransform = null;
                MarkGone(go);
            }
            else if (o is Component c && c is not Transform && !c.IsGone)
            {
                // A Transform never reaches this branch and is skipped without a message, whereas
                // Unity logs an error when a Transform is destroyed.
                c.owner.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void MarkGone(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkGone(child.owner);
        }
    }
}
