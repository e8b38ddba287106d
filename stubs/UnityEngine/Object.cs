// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId = 1;
        readonly int id = nextId++;
        string objName = "";
        internal bool destroyed;

        public virtual string name { get { return objName; } set { objName = value; } }
        public int GetInstanceID() { return id; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            if (t > 0f) Runtime.After(t, () => Runtime.QueueDestroy(obj));
            else Runtime.QueueDestroy(obj);
        }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Runtime.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Runtime.Clone(original, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Runtime.Clone(original, parent, go => { go.transform.position = position; go.transform.rotation = rotation; });
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return Runtime.FindObjects(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return Runtime.FindObjects(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type) { return Runtime.FindObjects(type).ToArray(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool dontDestroy;
        internal bool isAsset;
        Transform tr;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            isAsset = Runtime.MakingAsset;
            tr = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            tr.Attach(this);
            components.Add(tr);
            Runtime.Register(this);
            foreach (Type t in types)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws when a tag that is not
        /// defined in the project is assigned, and its CompareTag reports such a tag as an error
        /// instead of just comparing strings.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is stored as a layer here, whereas Unity accepts only 0 to 31 and reports an
        /// error for other values.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { return activeSelfFlag && !destroyed && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
        }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            Runtime.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            Runtime.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(this, found, includeInactive);
            return found.ToArray();
        }
        static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.tr.children) Collect(child.gameObject, found, includeInactive);
        }
        /// <summary>
        /// This searches inactive objects as well, whereas Unity's overload without includeInactive
        /// returns only components on active GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = tr; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }


        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.Trim('/').Split('/');
                foreach (GameObject root in Runtime.SceneObjects().Where(g => g.tr.parent == null && g.name == parts[0]))
                {
                    Transform t = root.tr.Find(string.Join("/", parts.Skip(1)));
                    // A path that names only a root returns that root even when it is inactive,
                    // whereas Unity's Find returns only active objects.
                    if (parts.Length == 1) return root;
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Runtime.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        GameObject go;
        internal void Attach(GameObject owner) { go = owner; }
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public bool CompareTag(string t) { return go.tag == t; }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        internal bool awoken, started, enableCalled;
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                Runtime.EnabledChanged(this);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTr;
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get { return parentTr; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.parentTr != null) t = t.parentTr; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTr) return;
            bool was = gameObject.activeInHierarchy;
            Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
            if (parentTr != null) parentTr.children.Remove(this);
            parentTr = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Runtime.ActiveChanged(gameObject, was);
        }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public Vector3 lossyScale
        {
            get { return parentTr == null ? localScale : Vector3.Scale(parentTr.lossyScale, localScale); }
        }
        public Quaternion rotation
        {
            get { return parentTr == null ? localRotation : parentTr.rotation * localRotation; }
            set { localRotation = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
        }
        public Vector3 position
        {
            get { return parentTr == null ? localPosition : parentTr.TransformPoint(localPosition); }
            set { localPosition = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        /// <summary>
        /// The setter only turns about z toward the vector's x and y. Unity uses a from-to rotation
        /// from Vector3.right, so it also follows the z part.
        /// </summary>
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.Euler(0, 0, Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg); } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }
        /// <summary>
        /// This adds d, turned by localRotation, to localPosition, so a parent's rotation and scale
        /// also act on the move. Unity's Translate in self space moves along the object's own axes
        /// by d in world units, and no scale acts on it.
        /// </summary>
        public void Translate(Vector3 d) { localPosition += localRotation * d; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 e) { localRotation = localRotation * Quaternion.Euler(e); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// This is just localPosition's x and y, with no anchors or pivot, whereas Unity measures
        /// anchoredPosition from the anchor reference point.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
    }
}
