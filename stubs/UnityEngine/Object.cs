// Stand-in for the Unity engine (UnityEngine): a plain object model written from what src/ calls.
// Unity itself is not rebuilt here; Engine.cs runs the scripts on these objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }

        internal virtual bool alive => !destroyed;

        // As in Unity, a destroyed object equals null and converts to false.
        public static implicit operator bool(Object o) => !(o is null) && o.alive;
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? this == x : o is null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object obj) => Engine.Destroy(obj, 0);
        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
        /// <summary>
        /// Marks the root of the object's hierarchy, so calling this on a child keeps its whole
        /// hierarchy through a load. Unity honours DontDestroyOnLoad only for root objects.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) => Root(obj).keep = true;
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)Engine.Clone(original, position, rotation);

        static GameObject Root(Object obj)
        {
            var t = obj is GameObject g ? g.transform : ((Component)obj).transform;
            while (!(t.parent is null)) t = t.parent;
            return t.gameObject;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep;
        public string tag = "Untagged";
        /// <summary>Stand-in only: a prefab stays out of the running scene; Instantiate copies it in.</summary>
        public bool isPrefab;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        internal bool InScene
        {
            get
            {
                var t = transform;
                while (!(t.parent is null)) t = t.parent;
                return !destroyed && !t.gameObject.isPrefab;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.WakeInFrame();
            else Engine.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
        }

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.WakeInFrame();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>(components.OfType<T>());
            foreach (Transform child in transform)
                if (child.gameObject.activeInHierarchy) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; !(t is null); t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        static IEnumerable<GameObject> Live => Engine.objects.Where(g => g.InScene && g.activeInHierarchy).ToList();
        public static GameObject Find(string name) => Live.FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Live.FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Live.Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool alive => !destroyed && !gameObject.destroyed;

        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting the parent keeps the world position and rotation, as Unity does.</summary>
        public Transform parent
        {
            get => _parent;
            set
            {
                var p = position;
                var r = rotation;
                SetParent(value);
                position = p;
                rotation = r;
            }
        }
        internal void SetParent(Transform value)
        {
            _parent?.children.Remove(this);
            _parent = value;
            _parent?.children.Add(this);
        }

        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }
        public Quaternion rotation
        {
            get => _parent is null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void LookAt(Transform target)
        {
            var d = target.position - position;
            if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d);
        }
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
        /// <summary>
        /// Matches only direct children by name, whereas Unity's Transform.Find also accepts a
        /// slash-separated path to deeper children.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
