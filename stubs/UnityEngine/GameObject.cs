// Stand-in for UnityEngine.GameObject: components, activation (Awake, OnEnable, OnDisable) and prefab copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal List<Component> m_components = new List<Component>();
        internal bool m_isAsset;
        private Transform m_transform;
        private bool m_active = true;

        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            EngineLoop.s_objects.Add(this);
        }

        public Transform transform { get { return m_transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_active; } }

        public bool activeInHierarchy
        {
            get { return m_active && !m_isAsset && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            m_active = value;
            ActiveChanged(was);
        }

        internal void ActiveChanged(bool was)
        {
            if (activeInHierarchy != was)
            {
                Propagate(!was);
            }
        }

        private void Propagate(bool active)
        {
            foreach (Component component in m_components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.ActiveChanged(active);
                }
            }
            for (int i = 0; i < m_transform.childCount; i++)
            {
                GameObject child = m_transform.GetChild(i).gameObject;
                if (child.m_active)
                {
                    child.Propagate(active);
                }
            }
        }

        // The first active object of that name.
        public static GameObject Find(string name)
        {
            // Matches the name exactly; Unity's GameObject.Find also reads a name containing a
            // slash as a path through the hierarchy.
            return EngineLoop.s_objects.Find(go => go.name == name && go.activeInHierarchy);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in m_components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) || type.Namespace == "UnityEngine.UI")
            {
                MakeRectTransform();
                if (type == typeof(RectTransform))
                {
                    return m_transform;
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.m_gameObject = this;
            m_components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                EngineLoop.s_behaviours.Add(behaviour);
                if (activeInHierarchy)
                {
                    behaviour.ActiveChanged(true);
                }
            }
            return component;
        }

        private void MakeRectTransform()
        {
            if (m_transform is RectTransform)
            {
                return;
            }
            RectTransform rect = new RectTransform();
            rect.m_gameObject = this;
            rect.localPosition = m_transform.localPosition;
            rect.localScale = m_transform.localScale;
            foreach (Transform child in m_transform.m_children.ToArray())
            {
                child.m_parent = rect;
                rect.m_children.Add(child);
            }
            Transform parent = m_transform.m_parent;
            if (parent != null)
            {
                parent.m_children[parent.m_children.IndexOf(m_transform)] = rect;
                rect.m_parent = parent;
            }
            m_components[m_components.IndexOf(m_transform)] = rect;
            m_transform = rect;
        }

        internal override void DestroyNow()
        {
            if (m_destroyed)
            {
                return;
            }
            foreach (Transform child in m_transform.m_children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            foreach (Component component in m_components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.Destroyed();
                }
                component.m_destroyed = true;
            }
            m_transform.SetParent(null);
            EngineLoop.s_objects.Remove(this);
            base.DestroyNow();
        }

        internal override Object CloneObject()
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is MonoBehaviour)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            // A copy of an asset is always active here; Unity gives an inactive copy of an
            // inactive prefab.
            copy.m_active = m_isAsset || m_active;
            if (copy.m_active)
            {
                copy.Propagate(true);
            }
            return copy;
        }

        private GameObject CopyTree(Dictionary<Object, Object> map)
        {
            // Only copies of assets get (Clone) appended here; Unity appends it whenever it
            // instantiates an object.
            GameObject copy = new GameObject(m_isAsset ? name + "(Clone)" : name);
            copy.m_active = false;
            map[this] = copy;
            if (m_transform is RectTransform)
            {
                copy.MakeRectTransform();
            }
            copy.m_transform.localPosition = m_transform.localPosition;
            copy.m_transform.localScale = m_transform.localScale;
            map[m_transform] = copy.m_transform;
            foreach (Component component in m_components)
            {
                if (!(component is Transform))
                {
                    map[component] = copy.AddComponent(component.GetType());
                }
            }
            foreach (Transform child in m_transform.m_children)
            {
                GameObject childCopy = child.gameObject.CopyTree(map);
                childCopy.m_active = child.gameObject.m_active;
                childCopy.m_transform.SetParent(copy.m_transform);
            }
            return copy;
        }

        // As Unity serializes a component: values, structs, strings, engine objects (pointed at their copies) and arrays of them.
        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // Copies every instance field whatever its access, but leaves lists and other
            // serializable classes at their defaults; Unity copies only public or [SerializeField]
            // fields, and it does copy lists and [Serializable] classes.
            for (Type type = from.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    if (field.FieldType.IsArray && value != null && IsCopied(field.FieldType.GetElementType()))
                    {
                        Array source = (Array)value;
                        Array array = Array.CreateInstance(field.FieldType.GetElementType(), source.Length);
                        for (int i = 0; i < source.Length; i++)
                        {
                            array.SetValue(Remap(source.GetValue(i), map), i);
                        }
                        field.SetValue(to, array);
                    }
                    else if (IsCopied(field.FieldType))
                    {
                        field.SetValue(to, Remap(value, map));
                    }
                }
            }
        }

        private static bool IsCopied(Type type)
        {
            return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type);
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object copy;
            if (value is Object obj && map.TryGetValue(obj, out copy))
            {
                return copy;
            }
            return value;
        }
    }
}
