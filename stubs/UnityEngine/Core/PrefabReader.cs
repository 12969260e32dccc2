// Stand-in for the engine's prefab assets: reads a prefab file (one object a line, two spaces of
// indent a level, "Name | Component Type.member=value ...", "!" for an inactive object) into a
// GameObject asset that Instantiate copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    internal static class PrefabReader
    {
        private struct Assignment
        {
            public GameObject Owner;
            public string TypeName;
            public string Member;
            public string Value;
        }

        private static Dictionary<string, Type> s_ComponentTypes;

        internal static GameObject Read(string[] lines, string path)
        {
            List<GameObject> stack = new List<GameObject>();
            List<Assignment> assignments = new List<Assignment>();
            GameObject root = null;
            bool rectTransforms = false;
            foreach (string raw in lines)
            {
                if (raw.Trim().Length == 0)
                    continue;
                int indent = raw.Length - raw.TrimStart(' ').Length;
                int depth = indent / 2;
                string line = raw.Trim();
                int bar = line.IndexOf(" | ", StringComparison.Ordinal);
                string name = (bar < 0 ? line.TrimEnd('|', ' ') : line.Substring(0, bar)).Trim();
                List<string> tokens = bar < 0 ? new List<string>() : Split(line.Substring(bar + 3), ' ');
                bool inactive = name.StartsWith("!");
                if (inactive)
                    name = name.Substring(1);
                if (root == null)
                    rectTransforms = tokens.Contains("Canvas");
                bool rect = rectTransforms || tokens.Contains("RectTransform");
                GameObject go = new GameObject(name, true, null, rect);
                go.m_ActiveSelf = !inactive;
                if (root == null)
                {
                    root = go;
                }
                else
                {
                    if (depth < 1 || depth > stack.Count)
                        throw new FormatException(path + ": bad indent at '" + raw + "'");
                    Transform parent = stack[depth - 1].m_Transform;
                    go.m_Transform.m_Parent = parent;
                    parent.m_Children.Add(go.m_Transform);
                }
                if (stack.Count > depth)
                    stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);
                foreach (string token in tokens)
                {
                    int eq = token.IndexOf('=');
                    if (eq < 0)
                    {
                        if (token == "RectTransform")
                            continue;
                        if (token.StartsWith("tag:"))
                        {
                            go.tag = token.Substring(4);
                            continue;
                        }
                        go.AddComponent(ComponentType(token, path));
                        continue;
                    }
                    string target = token.Substring(0, eq);
                    int dot = target.LastIndexOf('.');
                    assignments.Add(new Assignment { Owner = go, TypeName = target.Substring(0, dot), Member = target.Substring(dot + 1), Value = token.Substring(eq + 1) });
                }
            }
            if (root == null)
                throw new FormatException(path + ": empty prefab file");
            foreach (Assignment a in assignments)
                Assign(root, a, path);
            return root;
        }

        /// <summary>Component types by simple or full name; the game's own types come first.</summary>
        internal static Type ComponentType(string name, string path)
        {
            if (s_ComponentTypes == null)
            {
                s_ComponentTypes = new Dictionary<string, Type>();
                Assembly engine = typeof(Object).Assembly;
                IEnumerable<Assembly> assemblies = AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => a == engine ? 1 : 0);
                foreach (Assembly asm in assemblies)
                {
                    Type[] types;
                    try
                    {
                        types = asm.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types.Where(t => t != null).ToArray();
                    }
                    foreach (Type t in types.Where(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract))
                    {
                        if (!s_ComponentTypes.ContainsKey(t.Name))
                            s_ComponentTypes[t.Name] = t;
                        s_ComponentTypes[t.FullName] = t;
                    }
                }
            }
            Type found;
            if (!s_ComponentTypes.TryGetValue(name, out found))
                throw new FormatException(path + ": unknown component type '" + name + "'");
            return found;
        }

        private static void Assign(GameObject root, Assignment a, string path)
        {
            Component component = a.Owner.m_Components.FirstOrDefault(c => c.GetType().Name == a.TypeName || c.GetType().FullName == a.TypeName);
            if (component == null)
                throw new FormatException(path + ": '" + a.Owner.name + "' has no " + a.TypeName);
            for (Type t = component.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo field = t.GetField(a.Member, flags);
                if (field != null)
                {
                    field.SetValue(component, Parse(a.Value, field.FieldType, root, path));
                    return;
                }
                PropertyInfo property = t.GetProperty(a.Member, flags);
                if (property != null && property.GetSetMethod(true) != null)
                {
                    property.SetValue(component, Parse(a.Value, property.PropertyType, root, path));
                    return;
                }
            }
            throw new FormatException(path + ": " + a.TypeName + " has no member " + a.Member);
        }

        private static object Parse(string value, Type type, GameObject root, string path)
        {
            if (value.StartsWith("["))
            {
                string inner = value.Substring(1, value.Length - 2);
                List<string> items = Split(inner, ',');
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                Array array = Array.CreateInstance(element, items.Count);
                for (int i = 0; i < items.Count; i++)
                    array.SetValue(Parse(items[i], element, root, path), i);
                if (type.IsArray)
                    return array;
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in array)
                    list.Add(item);
                return list;
            }
            if (value.StartsWith("\""))
                return Unquote(value);
            if (value.StartsWith("@"))
                return Reference(value.Substring(1), type, root, path);
            if (value.StartsWith("res:"))
                return Resources.Load(value.Substring(4), type);
            if (value.StartsWith("("))
            {
                float[] n = Split(value.Substring(1, value.Length - 2), ',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                if (type == typeof(Vector2))
                    return new Vector2(n[0], n[1]);
                if (type == typeof(Vector3))
                    return new Vector3(n[0], n[1], n[2]);
                if (type == typeof(Color))
                    return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
                return new Vector4(n[0], n[1], n[2], n[3]);
            }
            if (type.IsEnum)
                return Enum.Parse(type, value);
            if (type == typeof(string))
                return value;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static object Reference(string target, Type type, GameObject root, string path)
        {
            Transform t = target.Length == 0 || target == "." ? root.m_Transform : root.m_Transform.Find(target);
            if (t == null)
                throw new FormatException(path + ": no object '" + target + "'");
            if (type == typeof(GameObject) || type == typeof(Object))
                return t.m_GameObject;
            if (type == typeof(Transform) || type == typeof(RectTransform))
                return t;
            Component c = t.m_GameObject.GetComponent(type);
            if (c == null)
                throw new FormatException(path + ": '" + target + "' has no " + type.Name);
            return c;
        }

        /// <summary>
        /// Splits on the separator outside quotes, brackets and parentheses; the parts are trimmed
        /// and empty ones dropped.
        /// </summary>
        private static List<string> Split(string s, char separator)
        {
            List<string> parts = new List<string>();
            StringBuilder current = new StringBuilder();
            bool quoted = false;
            int nesting = 0;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quoted && c == '\\' && i + 1 < s.Length)
                {
                    current.Append(c).Append(s[++i]);
                    continue;
                }
                if (c == '"')
                    quoted = !quoted;
                else if (!quoted && (c == '[' || c == '('))
                    nesting++;
                else if (!quoted && (c == ']' || c == ')'))
                    nesting--;
                if (c == separator && !quoted && nesting == 0)
                {
                    AddPart(parts, current);
                    continue;
                }
                current.Append(c);
            }
            AddPart(parts, current);
            return parts;
        }

        private static void AddPart(List<string> parts, StringBuilder current)
        {
            string part = current.ToString().Trim();
            if (part.Length > 0)
                parts.Add(part);
            current.Clear();
        }

        private static string Unquote(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i < s.Length - 1; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length - 1)
                {
                    char c = s[++i];
                    sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }
    }
}
