// Stand-in for the Unity engine's player loop (UnityEngine): the host registers scenes and prefabs,
// loads a scene and runs frames. Messages, coroutines, InvokeRepeating and Destroy behave as the
// scripts expect of Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const double Epsilon = 1E-06;

        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> messages = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        static readonly List<Object> doomed = new List<Object>();
        // Components waiting for Awake while a scene or a copy is being built.
        static List<Component> deferred;
        internal static bool template;
        static double time;
        static int frame;
        static string sceneToLoad;

        public static string activeScene { get; private set; }

        /// <summary>
        /// A coroutine, or a method called by InvokeRepeating.
        /// </summary>
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator coroutine;
            public MethodInfo method;
            public float rate;
            public int frame;
            public double at;
        }

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// What build makes is a template: it never wakes, updates or shows up in a Find.
        /// </summary>
        public static void AddPrefab(string path, Func<GameObject> build)
        {
            template = true;
            try {
                prefabs[path] = build();
            } finally {
                template = false;
            }
        }

        /// <summary>
        /// Loads the scene and runs its first frame, as the player does at launch.
        /// </summary>
        public static void Start(string scene)
        {
            LoadScene(scene);
            EndFrame();
            Step();
        }

        public static void Run(float seconds)
        {
            for (int i = Mathf.RoundToInt(seconds / Time.deltaTime); i > 0; i--) {
                Step();
            }
        }

        /// <summary>
        /// Active objects in hierarchy order.
        /// </summary>
        public static List<GameObject> Live()
        {
            return roots.ToList().SelectMany(r => Tree(r.gameObject)).ToList();
        }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            if (!go.activeInHierarchy) {
                return Enumerable.Empty<GameObject>();
            }
            return new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
        }

        public static void Step()
        {
            frame++;
            time += Time.deltaTime;
            while (unstarted.Count > 0) {
                var starting = unstarted.Where(m => !m.IsDead).ToList();
                unstarted.Clear();
                foreach (var mb in starting) {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            foreach (var mb in Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()) {
                if (mb.started && mb.enabled && !mb.IsDead) {
                    Send(mb, "Update");
                }
            }
            foreach (var r in routines.ToList()) {
                // Coroutines on an inactive object are only skipped here and resume when it is
                // activated again, whereas Unity stops them when the object is deactivated.
                if (r.owner.IsDead || !r.owner.gameObject.activeInHierarchy) {
                    continue;
                }
                if (r.method != null) {
                    for (; time >= r.at - Epsilon && !r.owner.IsDead; r.at += r.rate) {
                        Call(r.owner, r.method);
                    }
                } else if (frame >= r.frame && time >= r.at - Epsilon) {
                    Advance(r);
                }
            }
            // Bodies move only by their velocity times the frame time. There is no gravity and no
            // collisions, unlike Unity's 2D physics.
            foreach (var body in Live().SelectMany(g => g.components).OfType<Rigidbody2D>().Where(b => !b.isKinematic)) {
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            EndFrame();
        }

        static void EndFrame()
        {
            DestroyDoomed();
            if (sceneToLoad != null) {
                var name = sceneToLoad;
                sceneToLoad = null;
                foreach (var root in roots.ToList().Where(r => !r.gameObject.kept)) {
                    DestroyNow(root.gameObject);
                }
                activeScene = name;
                Console.WriteLine("scene: " + name);
                deferred = new List<Component>();
                scenes[name]();
                var built = deferred;
                deferred = null;
                Wake(built);
                DestroyDoomed();
            }
            routines.RemoveAll(r => r.owner.IsDead);
        }

        internal static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name)) {
                throw new ArgumentException("no scene: " + name);
            }
            sceneToLoad = name;
        }

        internal static void Added(Component component)
        {
            if (component.gameObject.template) {
                return;
            }
            if (deferred != null) {
                deferred.Add(component);
            } else {
                Wake(new List<Component> { component });
            }
        }

        /// <summary>
        /// Awake on each behaviour not yet awake whose object is active, then OnEnable.
        /// </summary>
        internal static void Wake(List<Component> components)
        {
            var waking = components.OfType<MonoBehaviour>().Where(m => !m.awoken && !m.IsDead && m.gameObject.activeInHierarchy).ToList();
            waking.ForEach(m => m.awoken = true);
            waking.ForEach(m => Send(m, "Awake"));
            foreach (var mb in waking) {
                if (mb.enabled) {
                    Send(mb, "OnEnable");
                }
                unstarted.Add(mb);
            }
        }

        internal static Object Clone(Object original)
        {
            var source = (original as GameObject) ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var outer = deferred;
            var wasTemplate = template;
            deferred = new List<Component>();
            template = false;
            var copy = Copy(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component)) {
                CopyFields(pair.Key, pair.Value, map);
            }
            var made = deferred;
            deferred = outer;
            template = wasTemplate;
            if (outer != null) {
                outer.AddRange(made);
            } else {
                Wake(made);
            }
            return map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            if (parent != null) {
                copy.transform.SetParent(parent, false);
            }
            map[source] = copy;
            foreach (var c in source.components) {
                map[c] = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
            }
            foreach (var child in source.transform.children) {
                Copy(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        /// <summary>
        /// Public and [SerializeField] fields, as a prefab keeps them; a reference into the copied
        /// hierarchy points at the copy.
        /// </summary>
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (var type = from.GetType(); type != typeof(Component); type = type.BaseType) {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (field.IsInitOnly || !(field.IsPublic || field.IsDefined(typeof(SerializeField)))) {
                        continue;
                    }
                    var value = field.GetValue(from);
                    var inner = value as Object;
                    if (inner is object && map.ContainsKey(inner)) {
                        value = map[inner];
                    }
                    field.SetValue(to, value);
                }
            }
        }

        internal static void Destroy(Object obj)
        {
            doomed.Add(obj);
        }

        static void DestroyDoomed()
        {
            while (doomed.Count > 0) {
                var obj = doomed[0];
                doomed.RemoveAt(0);
                var component = obj as Component;
                if (obj is GameObject) {
                    DestroyNow((GameObject)obj);
                } else if (component is object && !component.IsDead) {
                    component.gameObject.components.Remove(component);
                    Gone(component);
                }
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) {
                return;
            }
            foreach (var child in go.transform.children.ToList()) {
                DestroyNow(child.gameObject);
            }
            (go.transform.parent != null ? go.transform.parent.children : roots).Remove(go.transform);
            go.components.ForEach(Gone);
            go.destroyed = true;
        }

        static void Gone(Component component)
        {
            var mb = component as MonoBehaviour;
            if (mb is object && mb.awoken) {
                // Only OnDestroy is sent. Unity first sends OnDisable to a behaviour that is
                // enabled and active.
                Send(mb, "OnDestroy");
            }
            component.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator coroutine)
        {
            var r = new Routine { owner = owner, coroutine = coroutine };
            routines.Add(r);
            Advance(r);
            return new Coroutine();
        }

        /// <summary>
        /// Runs a coroutine to its next yield: null resumes next frame, WaitForSeconds after that much
        /// game time.
        /// </summary>
        static void Advance(Routine r)
        {
            bool more;
            try {
                more = r.coroutine.MoveNext();
            } catch (Exception e) {
                Console.Error.WriteLine(e);
                more = false;
            }
            if (!more) {
                routines.Remove(r);
                return;
            }
            // Only WaitForSeconds delays the routine. Any other yielded value, such as a nested
            // Coroutine, resumes on the next frame, whereas Unity waits for that coroutine to
            // finish.
            var wait = r.coroutine.Current as WaitForSeconds;
            r.frame = frame + 1;
            r.at = wait == null ? 0 : time + wait.seconds;
        }

        internal static void InvokeRepeating(MonoBehaviour owner, string methodName, float delay, float rate)
        {
            routines.Add(new Routine { owner = owner, method = Message(owner.GetType(), methodName), at = time + delay, rate = rate });
        }

        /// <summary>
        /// Found by name whatever its access, on the most derived class that declares it.
        /// </summary>
        static MethodInfo Message(Type type, string name)
        {
            var key = Tuple.Create(type, name);
            MethodInfo method;
            if (!messages.TryGetValue(key, out method)) {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[key] = method;
            }
            return method;
        }

        static void Send(MonoBehaviour mb, string name)
        {
            var method = Message(mb.GetType(), name);
            if (method != null) {
                Call(mb, method);
            }
        }

        // An exception is logged and the frame goes on, as in Unity.
        static void Call(MonoBehaviour mb, MethodInfo method)
        {
            try {
                method.Invoke(mb, null);
            } catch (TargetInvocationException e) {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
