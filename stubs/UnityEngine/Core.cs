// Stand-in for Unity's object model: Object, GameObject, Component, Transform, RectTransform, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string _name = "";

        public virtual string name { get { return _name; } set { _name = value ?? ""; } }

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object x, Object y) => IsNull(x) ? IsNull(y) : !IsNull(y) && ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object exists) => !IsNull(exists);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.pendingDestroy.Add(obj); }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyNow();
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        /// <summary>
        /// This body is empty here, so nothing is marked; in Unity this call keeps a root object
        /// and its whole hierarchy alive when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            var go = original as GameObject ?? (original as Component)?.gameObject;
            // Only a GameObject or a Component can be copied in this stub; any other Object, such
            // as a ScriptableObject, throws this same null message, while Unity instantiates it.
            if (go == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = Cloner.Clone(go);
            var clone = (GameObject)map[go];
            clone.name = go.name + "(Clone)";
            if (parent != null) clone.transform.SetParent(parent, false, false);
            if (worldPositionStays) clone.transform.position = go.transform.position;
            clone.Activated();
            return (T)map[original];
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var root in Engine.roots.ToArray())
            {
                if (root.activeSelf && root.GetComponentInChildren(typeof(T), false) is T t) return t;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool asset;
        [NonSerialized] bool _active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false) { foreach (var t in components) AddComponent(t); }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            // Every GameObject gets a RectTransform as its first component, unlike Unity, where
            // new GameObject(...) gets a plain Transform.
            var t = new RectTransform();
            t.go = this;
            components.Add(t);
            if (!asset) Engine.AddRoot(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => !asset && !destroyed && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (_active == value || destroyed) return;
            var was = live;
            _active = value;
            if (!was && live) Activated();
            else if (was && !live) Deactivated();
        }

        internal void Activated()
        {
            if (!live) return;
            foreach (var c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed && live) mb.Wake();
            }
            foreach (var child in transform.children.ToArray())
            {
                if (live) child.gameObject.Activated();
            }
        }

        internal void Deactivated()
        {
            foreach (var c in components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awake)
                {
                    if (mb.enabled) Engine.Send(mb, "OnDisable");
                    Engine.StopCoroutines(mb);
                }
            }
            foreach (var child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) child.gameObject.Deactivated();
            }
        }

        internal void DestroyNow()
        {
            if (live) Deactivated();
            DestroyTree();
            transform.Detach();
            Engine.roots.Remove(this);
        }

        void DestroyTree()
        {
            foreach (var c in components.ToArray()) DestroyComponent(c);
            destroyed = true;
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyTree();
        }

        void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.awake && !mb.destroyed)
            {
                Engine.Send(mb, "OnDestroy");
                Engine.StopCoroutines(mb);
                Engine.CancelInvokes(mb, null);
            }
            c.destroyed = true;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b && b.enabled && c is MonoBehaviour mb && mb.awake && live) Engine.Send(mb, "OnDisable");
            DestroyComponent(c);
            components.Remove(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType)) return transform;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (var t in new[] { req.m_Type0, req.m_Type1 })
                {
                    if (t != null && GetComponent(t) == null) AddComponent(t);
                }
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb && live) mb.Wake();
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return null;
            var c = GetComponent(type);
            if (c != null) return c;
            foreach (var child in transform.children)
            {
                if (!includeInactive && !child.gameObject.activeSelf) continue;
                c = child.gameObject.GetComponentInChildren(type, includeInactive);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            if (includeInactive || activeInHierarchy) Collect(list, includeInactive);
            return list.ToArray();
        }

        void Collect<T>(List<T> list, bool includeInactive)
        {
            foreach (var c in components) if (!c.destroyed && c is T t) list.Add(t);
            foreach (var child in transform.children)
            {
                if (includeInactive || child.gameObject.activeSelf) child.gameObject.Collect(list, includeInactive);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent(typeof(T)) is T found) return found;
            }
            return default;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb && mb.awake && go.live) Engine.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => _enabled && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awake, started;

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Engine.behaviours.Add(this);
                Engine.Send(this, "Awake");
            }
            if (enabled && !destroyed && go.live) Engine.Send(this, "OnEnable");
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.live)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines() => Engine.StopCoroutines(this);
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => Engine.CancelInvokes(this, null);
        public void CancelInvoke(string methodName) => Engine.CancelInvokes(this, methodName);
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform _parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 _localPosition;
        Quaternion _localRotation = Quaternion.identity;
        Vector3 _localScale = Vector3.one;

        public Transform parent { get { return _parent; } set { SetParent(value, true); } }
        public Transform root => _parent == null ? this : _parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public virtual Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
        public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { _localRotation = Quaternion.Euler(value); } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        // World space is screen space: a root canvas sits at the screen centre.
        internal bool rootCanvas
        {
            get
            {
                if (GetComponent<Canvas>() == null) return false;
                for (var t = _parent; t != null; t = t._parent) if (t.GetComponent<Canvas>() != null) return false;
                return true;
            }
        }

        public Vector3 position
        {
            get { return rootCanvas ? (Vector3)(Engine.screenSize / 2) : _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { if (!rootCanvas) localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return rootCanvas ? Quaternion.identity : _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 lossyScale => rootCanvas ? Vector3.one : _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale);

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            var v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform parent, bool worldPositionStays) => SetParent(parent, worldPositionStays, true);

        internal void SetParent(Transform p, bool worldPositionStays, bool notify)
        {
            if (p == _parent) return;
            var wasLive = go.live;
            var pos = position;
            var rot = rotation;
            var scale = lossyScale;
            Detach();
            _parent = p;
            if (p != null) p.children.Add(this);
            if (p == null && !go.asset) Engine.AddRoot(go);
            else Engine.roots.Remove(go);
            if (worldPositionStays)
            {
                rotation = rot;
                var ps = p == null ? Vector3.one : p.lossyScale;
                _localScale = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
                position = pos;
            }
            if (!notify) return;
            if (!wasLive && go.live) go.Activated();
            else if (wasLive && !go.live) go.Deactivated();
        }

        internal void Detach()
        {
            _parent?.children.Remove(this);
            _parent = null;
        }

        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public bool IsChildOf(Transform parent)
        {
            for (var t = this; t != null; t = t._parent) if (t == parent) return true;
            return false;
        }

        List<Transform> siblings => _parent != null ? _parent.children : Engine.roots.Select(g => g.transform).ToList();
        public int GetSiblingIndex() => siblings.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            // A root object keeps its place because this returns at once when there is no parent,
            // unlike Unity, which also reorders root objects within their scene.
            if (_parent == null) return;
            _parent.children.Remove(this);
            _parent.children.Insert(Mathf.Clamp(index, 0, _parent.children.Count), this);
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
    }

    // localPosition is derived from anchoredPosition, the anchors and the parent's rect, as in Unity.
    public sealed class RectTransform : Transform
    {
        Vector2 _anchorMin = new Vector2(0.5f, 0.5f), _anchorMax = new Vector2(0.5f, 0.5f), _pivot = new Vector2(0.5f, 0.5f);
        Vector2 _sizeDelta = new Vector2(100, 100), _anchoredPosition;

        public Vector2 anchorMin { get { return _anchorMin; } set { _anchorMin = value; } }
        public Vector2 anchorMax { get { return _anchorMax; } set { _anchorMax = value; } }
        public Vector2 pivot { get { return _pivot; } set { _pivot = value; } }
        public Vector2 sizeDelta { get { return _sizeDelta; } set { _sizeDelta = value; } }
        public Vector2 anchoredPosition { get { return _anchoredPosition; } set { _anchoredPosition = value; } }

        Rect parentRect => _parent is RectTransform p ? p.rect : new Rect();

        public Rect rect
        {
            get
            {
                var size = rootCanvas ? Engine.screenSize : Vector2.Scale(parentRect.size, _anchorMax - _anchorMin) + _sizeDelta;
                return new Rect(-_pivot.x * size.x, -_pivot.y * size.y, size.x, size.y);
            }
        }

        Vector2 anchorReference
        {
            get
            {
                var pr = parentRect;
                var a = _anchorMin + Vector2.Scale(_anchorMax - _anchorMin, _pivot);
                return pr.min + Vector2.Scale(pr.size, a);
            }
        }

        public override Vector3 localPosition
        {
            get { var p = anchorReference + _anchoredPosition; return new Vector3(p.x, p.y, _localPosition.z); }
            set { _anchoredPosition = (Vector2)value - anchorReference; _localPosition.z = value.z; }
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            var r = rect;
            fourCornersArray[0] = TransformPoint(new Vector3(r.x, r.y));
            fourCornersArray[1] = TransformPoint(new Vector3(r.x, r.y + r.height));
            fourCornersArray[2] = TransformPoint(new Vector3(r.x + r.width, r.y + r.height));
            fourCornersArray[3] = TransformPoint(new Vector3(r.x + r.width, r.y));
        }

        // Axis-aligned screen rectangle covering the world corners.
        internal Rect screenRect
        {
            get
            {
                var c = new Vector3[4];
                GetWorldCorners(c);
                float x0 = c.Min(v => v.x), y0 = c.Min(v => v.y);
                return new Rect(x0, y0, c.Max(v => v.x) - x0, c.Max(v => v.y) - y0);
            }
        }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // The cam argument is ignored and the answer is always true, with the point mapped
            // straight through the rectangle's inverse transform; Unity casts a ray through cam
            // when one is given and returns false when that ray misses the rectangle's plane.
            localPoint = rect.InverseTransformPoint(screenPoint);
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
    }

    public class PropertyAttribute : Attribute { }
    public class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    public sealed class HideInInspector : Attribute { }
    public sealed class SerializeField : Attribute { }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { internal bool done; }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class AsyncOperation : YieldInstruction { public bool isDone { get; internal set; } }
}

