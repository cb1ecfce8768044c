// Part of a plain stand-in for the Unity engine: Unity's serialization rules, used by Instantiate, Resources and JsonUtility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	// Which fields Unity keeps, and deep copies and JSON reads and writes by those rules.
	internal static class Serialization
	{
		const int MaxDepth = 10;
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
		static readonly Assembly s_Engine = typeof(Object).Assembly;

		// ---- the rules

		// Serialized fields of a type, base classes first: public or [SerializeField], not static,
		// readonly, const or [NonSerialized], and of a type Unity can keep.
		internal static FieldInfo[] Fields(Type type)
		{
			if (s_Fields.TryGetValue(type, out FieldInfo[] found))
			{
				return found;
			}
			List<Type> chain = new List<Type>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
			{
				chain.Insert(0, t);
			}
			List<FieldInfo> l = new List<FieldInfo>();
			foreach (Type t in chain)
			{
				foreach (FieldInfo f in t.GetFields(Flags))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
					{
						continue;
					}
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
					{
						continue;
					}
					if (IsSerializableType(f.FieldType, true))
					{
						l.Add(f);
					}
				}
			}
			found = l.ToArray();
			s_Fields[type] = found;
			return found;
		}

		internal static bool IsObjectType(Type t)
		{
			return typeof(Object).IsAssignableFrom(t);
		}

		static bool IsPlain(Type t)
		{
			return t.IsPrimitive || t.IsEnum || t == typeof(string);
		}

		static Type ListElement(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
		}

		internal static bool IsSerializableType(Type t, bool allowCollection)
		{
			if (IsPlain(t) || IsObjectType(t))
			{
				return true;
			}
			if (t.IsArray || ListElement(t) != null)
			{
				Type e = t.IsArray ? t.GetElementType() : ListElement(t);
				return allowCollection && (!t.IsArray || t.GetArrayRank() == 1) && IsSerializableType(e, false);
			}
			if (t.IsInterface || t.IsAbstract || t.IsPointer || typeof(Delegate).IsAssignableFrom(t))
			{
				return false;
			}
			if (t.Assembly == typeof(object).Assembly || (t.Namespace != null && t.Namespace.StartsWith("System", StringComparison.Ordinal)))
			{
				return false;
			}
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		internal static object Create(Type t)
		{
			if (t.IsValueType)
			{
				return Activator.CreateInstance(t);
			}
			if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				return Activator.CreateInstance(t, true);
			}
			return RuntimeHelpers.GetUninitializedObject(t);
		}

		// ---- deep copy (Instantiate)

		internal static void CopyFields(object src, object dst, Func<Object, Object> remap, int depth)
		{
			foreach (FieldInfo f in Fields(src.GetType()))
			{
				f.SetValue(dst, Copy(f.GetValue(src), f.FieldType, remap, depth));
			}
		}

		static object Copy(object v, Type type, Func<Object, Object> remap, int depth)
		{
			if (IsPlain(type))
			{
				return v;
			}
			if (IsObjectType(type))
			{
				return v == null ? null : remap((Object)v);
			}
			if (type.IsArray)
			{
				if (v == null)
				{
					return Array.CreateInstance(type.GetElementType(), 0);
				}
				Array a = (Array)v;
				Array r = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					r.SetValue(Copy(a.GetValue(i), type.GetElementType(), remap, depth), i);
				}
				return r;
			}
			Type le = ListElement(type);
			if (le != null)
			{
				IList r = (IList)Activator.CreateInstance(type);
				if (v != null)
				{
					foreach (object e in (IList)v)
					{
						r.Add(Copy(e, le, remap, depth));
					}
				}
				return r;
			}
			if (type.IsValueType && type.Assembly == s_Engine)
			{
				return v;
			}
			if (depth >= MaxDepth)
			{
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}
			object inst = Create(type);
			if (v != null)
			{
				CopyFields(v, inst, remap, depth + 1);
			}
			return inst;
		}

		// ---- JSON reading (Resources, JsonUtility)

		// Fills the serialized fields named in the JSON object; other fields keep their values.
		// Engine types also take their public settable properties by name.
		internal static void Fill(object target, JObject json, Func<string, Type, Object> resolve, int depth)
		{
			Type type = target.GetType();
			HashSet<string> used = new HashSet<string>();
			foreach (FieldInfo f in Fields(type))
			{
				if (json.TryGetValue(f.Name, out JToken tok))
				{
					used.Add(f.Name);
					try
					{
						f.SetValue(target, Read(tok, f.FieldType, resolve, f.GetValue(target), depth));
					}
					catch (Exception e) when (!(e is JsonFieldException))
					{
						throw new JsonFieldException(type.Name + "." + f.Name + ": " + e.Message);
					}
				}
			}
			foreach (var kv in json)
			{
				if (used.Contains(kv.Key))
				{
					continue;
				}
				PropertyInfo p = EngineProperty(type, kv.Key);
				if (p != null)
				{
					object cur = p.CanRead ? p.GetValue(target) : null;
					p.SetValue(target, Read(kv.Value, p.PropertyType, resolve, cur, depth));
				}
			}
		}

		static PropertyInfo EngineProperty(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				if (t.Assembly != s_Engine)
				{
					continue;
				}
				PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0 && p.SetMethod.IsPublic)
				{
					return p;
				}
			}
			return null;
		}

		internal static object Read(JToken tok, Type type, Func<string, Type, Object> resolve, object existing, int depth)
		{
			if (tok == null || tok.Type == JTokenType.Null)
			{
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}
			if (type == typeof(string))
			{
				return tok.Type == JTokenType.String ? (string)tok : tok.ToString(Newtonsoft.Json.Formatting.None);
			}
			if (type.IsEnum)
			{
				if (tok.Type == JTokenType.String)
				{
					string s = (string)tok;
					if (long.TryParse(s, out long n))
					{
						return Enum.ToObject(type, n);
					}
					return Enum.Parse(type, s, true);
				}
				return Enum.ToObject(type, tok.ToObject<long>());
			}
			if (type.IsPrimitive)
			{
				return tok.ToObject(type);
			}
			if (type == typeof(LayerMask) && !(tok is JObject))
			{
				// A mask number, a layer name or a list of names.
				if (tok.Type == JTokenType.String)
				{
					return (LayerMask)LayerMask.GetMask((string)tok);
				}
				if (tok is JArray names)
				{
					return (LayerMask)LayerMask.GetMask(names.ToObject<string[]>());
				}
				return (LayerMask)tok.ToObject<int>();
			}
			if (IsObjectType(type))
			{
				if (tok.Type == JTokenType.String)
				{
					return resolve != null ? resolve((string)tok, type) : null;
				}
				return null;
			}
			if (type.IsArray)
			{
				Type et = type.GetElementType();
				JArray ja = tok as JArray ?? new JArray();
				Array r = Array.CreateInstance(et, ja.Count);
				for (int i = 0; i < ja.Count; i++)
				{
					r.SetValue(Read(ja[i], et, resolve, null, depth), i);
				}
				return r;
			}
			Type le = ListElement(type);
			if (le != null)
			{
				IList r = (IList)Activator.CreateInstance(type);
				if (tok is JArray ja)
				{
					foreach (JToken e in ja)
					{
						r.Add(Read(e, le, resolve, null, depth));
					}
				}
				return r;
			}
			if (depth >= MaxDepth)
			{
				return existing;
			}
			object inst = existing ?? Create(type);
			if (tok is JObject jo)
			{
				Fill(inst, jo, resolve, depth + 1);
			}
			return inst;
		}

		// ---- JSON writing (JsonUtility)

		internal static JObject Write(object target, int depth)
		{
			JObject o = new JObject();
			foreach (FieldInfo f in Fields(target.GetType()))
			{
				o[f.Name] = WriteValue(f.GetValue(target), f.FieldType, depth);
			}
			return o;
		}

		static JToken WriteValue(object v, Type type, int depth)
		{
			if (type.IsEnum)
			{
				return new JValue(Convert.ToInt64(v));
			}
			if (IsPlain(type))
			{
				return v == null ? new JValue("") : new JValue(v);
			}
			if (IsObjectType(type))
			{
				JObject r = new JObject();
				r["instanceID"] = Object.IsNull((Object)v) ? 0 : ((Object)v).GetInstanceID();
				return r;
			}
			Type et = type.IsArray ? type.GetElementType() : ListElement(type);
			if (et != null)
			{
				JArray a = new JArray();
				if (v != null)
				{
					foreach (object e in (IEnumerable)v)
					{
						a.Add(WriteValue(e, et, depth));
					}
				}
				return a;
			}
			if (depth >= MaxDepth)
			{
				return new JObject();
			}
			return Write(v ?? Create(type), depth + 1);
		}
	}

	// A JSON value that does not fit its field; the message names the field.
	internal sealed class JsonFieldException : Exception
	{
		internal JsonFieldException(string message) : base(message)
		{
		}
	}

	// Reads and writes the serialized fields of plain objects as JSON.
	public static class JsonUtility
	{
		public static string ToJson(object obj)
		{
			if (obj == null)
			{
				return "";
			}
			return Serialization.Write(obj, 0).ToString(Newtonsoft.Json.Formatting.None);
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			// A null target returns quietly here, while Unity's JsonUtility throws
			// ArgumentNullException for it; an empty or null json string returns without change in
			// both.
			if (string.IsNullOrEmpty(json) || objectToOverwrite == null)
			{
				return;
			}
			Serialization.Fill(objectToOverwrite, JObject.Parse(json), null, 0);
		}
	}
}
