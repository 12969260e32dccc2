// Stand-in for the engine's message dispatch: Awake, Start, Update and the other messages are
// found by name on the behaviour's class, private ones too, and an exception is logged, not thrown.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_Cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        private static MethodInfo Find(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            MethodInfo found;
            if (s_Cache.TryGetValue(key, out found))
                return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name == name && !mi.IsGenericMethodDefinition)
                    {
                        found = mi;
                        break;
                    }
                }
                if (found != null)
                    break;
            }
            s_Cache[key] = found;
            return found;
        }

        /// <summary>
        /// A message that returns IEnumerator, such as Start, is not run as a coroutine here,
        /// unlike Unity, which starts it.
        /// </summary>
        internal static void Send(MonoBehaviour target, string name, params object[] args)
        {
            Call(target, name, args);
        }

        internal static object Call(MonoBehaviour target, string name, params object[] args)
        {
            MethodInfo mi = Find(target.GetType(), name);
            if (mi == null)
                return null;
            ParameterInfo[] parameters = mi.GetParameters();
            object[] callArgs = parameters.Length == 0 ? null : args;
            if (callArgs != null && callArgs.Length != parameters.Length)
                return null;
            try
            {
                return mi.Invoke(target, callArgs);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }
    }
}