namespace UnityEngine
{
    // Unity's serialization rules, shared by Instantiate and JsonUtility.
    internal static class Serial
    {
        internal static Type Element(Type t) => t.IsArray ? t.GetElementType()
            : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        internal static bool Own(Type t) => t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");

        internal static bool Serialized(Type t, bool objects)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t) || typeof(Events.UnityEventBase).IsAssignableFrom(t)) return objects;
            var e = Element(t);
            if (e != null) return Element(e) == null && Serialized(e, objects);
            return Own(t) || t.IsValueType && t.Namespace == "UnityEngine";
        }

        // Public or [SerializeField] fields of a serializable type; every non-[NonSerialized] field of an engine class.
        internal static IEnumerable<System.Reflection.FieldInfo> Fields(Type type, bool objects)
        {
            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(flags))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (objects && t.Assembly == typeof(Object).Assembly) yield return f;
                    else if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && Serialized(f.FieldType, objects)) yield return f;
                }
            }
        }
    }

    // Instantiate: a deep copy of a GameObject tree; references into the tree point at the copies.
    internal static class Cloner
    {
        internal static Dictionary<Object, Object> Clone(GameObject root)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            Create(root, null, map);
            foreach (var pair in map.ToArray())
            {
                if (pair.Key is Component c) Copy(c, pair.Value, map);
            }
            return map;
        }

        static void Create(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false);
            go.SetActive(src.activeSelf);
            map[src] = go;
            map[src.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent, false, false);
            foreach (var c in src.components.Skip(1).Where(c => !c.destroyed))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children) Create(child.gameObject, go.transform, map);
        }

        static void Copy(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (var f in Serial.Fields(src.GetType(), true)) f.SetValue(dst, Remap(f.GetValue(src), map));
        }

        internal static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Events.UnityEventBase e: return e.Clone(map);
                case string _: return v;
                case Array a:
                    var n = (Array)a.Clone();
                    for (var i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                    return n;
                case IList l when Serial.Element(v.GetType()) != null:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) list.Add(Remap(x, map));
                    return list;
            }
            var t = v.GetType();
            if (t.IsValueType || !Serial.Own(t)) return v;
            var copy = Activator.CreateInstance(t, true);
            Copy(v, copy, map);
            return copy;
        }
    }
}
