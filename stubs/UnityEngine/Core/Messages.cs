// Stand-in for the Unity engine's message dispatch (Awake, Update, SendMessage...) (Unity engine API), for running the game's scripts outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        private static readonly Dictionary<Type, Message> frameMessages = new Dictionary<Type, Message>();

        [Flags]
        internal enum Message
        {
            None = 0,
            FixedUpdate = 1,
            Update = 2,
            LateUpdate = 4
        }

        internal static void ClearCache()
        {
            cache.Clear();
            frameMessages.Clear();
        }

        // Whether the component's type has that per-frame message (cached per type).
        internal static bool Has(Component c, Message message)
        {
            Type type = c.GetType();
            if (!frameMessages.TryGetValue(type, out Message found))
            {
                found = Message.None;
                foreach (Message m in new[] { Message.FixedUpdate, Message.Update, Message.LateUpdate })
                {
                    if (Find(type, m.ToString(), 0) != null) found |= m;
                }
                frameMessages[type] = found;
            }
            return (found & message) != 0;
        }

        // Methods of that name on the type or its base classes, private ones included, most derived first.
        private static MethodInfo[] Methods(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            var result = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && !m.IsAbstract) result.Add(m);
                }
            }
            found = result.ToArray();
            cache[(type, name)] = found;
            return found;
        }

        private static MethodInfo Find(Type type, string name, int parameterCount)
        {
            foreach (MethodInfo m in Methods(type, name))
            {
                if (m.GetParameters().Length == parameterCount) return m;
            }
            return null;
        }

        // Calls a message if the component has it; exceptions are logged, as Unity does.
        internal static void Send(Component c, string name, params object[] args)
        {
            MethodInfo method = Find(c.GetType(), name, args.Length);
            if (method != null) Invoke(c, method, args);
        }

        private static void Invoke(Component c, MethodInfo method, object[] args)
        {
            object result;
            try
            {
                result = method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e, c);
                return;
            }
            if (result is IEnumerator routine && c is MonoBehaviour mb && !mb.isDestroyed) mb.StartCoroutine(routine);
        }

        internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
        {
            if (!go.activeInHierarchy) return;
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (c.isDestroyed || !(c is MonoBehaviour)) continue;
                MethodInfo chosen = null;
                object[] args = null;
                foreach (MethodInfo m in Methods(c.GetType(), name))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (hasValue && ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                    {
                        chosen = m;
                        args = new[] { value };
                        break;
                    }
                    if (ps.Length == 0 && chosen == null)
                    {
                        chosen = m;
                        args = Array.Empty<object>();
                    }
                }
                if (chosen == null) continue;
                received = true;
                Invoke(c, chosen, args);
            }
            if (!received) Debug.LogError($"SendMessage {name} has no receiver!");
        }
    }
}
