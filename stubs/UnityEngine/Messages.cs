// Part of a plain stand-in for the Unity engine: calling script messages by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// Finds and calls methods by name, public or private, the most derived first.
	internal static class Messages
	{
		// A method with no parameter (Param null) or one.
		sealed class Method
		{
			internal MethodInfo m_Info;
			internal Type m_Param;
		}

		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), Method[]> s_Cache = new Dictionary<(Type, string), Method[]>();
		static readonly object[] s_NoArgs = new object[0];

		static Method[] Find(Type type, string name)
		{
			if (s_Cache.TryGetValue((type, name), out Method[] found))
			{
				return found;
			}
			found = new Method[0];
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				List<Method> l = new List<Method>();
				foreach (MethodInfo m in t.GetMethods(Flags))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (m.Name == name && !m.IsGenericMethodDefinition && ps.Length <= 1)
					{
						Method e = new Method();
						e.m_Info = m;
						e.m_Param = ps.Length == 1 ? ps[0].ParameterType : null;
						l.Add(e);
					}
				}
				if (l.Count > 0)
				{
					found = l.ToArray();
					break;
				}
			}
			s_Cache[(type, name)] = found;
			return found;
		}

		internal static bool Has(Object target, string name)
		{
			return Find(target.GetType(), name).Length > 0;
		}

		// Picks the overload that fits the argument and builds its argument list.
		static MethodInfo Pick(Method[] ms, object arg, bool hasArg, out object[] args)
		{
			args = s_NoArgs;
			if (ms.Length == 0)
			{
				return null;
			}
			if (hasArg)
			{
				foreach (Method m in ms)
				{
					if (m.m_Param != null && (arg == null ? !m.m_Param.IsValueType : m.m_Param.IsInstanceOfType(arg)))
					{
						args = new object[] { arg };
						return m.m_Info;
					}
				}
			}
			foreach (Method m in ms)
			{
				if (m.m_Param == null)
				{
					return m.m_Info;
				}
			}
			Method one = ms[0];
			if (hasArg && arg != null)
			{
				Debug.LogError("Failed to call function " + one.m_Info.Name + " of class " + one.m_Info.DeclaringType.Name + ": the argument " + arg.GetType().Name + " does not fit " + one.m_Param.Name + ".");
				return null;
			}
			args = new object[] { one.m_Param.IsValueType ? Activator.CreateInstance(one.m_Param) : null };
			return one.m_Info;
		}

		// Calls the method and returns its result; exceptions are logged, as Unity does.
		static object Invoke(Object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				EngineLoop.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				EngineLoop.LogException(e);
			}
			return null;
		}

		// Calls a message if the object has it; an IEnumerator result of a MonoBehaviour runs as a coroutine.
		internal static bool Call(Object target, string name)
		{
			return Call(target, name, null, false);
		}

		internal static bool Call(Object target, string name, object arg, bool hasArg)
		{
			MethodInfo m = Pick(Find(target.GetType(), name), arg, hasArg, out object[] args);
			if (m == null)
			{
				return false;
			}
			object r = Invoke(target, m, args);
			if (r is IEnumerator e && target is MonoBehaviour owner && !owner.Destroyed)
			{
				owner.StartCoroutine(e);
			}
			return true;
		}

		// SendMessage: every MonoBehaviour of the object that has the method.
		internal static bool SendToObject(GameObject go, string name, object arg)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.Destroyed && Call(mb, name, arg, true))
				{
					received = true;
				}
			}
			return received;
		}

		// StartCoroutine(name): calls the method and hands back its enumerator.
		internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Pick(Find(mb.GetType(), name), arg, arg != null, out object[] args);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				return null;
			}
			return Invoke(mb, m, args) as IEnumerator;
		}

		// Invoke(name): calls the method with no parameter.
		internal static bool CallPlain(MonoBehaviour mb, string name)
		{
			foreach (Method m in Find(mb.GetType(), name))
			{
				if (m.m_Param == null)
				{
					Invoke(mb, m.m_Info, s_NoArgs);
					return true;
				}
			}
			return false;
		}
	}
}
