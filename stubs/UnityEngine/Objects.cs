// Stand-in for the Unity engine (not rebuilt here): objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Unity's ToString adds the type in brackets after the name; this stub gives the bare name.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public Object() { }
        public Object(string name) { objectName = name; }

        // A component's name is its GameObject's name.
        public string name
        {
            get { return this is Component c ? c.gameObject.name : objectName; }
            set { objectName = value; }
        }

        public override string ToString() { return name; }

        // As in Unity, a destroyed object compares equal to null and tests false.
        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public static bool operator ==(Object a, Object b) { return Dead(a) && Dead(b) || ReferenceEquals(a, b) && !Dead(a); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        /// <summary>
        /// The cast throws for a component, which Unity accepts, cloning its object and returning
        /// the copied component.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Clone((GameObject)original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Awaken(copy);
            return copy;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float delay) { if (obj) Engine.destroyQueue.Add((obj, Time.time + delay)); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.transform.root.gameObject.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelf = true, isAsset, kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; internal set; }

        public GameObject(string name) : base(name)
        {
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Engine.Register(c);
            if (!Engine.building && !isAsset && activeInHierarchy) Engine.Enable(c as MonoBehaviour);
            return c;
        }

        /// <summary>
        /// Deactivating calls no OnDisable, unlike Unity; only a turn to active in the hierarchy
        /// awakens the object.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive && activeInHierarchy && !Engine.building && !isAsset) Engine.Awaken(this);
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject go in Engine.Live())
            {
                if (go.name != path[0] || !go.activeInHierarchy) continue;
                Transform t = go.transform;
                for (int i = 1; t != null && i < path.Length; i++) t = t.FindChild(path[i]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.Live())
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        /// <summary>
        /// Inactive children are searched too; Unity's form without arguments skips components on
        /// inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T c = GetComponent<T>();
            if (c != null) return c;
            foreach (Transform child in transform.children)
                if ((c = child.GetComponentInChildren<T>()) != null) return c;
            return null;
        }

        // Unity 4 shortcuts.
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Collider collider { get { return this as Collider ?? GetComponent<Collider>(); } }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it calls no OnEnable or OnDisable, as Unity's property does.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time)); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            MethodInfo m = Engine.FindMethod(GetType(), methodName, args.Length);
            if (m == null)
            {
                Debug.Log("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
        }

        /// <summary>Ends this behaviour's pending coroutines that StartCoroutine started by this name.</summary>
        public void StopCoroutine(string methodName)
        {
            Engine.coroutines.RemoveAll(co => co.c.owner == (object)this && co.c.method == methodName);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public Transform GetChild(int index) { return children[index]; }

        public Transform FindChild(string name)
        {
            foreach (Transform t in children)
                if (t.name == name) return t;
            return null;
        }

        // A child's position is its parent's position plus its localPosition.
        public Vector3 position
        {
            // Unlike Unity, the parent's rotation and scale are not applied to the child's offset.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        /// <summary>
        /// worldUp is ignored here, while Unity uses it to set the up direction of the result.
        /// </summary>
        public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position); }
    }
}
