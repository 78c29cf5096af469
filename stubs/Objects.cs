// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string mv_name = "";
        internal bool mv_destroyed;

        public virtual string name
        {
            get { return mv_name; }
            set { mv_name = value; }
        }

        private static bool f_IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.mv_destroyed;
        }

        public static implicit operator bool(Object obj)
        {
            return !f_IsNull(obj);
        }

        public static bool operator ==(Object a, Object b)
        {
            if (f_IsNull(a) || f_IsNull(b))
                return f_IsNull(a) && f_IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object ? this == (Object)other : other == null && f_IsNull(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Destroys at the end of the frame, as Unity does.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!f_IsNull(obj))
                C_Engine.ml_to_destroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            f_GameObjectOf(obj).mv_kept = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation argument is ignored here, unlike Unity, which gives the clone that
            // rotation.
            return f_Clone(original, position);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return f_Clone(original, f_GameObjectOf(original).transform.position);
        }

        internal static GameObject f_GameObjectOf(Object obj)
        {
            return obj is GameObject ? (GameObject)obj : ((Component)obj).gameObject;
        }

        /// <summary>
        /// A deep copy of the object and its children at root: each component's field values are
        /// copied, references into the copied tree point at the copies, lists are new lists.
        /// </summary>
        private static T f_Clone<T>(T original, Vector3 position) where T : Object
        {
            GameObject source = f_GameObjectOf(original);
            Dictionary<Object, Object> ml_map = new Dictionary<Object, Object>();
            GameObject clone = f_CopyTree(source, null, ml_map);
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = position;
            foreach (Object copy in ml_map.Values)
            {
                if (copy is Component && !(copy is Transform))
                    f_Remap(copy, ml_map);
            }
            if (clone.activeInHierarchy)
                clone.f_Activate(true);
            return (T)ml_map[original];
        }

        private static GameObject f_CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> ml_map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.mv_active = source.mv_active;
            copy.transform.mv_parent = parent;
            if (parent != null)
                parent.ml_children.Add(copy.transform);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            ml_map[source] = copy;
            ml_map[source.transform] = copy.transform;
            foreach (Component component in source.ml_components)
            {
                if (component is Transform)
                    continue;
                Component new_component = (Component)Activator.CreateInstance(component.GetType());
                new_component.gameObject = copy;
                // Every instance field is copied, private ones included, unlike Unity, which
                // copies only serialized fields (public or marked SerializeField).
                for (Type type = component.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(new_component, field.GetValue(component));
                }
                if (component is Behaviour)
                    ((Behaviour)new_component).enabled = ((Behaviour)component).enabled;
                copy.ml_components.Add(new_component);
                ml_map[component] = new_component;
            }
            foreach (Transform child in source.transform.ml_children)
                f_CopyTree(child.gameObject, copy.transform, ml_map);
            return copy;
        }

        private static void f_Remap(Object copy, Dictionary<Object, Object> ml_map)
        {
            for (Type type = copy.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(copy);
                    if (value is Object && ml_map.ContainsKey((Object)value))
                        field.SetValue(copy, ml_map[(Object)value]);
                    else if (value is IList && field.FieldType.IsGenericType)
                    {
                        IList ml_list = (IList)Activator.CreateInstance(field.FieldType);
                        foreach (object item in (IList)value)
                            ml_list.Add(item is Object && ml_map.ContainsKey((Object)item) ? ml_map[(Object)item] : item);
                        field.SetValue(copy, ml_list);
                    }
                    else if (value is IDictionary)
                        field.SetValue(copy, Activator.CreateInstance(field.FieldType, value));
                }
            }
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is taken as a tag in this stub, unlike Unity, which throws when a tag not
        /// defined in the project is assigned.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        internal List<Component> ml_components = new List<Component>();
        internal bool mv_active = true;
        internal bool mv_kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            ml_components.Add(transform);
            C_Engine.ml_objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return mv_active; }
        }

        public bool activeInHierarchy
        {
            get { return mv_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was_active = activeInHierarchy;
            mv_active = value;
            if (was_active != activeInHierarchy)
                f_Activate(value);
        }

        /// <summary>
        /// Awake and OnEnable, or OnDisable, on the behaviours of this object and of the children
        /// that follow it in and out of the hierarchy.
        /// </summary>
        internal void f_Activate(bool active)
        {
            foreach (Component component in ml_components.ToArray())
            {
                if (component is MonoBehaviour)
                    ((MonoBehaviour)component).f_Enable(active);
            }
            foreach (Transform child in transform.ml_children.ToArray())
            {
                if (child.gameObject.mv_active)
                    child.gameObject.f_Activate(active);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            ml_components.Add(component);
            if (component is MonoBehaviour && activeInHierarchy)
                ((MonoBehaviour)(Component)component).f_Enable(true);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in ml_components)
            {
                if (component is T)
                    return (T)(object)component;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> ml_found = new List<T>();
            foreach (Component component in ml_components)
            {
                if (component is T)
                    ml_found.Add((T)(object)component);
            }
            return ml_found.ToArray();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub, so turning it on or off calls no OnEnable or OnDisable,
        /// unlike Unity's enabled property, which does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mv_awoken, mv_started;
        private static Dictionary<string, MethodInfo> ml_methods = new Dictionary<string, MethodInfo>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            C_Engine.f_StartCoroutine(this, routine);
            // The Coroutine given back is a new empty object with no link to the routine, unlike
            // Unity's handle, which StopCoroutine can take.
            return new Coroutine();
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal void f_Enable(bool active)
        {
            if (active)
            {
                if (!mv_awoken)
                {
                    mv_awoken = true;
                    f_Call("Awake");
                }
                if (enabled)
                    f_Call("OnEnable");
            }
            else
            {
                if (enabled && mv_awoken)
                    f_Call("OnDisable");
                C_Engine.f_StopCoroutines(this);
            }
        }

        /// <summary>
        /// Calls the script's own message method (Awake, Start, Update...) if it has one; an
        /// exception is logged and the frame goes on, as in Unity.
        /// </summary>
        internal void f_Call(string method)
        {
            string key = GetType().FullName + "." + method;
            MethodInfo info;
            if (!ml_methods.TryGetValue(key, out info))
            {
                info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                ml_methods[key] = info;
            }
            if (info == null)
                return;
            try
            {
                info.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform mv_parent;
        internal List<Transform> ml_children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return mv_parent; }
            set
            {
                Vector3 world = position;
                if (mv_parent != null)
                    mv_parent.ml_children.Remove(this);
                mv_parent = value;
                if (value != null)
                    value.ml_children.Add(this);
                position = world;
            }
        }

        public Quaternion rotation
        {
            // Always the identity in this stub, unlike Unity, which gives the world rotation of
            // the transform.
            get { return Quaternion.identity; }
        }

        public Vector3 lossyScale
        {
            get { return mv_parent == null ? localScale : Vector3.Scale(mv_parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return mv_parent == null ? localPosition : mv_parent.position + Vector3.Scale(mv_parent.lossyScale, localPosition); }
            set
            {
                if (mv_parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 offset = value - mv_parent.position;
                Vector3 scale = mv_parent.lossyScale;
                localPosition = new Vector3(scale.x == 0 ? 0 : offset.x / scale.x, scale.y == 0 ? 0 : offset.y / scale.y, scale.z == 0 ? 0 : offset.z / scale.z);
            }
        }

        public int childCount
        {
            get { return ml_children.Count; }
        }

        public Transform GetChild(int index)
        {
            return ml_children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return ml_children.ToArray().GetEnumerator();
        }
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal float mv_seconds;

        public WaitForSeconds(float seconds)
        {
            mv_seconds = seconds;
        }
    }
}
