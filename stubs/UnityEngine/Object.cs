// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component): not Unity's code.
// It keeps every live object so that Resources can find it, copies objects as Instantiate does, and
// destroys them at once; a destroyed object tests false and equals null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static readonly List<Object> live = new List<Object>();
        private string m_name = "";
        private bool destroyed;

        public HideFlags hideFlags;

        public Object() => live.Add(this);

        public virtual string name { get => m_name; set => m_name = value; }

        internal static T[] Live<T>() => live.OfType<T>().ToArray();

        public static implicit operator bool(Object o) => o is object && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? b && ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static void DontDestroyOnLoad(Object target) { }

        public static void DestroyImmediate(Object obj) => Destroy(obj);

        public static void Destroy(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) Destroy(child.gameObject);
                foreach (var component in go.components.ToArray()) Destroy(component);
                go.transform.SetParent(null);
            }
            else if (obj is Component component) component.gameObject.components.Remove(component);
            obj.destroyed = true;
            live.Remove(obj);
        }

        /// <summary>
        /// worldPositionStays is ignored here; Unity uses it to keep or reset the world position
        /// under the new parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => Instantiate(original, parent);

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source is null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, copies);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            var root = CloneTree(source, copies);
            foreach (var pair in copies.ToArray())
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, copies);
            root.name = source.name + "(Clone)";
            if (parent) root.transform.SetParent(parent);
            foreach (var component in root.GetComponentsInChildren<Component>()) component.Wake();
            return (T)copies[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(source.name);
            copy.SetActive(source.activeSelf);
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (var component in source.components)
                if (!(component is Transform)) copies[component] = ((Component)Activator.CreateInstance(component.GetType(), true)).AttachTo(copy);
            foreach (var child in source.transform.children) CloneTree(child.gameObject, copies).transform.SetParent(copy.transform);
            return copy;
        }

        // What Unity serializes: public fields and [SerializeField] ones, up to the engine's own classes.
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (; type != null && type != typeof(object) && type != typeof(Object) && type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsNotSerialized && !field.IsInitOnly)
                        yield return field;
        }

        internal static bool IsSerializableClass(Type type) =>
            type.IsClass && !type.IsArray && type != typeof(string) && !typeof(Object).IsAssignableFrom(type) && type.IsDefined(typeof(SerializableAttribute), false);

        // A new object's [Serializable] fields are never null, as Unity's serializer makes them.
        internal static void FillSerializable(Object obj)
        {
            foreach (var field in SerializedFields(obj.GetType()))
                if (field.GetValue(obj) is null && IsSerializableClass(field.FieldType))
                    field.SetValue(obj, Activator.CreateInstance(field.FieldType, true));
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> copies)
        {
            foreach (var field in SerializedFields(from.GetType())) field.SetValue(to, CopyValue(field.GetValue(from), copies));
        }

        // References into the copied hierarchy point at the copies; arrays, lists and [Serializable] classes are copied.
        private static object CopyValue(object value, Dictionary<Object, Object> copies)
        {
            switch (value)
            {
                case null: return null;
                case Object obj: return copies.TryGetValue(obj, out var copy) ? copy : obj;
                case Array array:
                    var newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (var i = 0; i < array.Length; i++) newArray.SetValue(CopyValue(array.GetValue(i), copies), i);
                    return newArray;
                case IList list when list.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(list.GetType());
                    foreach (var item in list) newList.Add(CopyValue(item, copies));
                    return newList;
            }
            if (!IsSerializableClass(value.GetType())) return value;
            var newValue = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, newValue, copies);
            return newValue;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var instance = (T)Activator.CreateInstance(typeof(T), true);
            FillSerializable(instance);
            return instance;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)new Transform().AttachTo(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// This only sets the flag. Unity also calls OnEnable or OnDisable, and Awake on a first
        /// activation, and none of these are called here.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = ((Component)Activator.CreateInstance(type, true)).AttachTo(this);
            FillSerializable(component);
            component.Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>
        /// This includes components on inactive children, whereas Unity's overload without
        /// includeInactive skips inactive GameObjects.
        /// </summary>
        public T[] GetComponentsInChildren<T>() => Tree().SelectMany(go => go.components.OfType<T>()).ToArray();

        private IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var primitive = new GameObject(type.ToString());
            // Every primitive gets a BoxCollider and no MeshFilter here; Unity gives each shape a
            // MeshFilter and a collider that fits it, such as a SphereCollider for a sphere.
            primitive.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Standard"));
            primitive.AddComponent<BoxCollider>();
            return primitive;
        }
    }

    public class Component : Object
    {
        private GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal Component AttachTo(GameObject owner)
        {
            m_GameObject = owner;
            owner.components.Add(this);
            return this;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        internal void Wake()
        {
            // Only Awake is called; Unity follows it with OnEnable on an enabled behaviour.
            if (this is MonoBehaviour behaviour && gameObject.activeInHierarchy) behaviour.Call("Awake");
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }

        public Transform root => parent is null ? this : parent.root;

        /// <summary>
        /// A fixed world forward here, unlike Unity, where it follows the transform's rotation.
        /// </summary>
        public Vector3 forward => Vector3.forward;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        private readonly List<Coroutine> coroutines = new List<Coroutine>();
        private bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        public void StopAllCoroutines() => coroutines.Clear();

        internal void Call(string method)
        {
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (found == null) continue;
                ((Action)Delegate.CreateDelegate(typeof(Action), this, found))();
                return;
            }
        }

        internal void RunFrame()
        {
            if (!this || !enabled || !gameObject.activeInHierarchy) return;
            if (!started)
            {
                started = true;
                Call("Start");
            }
            Call("Update");
        }

        internal void ResumeCoroutines()
        {
            foreach (var coroutine in coroutines.ToArray())
                if (this && coroutines.Contains(coroutine) && coroutine.Ready) coroutine.Advance();
            coroutines.RemoveAll(coroutine => coroutine.Done);
        }
    }
}
