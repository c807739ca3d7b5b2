// Stand-in for the Unity engine API (object model: Object, GameObject, Component, Transform) — written for this project; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] private string m_Name = "";
        [NonSerialized] private int m_Id = ++s_NextId;
        private static int s_NextId;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }
        internal Object CloneAsset()
        {
            var o = (Object)MemberwiseClone();
            o.m_Id = ++s_NextId;
            o.m_Name = m_Name + "(Clone)";
            return o;
        }

        static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return m_Id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Host.QueueDestroy(obj, t); }
        /// <summary>
        /// For an object under a parent this stub marks its whole root hierarchy, whereas Unity
        /// only applies this to root objects and warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_Scene = Host.DontDestroyScene;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original); }
        public static Object Instantiate(Object original) { return Host.Clone(original); }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized] internal bool m_ActiveSelf = true;
        [NonSerialized] internal string m_Scene;
        [NonSerialized] internal bool m_Template;
        [NonSerialized] private readonly Transform m_Transform;
        [NonSerialized] internal static GameObject s_NewOwner;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            s_NewOwner = this;
            // Every object gets a RectTransform in this stub, so UI-only members work on any
            // object; Unity gives a plain Transform unless a RectTransform is asked for.
            m_Transform = new RectTransform();
            s_NewOwner = null;
            m_Components.Add(m_Transform);
            Host.OnCreated(this);
        }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
        }
        internal bool IsTemplate { get { return m_Transform.root.gameObject.m_Template; } }
        internal string Scene { get { return m_Transform.root.gameObject.m_Scene; } }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Host.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return m_Transform;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { req.m_Type0, req.m_Type1 })
                    if (rt != null && GetComponent(rt) == null) AddComponent(rt);
            s_NewOwner = this;
            var c = (Component)Activator.CreateInstance(type, true);
            s_NewOwner = null;
            c.m_GameObject = this;
            m_Components.Add(c);
            Host.OnComponentAdded(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in m_Components) if (c is T t && !c.m_Destroyed) return t;
            return default(T);
        }
        public Component GetComponent(Type type) { return (Component)(object)FindComp(type); }
        public T[] GetComponents<T>() { return Collect<T>(false, false, false).ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var l = Collect<T>(true, includeInactive, true);
            return l.Count > 0 ? l[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(true, includeInactive, false).ToArray(); }

        object FindComp(Type type)
        {
            foreach (var c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }

        List<T> Collect<T>(bool children, bool includeInactive, bool first)
        {
            var result = new List<T>();
            CollectInto(result, children, includeInactive, first);
            return result;
        }

        void CollectInto<T>(List<T> result, bool children, bool includeInactive, bool first)
        {
            if (children && !includeInactive && !activeInHierarchy) { }
            else
                foreach (var c in m_Components)
                    if (c is T t && !c.m_Destroyed) { result.Add(t); if (first) return; }
            if (children)
                foreach (var child in m_Transform.m_Children.ToArray())
                {
                    child.gameObject.CollectInto(result, true, includeInactive, first);
                    if (first && result.Count > 0) return;
                }
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;

        protected Component() { m_GameObject = GameObject.s_NewOwner; }

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
        public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            var q = m_LocalRotation * Vector3.Scale(m_LocalScale, p) + m_LocalPosition;
            return m_Parent == null ? q : m_Parent.TransformPoint(q);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (m_Parent != null) p = m_Parent.InverseTransformPoint(p);
            var q = Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition);
            return new Vector3(Div(q.x, m_LocalScale.x), Div(q.y, m_LocalScale.y), Div(q.z, m_LocalScale.z));
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
        public Transform root { get { var t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
        public int childCount { get { return m_Children.Count; } }
        public Transform GetChild(int index) { return m_Children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent) return;
            for (var a = p; a != null; a = a.m_Parent) if (a == this) return;
            Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
            if (p == null) { gameObject.m_Scene = gameObject.Scene; gameObject.m_Template = gameObject.IsTemplate; }
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = p;
            if (p != null) p.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                var ps = p == null ? Vector3.one : p.lossyScale;
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Host.Refresh(gameObject);
        }

        public void SetSiblingIndex(int index)
        {
            // On a root transform this stub does nothing, while Unity reorders root objects within
            // their scene.
            if (m_Parent == null) return;
            var list = m_Parent.m_Children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                Transform next = null;
                foreach (var c in t.m_Children) if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
    }

    public sealed class RectTransform : Transform
    {
        internal Vector2 m_SizeDelta = new Vector2(100, 100);
        internal Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        // Anchors are taken to sit at the parent's pivot, so the anchored position is the local x/y.
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
        public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set { if (m_Enabled == value) return; m_Enabled = value; Host.Refresh(this); }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Awoken, m_OnEnabled, m_Started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Host.FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Host.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }
        public void StopCoroutine(IEnumerator routine) { Host.StopCoroutines(this, c => c.m_Root == routine && routine != null); }
        public void StopCoroutine(Coroutine routine) { Host.StopCoroutines(this, c => c == routine); }
        public void StopCoroutine(string methodName) { Host.StopCoroutines(this, c => c.m_Method == methodName); }
        public void StopAllCoroutines() { Host.StopCoroutines(this, c => true); }
    }

    // ---- attributes the code puts on its types and fields ----
    public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
    public class PropertyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute { public readonly float height; public SpaceAttribute() { height = 8; } public SpaceAttribute(float height) { this.height = height; } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    /// <summary>
    /// Only up to two required types can be given here; Unity's attribute also has a constructor
    /// for three.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
    }
}
