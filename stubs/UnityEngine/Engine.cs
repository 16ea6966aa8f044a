// Stand-in for the Unity player: its frame loop, messages, coroutines, invokes, 2D collisions and
// scene loading. Not a Unity API: example/ and the tests register the scenes and drive the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        public static float horizontal;
        public static bool quit;
        internal static string activeScene, sceneToLoad;
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(int, int)> touching = new HashSet<(int, int)>();
        static bool loading;

        internal class Invoke { public MonoBehaviour owner; public string method; public double next; public float rate; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float wait; }

        /// <summary>
        /// One frame of 1/60 s: Start, Update, invokes, coroutines, collisions, then the pending
        /// scene load and destroys.
        /// </summary>
        public static void Frame()
        {
            // A fixed step: deltaTime is timeScale/60 on every frame whatever the real time,
            // unlike Unity, where it follows each frame's real length.
            Time.deltaTime = Time.timeScale / 60f;
            Time.total += Time.deltaTime;
            Routine[] waiting = routines.ToArray();
            List<MonoBehaviour> running = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in running.Where(b => !b.started))
            {
                b.started = true;
                // Only Awake, Start, Update, invoked methods and OnCollisionEnter2D are ever sent.
                // OnEnable, OnDisable, LateUpdate and FixedUpdate, which Unity also calls, never
                // are.
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in running.Where(b => b != null && b.gameObject.activeInHierarchy))
                Call(b, "Update");
            foreach (Invoke i in invokes.ToArray())
            {
                if (i.owner == null) invokes.Remove(i);
                for (; i.owner != null && Time.total >= i.next; i.next += i.rate)
                    Call(i.owner, i.method);
            }
            // yield return null resumes every frame; WaitForSeconds counts scaled time.
            foreach (Routine r in waiting)
            {
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if ((r.wait -= Time.deltaTime) <= 0 && !Step(r)) routines.Remove(r);
            }
            if (Time.deltaTime > 0) Collide();
            if (sceneToLoad != null) Load(sceneToLoad);
            Remove(go => Up(go).Any(o => o.dying));
        }

        /// <summary>Removes the scene's objects but those kept by DontDestroyOnLoad, and builds the named scene.</summary>
        public static void Load(string name)
        {
            sceneToLoad = null;
            Remove(go => !Up(go).Any(o => o.kept));
            activeScene = scenes.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
            loading = true;
            scenes[activeScene]();
            loading = false;
            Wake();
        }

        /// <summary>Leaves an empty engine, as at the start of the program.</summary>
        public static void Reset()
        {
            Remove(go => true);
            invokes.Clear();
            routines.Clear();
            PlayerPrefs.prefs.Clear();
            Time.total = 0;
            Time.timeScale = 1f;
            horizontal = 0;
            quit = false;
            sceneToLoad = null;
        }

        internal static IEnumerable<GameObject> Up(GameObject go)
        {
            for (; go is not null; go = go.transform.parent?.gameObject)
                yield return go;
        }

        static void Remove(Predicate<GameObject> match)
        {
            foreach (GameObject go in objects.FindAll(match))
                go.destroyed = true;
            objects.RemoveAll(go => go.destroyed);
        }

        /// <summary>Awake for every component of an active object that has not had it yet.</summary>
        internal static void Wake()
        {
            if (loading) return;
            foreach (Component c in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList())
            {
                if (c.awoken) continue;
                c.awoken = true;
                Call(c, "Awake");
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Messages are found by name, private methods too, as Unity does.
        internal static object Call(Component target, string name, params object[] args)
        {
            (Type, string) key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args.Length > 0 ? args : null, null);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
        }

        static bool Step(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
            return true;
        }

        // Box colliders of active objects: when two begin to overlap, both hear of it.
        static void Collide()
        {
            List<BoxCollider2D> boxes = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider2D>()).Where(b => b != null && b.enabled).ToList();
            HashSet<(int, int)> now = new HashSet<(int, int)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    GameObject a = boxes[i].gameObject, b = boxes[j].gameObject;
                    Vector3 d = a.transform.position - b.transform.position;
                    // Any two overlapping enabled boxes report a hit, with rotation ignored, no
                    // Rigidbody2D needed and no push apart. In Unity at least one of the two needs
                    // a Rigidbody2D, and dynamic bodies are pushed apart.
                    if (Math.Abs(d.x) * 2 >= boxes[i].size.x + boxes[j].size.x || Math.Abs(d.y) * 2 >= boxes[i].size.y + boxes[j].size.y)
                        continue;
                    if (now.Add((a.GetInstanceID(), b.GetInstanceID())) && !touching.Contains((a.GetInstanceID(), b.GetInstanceID())))
                    {
                        Hit(a, b);
                        Hit(b, a);
                    }
                }
            touching = now;
        }

        static void Hit(GameObject go, GameObject other)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                Call(b, "OnCollisionEnter2D", new Collision2D { gameObject = other });
        }
    }
}
