// Stand-in for the Unity engine (UnityEngine), written for this game: the object model (Object, GameObject, Component, MonoBehaviour), Instantiate, Destroy and Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        string objectName;
        internal int instanceId = NewId();
        internal bool destroyed;

        internal static int NewId() => ++lastId;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>True once destroyed (for a component, also once its object is destroyed).</summary>
        internal virtual bool IsGone => destroyed;

        static bool IsNull(Object o) => o is null || o.IsGone;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && IsGone;
        public override int GetHashCode() => instanceId;
        public override string ToString() => $"{name} ({GetType().FullName})";

        /// <summary>Removes the object (a game object with its children) at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is not null) Host.destroyQueue.Add(obj);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Instantiate(original, position, rotation, null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            Object copy = Clone(original, out GameObject root);
            if (parent is not null) root.transform.SetParent(parent, false);
            root.transform.position = position;
            root.transform.rotation = rotation;
            Host.Bring(root);
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            Object copy = Clone(original, out GameObject root);
            Host.Bring(root);
            return (T)copy;
        }

        /// <summary>
        /// Copies the game object of original with its children and components; fields that point into the
        /// copied tree are pointed at the copies. Returns the copy of original.
        /// </summary>
        static Object Clone(Object original, out GameObject root)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Only a game object or a component can be copied here, and any other Object, such as
            // a Material or a Sprite, throws; Unity's Instantiate clones those as well.
            if (source is null) throw new ArgumentException("The Object you want to instantiate is null or not a game object.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            root = source.CloneTree(null, map);
            root.name = source.name + "(Clone)";
            foreach (Object copy in map.Values)
            {
                if (copy is Component component) component.RemapFields(map);
            }
            return map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool inScene;

        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            if (!live) return;
            components.Add(new Transform { owner = this });
            Host.AddObject(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parentTransform is null || transform.parentTransform.owner.activeInHierarchy);

        /// <summary>
        /// Activation only runs Awake on scripts that have not woken yet. Unity also sends OnEnable
        /// when an object is activated and OnDisable when it is deactivated, and this stub sends
        /// neither.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value && inScene) Host.AwakeTree(this);
        }

        /// <summary>The first active scene object with that name.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.objects)
            {
                if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t) found.Add(t);
            }
            return found.ToArray();
        }

        /// <summary>Components of this object and its descendants that are active in the hierarchy.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            CollectInChildren(found);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            found.AddRange(GetComponents<T>());
            foreach (Transform child in transform.children) child.owner.CollectInChildren(found);
        }

        public T AddComponent<T>() where T : Component
        {
            if (typeof(Transform).IsAssignableFrom(typeof(T))) return (T)(object)UpgradeTransform(typeof(T));
            var component = (T)Activator.CreateInstance(typeof(T), true);
            component.owner = this;
            components.Add(component);
            if (inScene) Host.Adopt(component);
            return component;
        }

        /// <summary>Replaces the plain Transform by a RectTransform that keeps its place, parent and children.</summary>
        Transform UpgradeTransform(Type type)
        {
            Transform old = transform;
            if (type.IsInstanceOfType(old)) return old;
            var upgraded = (Transform)Activator.CreateInstance(type, true);
            upgraded.owner = this;
            upgraded.localPosition = old.localPosition;
            upgraded.localRotation = old.localRotation;
            upgraded.localScale = old.localScale;
            upgraded.parentTransform = old.parentTransform;
            upgraded.children = old.children;
            if (old.parentTransform is not null)
            {
                List<Transform> siblings = old.parentTransform.children;
                siblings[siblings.IndexOf(old)] = upgraded;
            }
            foreach (Transform child in upgraded.children) child.parentTransform = upgraded;
            components[0] = upgraded;
            old.destroyed = true;
            return upgraded;
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, false) { tag = tag, layer = layer, activeSelf = activeSelf };
            map[this] = copy;
            foreach (Component c in components)
            {
                Component cloned = c.CloneFor(copy);
                copy.components.Add(cloned);
                map[c] = cloned;
            }
            Transform t = copy.transform;
            t.parentTransform = parent;
            t.children = new List<Transform>();
            parent?.children.Add(t);
            foreach (Transform child in transform.children) child.owner.CloneTree(t, map);
            return copy;
        }
    }

    public class Component : Object
    {
        static readonly Dictionary<Type, FieldInfo[]> referenceFields = new();
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag => owner.tag;
        public override string name { get => owner.name; set => owner.name = value; }
        internal override bool IsGone => destroyed || (owner is not null && owner.destroyed);

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();

        internal Component CloneFor(GameObject copyOwner)
        {
            // MemberwiseClone copies every field, private and unserialized ones included. Unity's
            // Instantiate carries over only serialized fields and leaves the others at their
            // initial values.
            var copy = (Component)MemberwiseClone();
            copy.owner = copyOwner;
            copy.destroyed = false;
            copy.instanceId = NewId();
            copy.ResetEngineState();
            return copy;
        }

        internal virtual void ResetEngineState() { }

        /// <summary>Points the script's reference fields that lead into the copied tree at the copies.</summary>
        internal void RemapFields(Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in ReferenceFields(GetType()))
            {
                object value = field.GetValue(this);
                object copied = CopyValue(value, map);
                if (!ReferenceEquals(value, copied)) field.SetValue(this, copied);
            }
        }

        static FieldInfo[] ReferenceFields(Type type)
        {
            if (referenceFields.TryGetValue(type, out FieldInfo[] cached)) return cached;
            var fields = new List<FieldInfo>();
            for (Type t = type; t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.FieldType.IsValueType && f.FieldType != typeof(string)) fields.Add(f);
                }
            }
            return referenceFields[type] = fields.ToArray();
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object copy) ? copy : o;
                case Array array:
                    var copiedArray = (Array)array.Clone();
                    if (array.Rank == 1 && !array.GetType().GetElementType().IsValueType)
                    {
                        for (int i = 0; i < copiedArray.Length; i++) copiedArray.SetValue(CopyValue(copiedArray.GetValue(i), map), i);
                    }
                    return copiedArray;
                case IList list when value.GetType().IsGenericType:
                    var copiedList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) copiedList.Add(CopyValue(item, map));
                    return copiedList;
                case UnityEvent unityEvent:
                    return unityEvent.CopyWith(listener => CopyValue(listener, map));
                case Delegate method when method.Target is Object target && map.TryGetValue(target, out Object targetCopy)
                                          && method.GetInvocationList().Length == 1:
                    return Delegate.CreateDelegate(method.GetType(), targetCopy, method.Method);
                // Any other reference, such as an instance of a plain serializable class, is
                // shared by the original and the copy. Unity's serialized copy gives the copy its
                // own instance.
                default:
                    return value;
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain flag: changing it sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void ResetEngineState()
        {
            awoken = false;
            started = false;
        }

        /// <summary>Runs the routine at once up to its first yield; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        /// <summary>Calls the named method (private ones too) after that many scaled seconds.</summary>
        public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new();
        internal int yieldFrame;
        internal double resumeAt;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Resources
    {
        /// <summary>What the scene builder registered under that path in Host.Resources, or null.</summary>
        public static Object Load(string path) => Host.Resources.TryGetValue(path, out Object found) ? found : null;
    }
}
