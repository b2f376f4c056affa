// Stand-in for Unity's UnityEngine.GameObject: components, activation and the lifecycle calls it starts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> Components = new List<Component>();
        private bool activeSelfValue = true;
        internal Scene sceneValue;
        // A prefab asset: kept inactive so it runs nothing, while its copies start active.
        internal bool prefabAsset;

        public GameObject() : this(null) { }
        public GameObject(string name) : this(name, Type.EmptyTypes) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name ?? "New Game Object";
            Components.Add(new Transform { gameObjectValue = this });
            sceneValue = SceneManager.GetActiveScene();
            All.Add(this);
            foreach (var type in components) AddComponent(type);
        }
        private GameObject(bool bare) { }

        public Transform transform => (Transform)Components[0];
        public GameObject gameObject => this;
        public Scene scene => transform.parent != null ? transform.root.gameObject.scene : sceneValue;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// An undefined tag just compares unequal here, while Unity raises an error for it.
        /// </summary>
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            var before = Snapshot();
            activeSelfValue = value;
            if (value) Activate(); else Deactivate(before);
        }

        private List<(Behaviour b, bool enabled)> Snapshot() =>
            GetComponentsInChildren<Behaviour>(true).Select(b => (b, b.isActiveAndEnabled)).ToList();

        internal void Activate()
        {
            if (!activeInHierarchy) return;
            foreach (var b in GetComponentsInChildren<MonoBehaviour>(false)) b.ActivateBehaviour();
        }

        private void Deactivate(List<(Behaviour b, bool enabled)> before)
        {
            foreach (var (b, wasEnabled) in before)
                if (wasEnabled && b is MonoBehaviour mb) mb.DeactivateBehaviour(true);
        }

        internal void MoveToScene(Scene target) { sceneValue = target; }

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform)) return ToRectTransform();
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectValue = this;
            Components.Add(c);
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            if (c is MonoBehaviour mb && activeInHierarchy) mb.ActivateBehaviour();
            return c;
        }
        // A UI object's Transform is a RectTransform: the plain one is swapped, keeping place and hierarchy.
        private RectTransform ToRectTransform()
        {
            if (Components[0] is RectTransform existing) return existing;
            var old = transform;
            var rt = new RectTransform { gameObjectValue = this, localPosition = old.localPosition, localRotation = old.localRotation, localScale = old.localScale };
            var parent = old.parent;
            var index = old.GetSiblingIndex();
            foreach (Transform child in old) child.SetParentRaw(rt);
            old.SetParentRaw(null);
            Components[0] = rt;
            rt.SetParentRaw(parent);
            if (parent != null) rt.SetSiblingIndex(index);
            return rt;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => Components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(string type) => Components.FirstOrDefault(c => c.GetType().Name == type);
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
        public Component[] GetComponents(Type type) => Components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
        public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public Component GetComponentInChildren(Type type) => GetComponentsInChildren(type, false).FirstOrDefault();
        public Component GetComponentInChildren(Type type, bool includeInactive) => GetComponentsInChildren(type, includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public void GetComponentsInChildren<T>(List<T> results) => GetComponentsInChildren(false, results);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var result = new List<Component>();
            Collect(this, type, includeInactive, result);
            return result.ToArray();
        }
        private static void Collect(GameObject go, Type type, bool includeInactive, List<Component> result)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            result.AddRange(go.GetComponents(type));
            foreach (var child in go.transform.Children.ToList()) Collect(child.gameObject, type, includeInactive, result);
        }

        public T GetComponentInParent<T>() => GetComponentsInParent<T>(false).FirstOrDefault();
        public T GetComponentInParent<T>(bool includeInactive) => GetComponentsInParent<T>(includeInactive).FirstOrDefault();
        public Component GetComponentInParent(Type type) => GetComponentsInParent(type, false).FirstOrDefault();
        public T[] GetComponentsInParent<T>() => GetComponentsInParent<T>(false);
        public T[] GetComponentsInParent<T>(bool includeInactive) => GetComponentsInParent(typeof(T), includeInactive).Cast<T>().ToArray();
        public Component[] GetComponentsInParent(Type type, bool includeInactive = false)
        {
            var result = new List<Component>();
            for (var t = transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) result.AddRange(t.gameObject.GetComponents(type));
            return result.ToArray();
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        /// <summary>
        /// The options are ignored, so a message that no script receives passes silently even with
        /// RequireReceiver, where Unity logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (var mb in GetComponents<MonoBehaviour>()) mb.CallByName(methodName, value);
        }
        /// <summary>
        /// As with SendMessage, the options are ignored and a message nobody receives gives no
        /// error, unlike Unity.
        /// </summary>
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (var mb in GetComponentsInChildren<MonoBehaviour>()) mb.CallByName(methodName, parameter);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                return All.Where(g => g.activeInHierarchy && g.transform.parent == null && g.name == parts[0])
                    .Select(g => g.transform.Find(parts[1])).FirstOrDefault(t => t != null && t.gameObject.activeInHierarchy)?.gameObject;
            }
            return All.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }
        /// <summary>
        /// An undefined tag gives null in this stub, unlike Unity, which throws for a tag not
        /// defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => All.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var clone = new GameObject(true) { name = name, tag = tag, layer = layer, activeSelfValue = activeSelfValue || prefabAsset, sceneValue = sceneValue };
            map[this] = clone;
            foreach (var c in Components)
            {
                var cc = (Component)c.ShallowCopy();
                cc.NewIdentity();
                cc.gameObjectValue = clone;
                if (cc is Transform t) t.ResetHierarchy();
                if (cc is MonoBehaviour mb) { mb.ResetState(); FreshUnserialized(mb); }
                clone.Components.Add(cc);
                map[c] = cc;
            }
            All.Add(clone);
            foreach (var child in transform.Children)
            {
                var cg = child.gameObject.CloneTree(map);
                cg.transform.SetParentRaw(clone.transform);
            }
            return clone;
        }

        // As in Unity, a copy gets only the serialized fields of the project's scripts; the others
        // start as a new instance has them (the stand-in's own components are copied whole).
        private static void FreshUnserialized(MonoBehaviour copy)
        {
            var fresh = Activator.CreateInstance(copy.GetType(), true);
            for (var t = copy.GetType(); t != null && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsNotSerialized || f.IsInitOnly)
                        f.SetValue(copy, f.GetValue(fresh));
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            All.Remove(this); // as in Unity, OnDestroy's FindObjectOfType no longer finds it
            foreach (var child in transform.Children.ToList()) child.gameObject.DestroyNow();
            var wasActive = activeInHierarchy;
            foreach (var c in Components.OfType<MonoBehaviour>().ToList()) c.DestroyBehaviour(wasActive);
            foreach (var c in Components) c.destroyed = true;
            transform.SetParentRaw(null);
            destroyed = true;
        }
    }
}
