// Part of a plain stand-in for the Unity engine: the base of every engine object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Base of engine objects; a destroyed object compares equal to null.
	public class Object
	{
		static int s_NextId;

		int m_InstanceID;
		string m_Name = "";
		internal bool Destroyed { get; set; }

		public Object()
		{
			m_InstanceID = ++s_NextId;
		}

		// A plain copy of an asset with a new id.
		internal virtual Object CloneAsset()
		{
			Object o = (Object)MemberwiseClone();
			o.m_InstanceID = ++s_NextId;
			o.Destroyed = false;
			return o;
		}

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName(string value) { m_Name = value ?? ""; }

		public int GetInstanceID()
		{
			return m_InstanceID;
		}

		// True for null and for destroyed objects.
		internal static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.Destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
			{
				return an && bn;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			if (other == null)
			{
				return IsNull(this);
			}
			return other is Object o && this == o;
		}

		public override int GetHashCode()
		{
			return m_InstanceID;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// Destroys at the end of the frame, or after t seconds.
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
			{
				return;
			}
			EngineLoop.ScheduleDestroy(obj, t);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj))
			{
				return;
			}
			EngineLoop.DestroyNow(obj);
		}

		// Recorded only: there are no scene loads.
		public static void DontDestroyOnLoad(Object target)
		{
			if (!IsNull(target))
			{
				EngineLoop.s_DontDestroy.Add(target);
			}
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Instantiate(original, null, false, default(Vector3), default(Quaternion), false);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Instantiate(original, null, false, position, rotation, true);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			return Cloner.Instantiate(original, parent, true, position, rotation, true);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation, parent);
		}

		// The first live object of the type on an active GameObject.
		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in EngineLoop.LiveObjects(type))
			{
				return o;
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> l = new List<T>();
			foreach (Object o in EngineLoop.LiveObjects(typeof(T)))
			{
				l.Add((T)o);
			}
			return l.ToArray();
		}
	}

	// List helpers by reference: destroyed objects equal one another under Unity's rules.
	internal static class RefList
	{
		internal static int IndexOfRef<T>(this List<T> l, T item) where T : class
		{
			for (int i = 0; i < l.Count; i++)
			{
				if (ReferenceEquals(l[i], item))
				{
					return i;
				}
			}
			return -1;
		}

		internal static void RemoveRef<T>(this List<T> l, T item) where T : class
		{
			int i = l.IndexOfRef(item);
			if (i >= 0)
			{
				l.RemoveAt(i);
			}
		}
	}
}
