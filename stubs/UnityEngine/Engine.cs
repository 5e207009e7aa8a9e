// Stand-in for the Unity engine's player loop: the host registers scenes, then drives frames and taps.
// Messages, coroutines, Invoke, scene loading, input, raycasts and PlayerPrefs work as the engine's do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public double wakeAt; public int frame; }
        class Invocation { public MonoBehaviour owner; public string method; public double at; }

        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
        public static readonly List<Exception> errors = new List<Exception>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        internal static double now;
        internal static int loadedLevel = -1;
        static int frameCount, pendingLevel = -1;
        static bool playing;

        // Forgets the running game: objects, timers, time and the loaded scene.
        public static void Reset()
        {
            objects.Clear(); routines.Clear(); invocations.Clear(); errors.Clear();
            now = 0; frameCount = 0; loadedLevel = pendingLevel = -1; playing = false;
        }

        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        internal static void LoadLater(int index) { pendingLevel = index; }

        internal static int IndexOf(string name) { return levels.FindIndex(l => l.Key == name); }

        // Ends the current scene and builds the one at index; then every active object wakes in creation order.
        public static void Load(int index)
        {
            End(false);
            loadedLevel = index;
            levels[index].Value();
            playing = true;
            foreach (GameObject g in objects.ToArray()) Enable(g);
        }

        // Ends the scene: OnDisable for every active behaviour, then the objects are gone (all of them on quit).
        public static void End(bool quit = true)
        {
            playing = false;
            Remove(objects.FindAll(g => quit || !g.keep));
        }

        // OnDisable for all of them first, children too, then they are gone with their timers.
        static void Remove(List<GameObject> gone)
        {
            foreach (GameObject g in gone) if (g.activeInHierarchy) Disable(g);
            // Only OnDisable is sent on the way out; Unity also sends OnDestroy to each behaviour
            // of a destroyed object.
            foreach (GameObject g in gone)
            {
                g.destroyed = true;
                objects.Remove(g);
            }
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
            invocations.RemoveAll(i => i.owner.gameObject.destroyed);
        }

        internal static void Enable(GameObject g)
        {
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
                if (g.activeInHierarchy) Wake(b);
        }

        internal static void Disable(GameObject g)
        {
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) TurnOff(b);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!playing || b.destroyed) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && !b.isOn && b.gameObject.activeInHierarchy) { b.isOn = true; Call(b, "OnEnable"); }
        }

        internal static void TurnOff(MonoBehaviour b)
        {
            if (!b.isOn) return;
            b.isOn = false;
            // This also drops the behaviour's coroutines when only enabled went false; Unity keeps
            // those running and stops them only when the object goes inactive or is destroyed.
            Stop(b);
            Call(b, "OnDisable");
        }

        internal static GameObject Clone(GameObject original, Vector3 position)
        {
            // Only this object's own components are copied, and shallowly: children are not cloned
            // and fields still point at the original's objects. Unity copies the whole hierarchy
            // and points internal references at the copies.
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.tag = original.tag;
            clone.active = original.active;
            clone.transform.position = position;
            clone.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component copy = c.Copy();
                copy.gameObject = clone;
                MonoBehaviour b = copy as MonoBehaviour;
                if (b != null) b.awoken = b.isOn = b.started = false;
                clone.components.Add(copy);
            }
            if (playing) Enable(clone);
            return clone;
        }

        internal static void Destroy(GameObject g)
        {
            Remove(g.Subtree(true));
        }

        static MethodInfo Find(Type type, string method, int args)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == method && m.GetParameters().Length == args) return m;
            return null;
        }

        // Calls a message or named method if the behaviour has it; an exception is logged as the engine does.
        public static object Call(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = Find(b.GetType(), method, args.Length);
            if (m == null) return null;
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException e)
            {
                errors.Add(e.InnerException);
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator body)
        {
            if (body != null) Step(new Routine { owner = owner, body = body });
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { errors.Add(e); Console.Error.WriteLine(e); more = false; }
            routines.Remove(r);
            if (!more) return;
            // Any yield other than WaitForSeconds resumes on the next frame, and that includes a
            // Coroutine from a nested StartCoroutine; Unity waits for a nested routine to finish.
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.wakeAt = now + (wait == null ? 0 : wait.seconds);
            r.frame = frameCount;
            routines.Add(r);
        }

        internal static void Stop(MonoBehaviour owner) { routines.RemoveAll(r => r.owner == owner); }

        internal static void Later(MonoBehaviour owner, string method, float time)
        {
            invocations.Add(new Invocation { owner = owner, method = method, at = now + time });
        }

        static void Each(string message)
        {
            foreach (GameObject g in objects.ToArray())
                foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
                    if (b.isOn && !g.destroyed) Call(b, message);
        }

        static void Send(GameObject g, string message)
        {
            if (g == null || !g.activeInHierarchy) return;
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) if (b.isOn) Call(b, message);
        }

        // One frame: Start where due, FixedUpdate, the taps, Update, LateUpdate, then due coroutines and Invokes.
        public static void Frame(Action taps = null)
        {
            now += Time.deltaTime;
            frameCount++;
            foreach (GameObject g in objects.ToArray())
                foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
                    if (b.isOn && !b.started) { b.started = true; Call(b, "Start"); }
            // Runs exactly once a frame and never reads fixedDeltaTime; Unity runs one FixedUpdate
            // per elapsed fixed step, which may be none or several.
            Each("FixedUpdate");
            if (taps != null) taps();
            Each("Update");
            Each("LateUpdate");
            // Coroutines resume after LateUpdate here; Unity resumes yield null and WaitForSeconds
            // between Update and LateUpdate.
            foreach (Routine r in routines.ToArray())
                if (r.frame < frameCount && r.wakeAt <= now + 1e-6 && routines.Contains(r)) Step(r);
            foreach (Invocation i in invocations.ToArray())
                if (i.at <= now + 1e-6)
                {
                    invocations.Remove(i);
                    if (!i.owner.destroyed && !i.owner.gameObject.destroyed) Call(i.owner, i.method);
                }
            if (pendingLevel != -1)
            {
                int index = pendingLevel;
                pendingLevel = -1;
                Load(index);
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
        }

        // A tap at a point: the press frame, the release frame, then 0.1 s more.
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            GameObject pressed = null;
            Input.down = Input.held = true;
            Frame(() => { pressed = Physics.HitAt(x, y); Send(pressed, "OnMouseDown"); });
            Input.down = Input.held = false;
            Input.up = true;
            Frame(() =>
            {
                Send(pressed, "OnMouseUp");
                if (pressed != null && Physics.HitAt(x, y) == pressed) Send(pressed, "OnMouseUpAsButton");
            });
            Input.up = false;
            Wait(0.1f);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        public static void LoadLevel(int index) { Engine.LoadLater(index); }
        /// <summary>
        /// A name that was never registered gives index -1, which Frame takes as nothing pending,
        /// so the call is dropped; Unity logs an error instead.
        /// </summary>
        public static void LoadLevel(string name) { Engine.LoadLater(Engine.IndexOf(name)); }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool down, held, up;
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Physics
    {
        // The front-most (smallest z) active, enabled box collider that holds the point's x and y.
        internal static GameObject HitAt(float x, float y)
        {
            BoxCollider best = null;
            foreach (GameObject g in Engine.objects)
            {
                if (!g.activeInHierarchy) continue;
                foreach (BoxCollider c in g.GetComponents<BoxCollider>())
                {
                    Vector3 p = g.transform.position;
                    if (c.enabled && Math.Abs(x - p.x) <= c.size.x / 2 && Math.Abs(y - p.y) <= c.size.y / 2
                        && (best == null || p.z < best.transform.position.z)) best = c;
                }
            }
            return best == null ? null : best.gameObject;
        }

        /// <summary>
        /// The ray's direction and maxDistance are ignored, and hitInfo.collider is the object's
        /// first BoxCollider; Unity traces the ray through each collider's real shape.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            GameObject hit = HitAt(ray.origin.x, ray.origin.y);
            hitInfo = new RaycastHit();
            if (hit == null) return false;
            hitInfo.collider = hit.GetComponent<BoxCollider>();
            hitInfo.point = new Vector3(ray.origin.x, ray.origin.y, hit.transform.position.z);
            return true;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }

        // The host's part: one "key<TAB>int|float<TAB>value" line a key.
        public static void Load(string path)
        {
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                if (p[1] == "int") values[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
                else values[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
            }
        }

        public static void Save(string path)
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in values)
                lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(path, lines);
        }
    }
}
