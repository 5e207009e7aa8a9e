// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): only what the game's scripts call. Engine.cs runs the messages, frames and scenes.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Compares references only, so a destroyed object's Equals(null) is false here, whereas
        /// Unity's Equals treats it as null just as == does.
        /// </summary>
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone((GameObject)original, position);
        }

        /// <summary>
        /// Destruction happens at once, and a component passed on its own is ignored; Unity
        /// destroys after the current update loop and can remove a single component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject) Engine.Destroy((GameObject)obj);
        }

        /// <summary>
        /// Only this object gets keep, so its children are still removed by the next Load; Unity
        /// keeps a root's whole hierarchy.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (inScene) Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            if (!value)
            {
                List<GameObject> was = Subtree(false);
                active = false;
                foreach (GameObject g in was) Engine.Disable(g);
            }
            else
            {
                active = true;
                foreach (GameObject g in Subtree(false)) Engine.Enable(g);
            }
        }

        // This object and its descendants, depth first; with all false only those active in the hierarchy.
        internal List<GameObject> Subtree(bool all)
        {
            List<GameObject> list = new List<GameObject>();
            if (!all && !activeInHierarchy) return list;
            list.Add(this);
            foreach (Transform child in transform.children) list.AddRange(child.gameObject.Subtree(all));
            return list;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components) if (c is T) return (T)c;
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (Component c in components) if (c is T) list.Add((T)c);
            return list.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && activeInHierarchy) Engine.Wake(b);
            return c;
        }

        /// <summary>
        /// A name that no behaviour has is silently skipped; by default Unity's SendMessage logs an
        /// error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) Engine.Call(b, methodName);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.objects) if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        public static GameObject FindWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public Renderer renderer { get { return gameObject.renderer; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            List<T> list = new List<T>();
            foreach (GameObject g in gameObject.Subtree(includeInactive)) list.AddRange(g.GetComponents<T>());
            return list.ToArray();
        }

        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A world position with no local offset, so moving a parent leaves its children where they
        /// are; in Unity children follow their parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour && gameObject.activeInHierarchy)
                {
                    if (value) Engine.Wake((MonoBehaviour)this); else Engine.TurnOff((MonoBehaviour)this);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, isOn, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Run(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Engine.Call(this, methodName)); }
        public Coroutine StartCoroutine(string methodName, object value) { return StartCoroutine((IEnumerator)Engine.Call(this, methodName, value)); }
        public void StopAllCoroutines() { Engine.Stop(this); }
        public void Invoke(string methodName, float time) { Engine.Later(this, methodName, time); }
    }

    public class Coroutine { }
}
