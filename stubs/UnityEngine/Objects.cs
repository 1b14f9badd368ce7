// Stand-in for Unity's engine (UnityEngine): objects, components, transforms and scripts, with the
// members that src/ calls. Host (Host.cs) runs their life cycle and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal virtual bool Gone => destroyed;
        public virtual string name { get; set; }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.Gone;
        public static bool operator ==(Object a, Object b) => Alive(a) ? Alive(b) && ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            // Destruction happens at once in this stub: a component leaves its object's list and
            // compares equal to null straight away, unlike Unity, which delays the destruction
            // until after the current frame's updates.
            if (obj is GameObject go) Host.DestroyTree(go);
            else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
        }

        public static Object FindObjectOfType(Type type) =>
            Host.Active().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy =>
            activeSelf && !destroyed && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Host.WakeTree(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy && !Host.building) Host.Wake(m);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject Find(string name) => Host.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindWithTag(string tag) => Host.Active().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Active().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Gone => destroyed || gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<(string method, float due, float rate)> invokes = new List<(string, float, float)>();
        internal readonly List<Routine> routines = new List<Routine>();

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => invokes.Add((methodName, Time.time + time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.time + time, repeatRate));
        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

        /// <summary>Runs the routine up to its first yield at once, as Unity does.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing in this stub, unlike Unity, which returns a Coroutine handle that
            // can be yielded on or passed to StopCoroutine.
            var r = new Routine(routine);
            if (r.Step(this)) routines.Add(r);
        }

        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Call(this, methodName));
    }

    /// <summary>A coroutine and what it waits for: a frame, scaled seconds or a scene load.</summary>
    internal sealed class Routine
    {
        readonly IEnumerator body;
        object wait;
        float until;
        int frame;

        public Routine(IEnumerator body) { this.body = body; }

        public bool Ready => frame < Host.frame && (wait is WaitForSeconds ? Time.time >= until : !(wait is AsyncOperation op) || op.isDone);

        public bool Step(MonoBehaviour owner)
        {
            try
            {
                if (!body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Host.Report(e, owner);
                return false;
            }
            wait = body.Current;
            frame = Host.frame;
            if (wait is WaitForSeconds w) until = Time.time + w.seconds;
            return true;
        }
    }

    public sealed class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition
                : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                Vector3 s = parentTransform.lossyScale, v = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
                localPosition = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

        public void LookAt(Transform target)
        {
            if (target) rotation = Quaternion.LookRotation(target.position - position);
        }
    }
}
