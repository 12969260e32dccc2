// Stand-in for UnityEngine.GameObject (engine), written from the game's calls: components,
// activation with its messages, tags and the finds by name and tag (active objects only).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        /// <summary>True for a prefab asset from Resources: it is not in the scene and gets no messages.</summary>
        internal bool m_IsAsset;
        private string m_Tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false, null)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, false, components)
        {
        }

        internal GameObject(string name, bool isAsset, Type[] components, bool rectTransform = false)
        {
            this.name = name;
            m_IsAsset = isAsset;
            m_Transform = rectTransform ? new RectTransform() : new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!isAsset)
                Engine.Register(this);
            if (components != null)
                foreach (Type t in components)
                    AddComponent(t);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is stored here, while Unity throws when the tag is not defined in the
            // project's tag list.
            set { m_Tag = value; }
        }

        /// <summary>
        /// Any int is stored with no range check, while Unity accepts only layers 0 to 31 and
        /// reports an error for others.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || m_IsAsset)
                    return false;
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf)
                        return false;
                return true;
            }
        }

        public bool CompareTag(string tag)
        {
            return m_Tag == tag;
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
                return;
            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            bool isActive = activeInHierarchy;
            if (!wasActive && isActive)
                Engine.Activate(this);
            else if (wasActive && !isActive)
                Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform) || componentType == typeof(Transform))
                return m_Transform is RectTransform || componentType == typeof(Transform) ? m_Transform : SwapToRectTransform();
            if (typeof(UnityEngine.UI.Graphic).IsAssignableFrom(componentType) && !(m_Transform is RectTransform))
                SwapToRectTransform();
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (activeInHierarchy)
                Engine.Wake(c);
            return c;
        }

        private RectTransform SwapToRectTransform()
        {
            RectTransform rt = new RectTransform();
            rt.CopyFrom(m_Transform);
            rt.m_GameObject = this;
            rt.m_Parent = m_Transform.m_Parent;
            rt.m_Children.AddRange(m_Transform.m_Children);
            foreach (Transform child in rt.m_Children)
                child.m_Parent = rt;
            if (rt.m_Parent != null)
                rt.m_Parent.m_Children[rt.m_Parent.m_Children.IndexOf(m_Transform)] = rt;
            m_Components[0] = rt;
            m_Transform = rt;
            return rt;
        }

        internal void AttachComponent(Component c)
        {
            c.m_GameObject = this;
            if (c is Transform t)
            {
                m_Components[0] = t;
                m_Transform = t;
            }
            else
            {
                m_Components.Add(c);
            }
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            return m_Components.Where(c => !c.m_Destroyed && c is T).Cast<T>().ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            return m_Components.Where(c => !c.m_Destroyed && type.IsInstanceOfType(c)).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            return ComponentsInChildren(type, includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return ComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return ComponentsInChildren(type, includeInactive).ToArray();
        }

        /// <summary>
        /// Depth-first from this object, which is always searched; children that are not active in
        /// the hierarchy are skipped unless asked for.
        /// </summary>
        internal IEnumerable<Component> ComponentsInChildren(Type type, bool includeInactive)
        {
            foreach (Component c in m_Components.ToArray())
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    yield return c;
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                GameObject go = child.m_GameObject;
                if (!includeInactive && !(go.m_IsAsset ? go.m_ActiveSelf : go.activeInHierarchy))
                    continue;
                foreach (Component c in go.ComponentsInChildren(type, includeInactive))
                    yield return c;
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!t.m_GameObject.activeInHierarchy && !m_IsAsset)
                    continue;
                T found = t.m_GameObject.GetComponent<T>();
                if (found != null && !(found is Object o && o == null))
                    return found;
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                string first = path.Split('/')[0];
                foreach (GameObject root in Engine.SceneObjects().Where(g => g.m_Transform.m_Parent == null && g.name == first && g.activeInHierarchy))
                {
                    Transform t = path.Length == first.Length ? root.m_Transform : root.m_Transform.Find(path.Substring(first.Length + 1));
                    if (t != null && t.m_GameObject.activeInHierarchy)
                        return t.m_GameObject;
                }
                return null;
            }
            return Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, and so null from
            // FindGameObjectWithTag, while Unity throws for it.
            return Engine.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }
}
