// Stand-in for the engine's Instantiate: a deep copy of the hierarchy and its components whose
// references into the copied hierarchy point at the copy; the whole copy wakes before it returns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Instantiate copies a GameObject hierarchy in two passes. CreateCopies makes an empty twin of
    /// each object and component and records each source-to-copy pair in a map. CopyFields then
    /// copies field values, and any reference found in the map lands on the copy. Engine types have
    /// every writable field copied, while game scripts follow IsSerialized. An object outside a
    /// hierarchy becomes a new Material or goes to CloneAsset. The copied hierarchy is registered
    /// and woken through Engine before the call returns.
    /// </summary>
    internal static class Cloner
    {
        private static readonly FieldInfo s_EnabledField = typeof(Behaviour).GetField("m_Enabled", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Pose? pose)
        {
            if (ReferenceEquals(original, null) || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceObject = original as GameObject ?? (original as Component)?.gameObject;
            if (sourceObject == null)
                return original is Material m ? new Material(m) : original.CloneAsset();

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CreateCopies(sourceObject, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component c)
                    CopyFields(c, (Component)pair.Value, map);
            copy.name = sourceObject.name + "(Clone)";

            if (parent != null)
                copy.m_Transform.SetParent(parent, worldSpace);
            if (pose.HasValue)
            {
                copy.m_Transform.position = pose.Value.position;
                copy.m_Transform.rotation = pose.Value.rotation;
            }
            foreach (Object o in map.Values)
            {
                if (o is GameObject go)
                {
                    go.m_IsAsset = false;
                    Engine.Register(go);
                }
            }
            Engine.Activate(copy);
            return map[original];
        }

        private static GameObject CreateCopies(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, true, null, source.m_Transform is RectTransform);
            copy.m_ActiveSelf = source.m_ActiveSelf;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.m_Transform.CopyFrom(source.m_Transform);
            map[source] = copy;
            map[source.m_Transform] = copy.m_Transform;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                    continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.AttachComponent(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.m_Transform.m_Children)
            {
                GameObject childCopy = CreateCopies(child.m_GameObject, map);
                childCopy.m_Transform.m_Parent = copy.m_Transform;
                copy.m_Transform.m_Children.Add(childCopy.m_Transform);
            }
            return copy;
        }

        private static bool IsEngineType(Type t)
        {
            return t.Assembly == typeof(Object).Assembly;
        }

        private static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            if (source is Behaviour)
                s_EnabledField.SetValue(target, s_EnabledField.GetValue(source));
            for (Type t = source.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform) && t != typeof(RectTransform); t = t.BaseType)
                CopyDeclaredFields(t, source, target, map);
        }

        private static void CopyDeclaredFields(Type t, object source, object target, Dictionary<Object, Object> map)
        {
            bool engine = IsEngineType(t);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // UnityEvent fields keep the new instance's own values, so persistent listeners
                // are not copied, unlike Unity, which copies them with the rest of the serialised
                // data.
                if (f.IsInitOnly || typeof(UnityEventBase).IsAssignableFrom(f.FieldType))
                    continue;
                if (!engine && !IsSerialized(f))
                    continue;
                f.SetValue(target, CopyValue(f.GetValue(source), map, engine));
            }
        }

        /// <summary>The engine's rule: public fields and [SerializeField] ones, of serialisable types.</summary>
        private static bool IsSerialized(FieldInfo f)
        {
            if (f.IsNotSerialized)
                return false;
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                return false;
            return IsSerializableType(f.FieldType);
        }

        private static bool IsSerializableType(Type t)
        {
            if (t.IsArray)
                return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializableType(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsValueType)
                return IsEngineType(t) || t.IsSerializable;
            return t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType;
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, bool engine)
        {
            if (value == null)
                return null;
            if (value is Object o)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string)
                return value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map, engine), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value)
                    copy.Add(CopyValue(item, map, engine));
                return copy;
            }
            if (!engine && !t.IsValueType && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t))
            {
                object copy = Activator.CreateInstance(t, true);
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    CopyDeclaredFields(bt, value, copy, map);
                return copy;
            }
            return value;
        }
    }
}
