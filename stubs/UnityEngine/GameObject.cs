// Part of a plain stand-in for the Unity engine: GameObject, the holder of components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A scene object that holds a component list starting with its Transform. It registers itself
	/// and its components with EngineLoop unless made during asset creation, and tells EngineLoop
	/// when it becomes live or stops being live. Searches follow the Transform parent and child
	/// links.
	/// </summary>
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	// An object of the scene (or of a loaded prefab asset) with its components.
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;
		string m_Tag = "Untagged";
		int m_Layer;

		public GameObject(string name)
		{
			base.SetName(name);
			m_IsAsset = EngineLoop.s_CreatingAssets > 0;
			m_Transform = new Transform();
			m_Transform.Owner = this;
			m_Components.Add(m_Transform);
			if (!m_IsAsset)
			{
				EngineLoop.Register(this);
			}
		}

		public Transform transform { get { return m_Transform; } }

		public string tag
		{
			get { return m_Tag; }
			// Any string is accepted here, and null or empty becomes "Untagged"; Unity instead
			// reports an error for a tag that is not defined. CompareTag below is plain string
			// equality, without Unity's undefined-tag error.
			set { m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
		}

		public int layer
		{
			get { return m_Layer; }
			// Any int is stored here, while Unity accepts only layers 0 to 31 and logs an error
			// otherwise.
			set { m_Layer = value; }
		}

		public bool activeSelf { get { return m_ActiveSelf; } }

		// Active itself and all its parents.
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
				{
					if (!t.Owner.m_ActiveSelf)
					{
						return false;
					}
				}
				return true;
			}
		}

		// Part of the running scene and active in it: messages go only to these.
		internal bool IsLive { get { return !Destroyed && !m_IsAsset && activeInHierarchy; } }

		public bool CompareTag(string tag)
		{
			return m_Tag == tag;
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value || Destroyed)
			{
				return;
			}
			bool was = IsLive;
			m_ActiveSelf = value;
			bool now = IsLive;
			if (!was && now)
			{
				EngineLoop.Activate(this);
			}
			else if (was && !now)
			{
				EngineLoop.Deactivate(this);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent: '" + type + "' is not a component type that can be added.");
				return null;
			}
			if (type == typeof(Transform))
			{
				Debug.LogError("AddComponent: a GameObject already has a Transform.");
				return null;
			}
			if (type == typeof(RectTransform))
			{
				return MakeRectTransform();
			}
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				// Only the first type of each RequireComponent is added here, while Unity's
				// attribute can name up to three types and adds them all.
				foreach (Type need in new Type[] { rc.m_Type0 })
				{
					if (need != null && need != type && GetComponent(need) == null)
					{
						AddComponent(need);
					}
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			AttachComponent(c);
			if (IsLive)
			{
				EngineLoop.Activate(this, c);
			}
			return c;
		}

		// Adds an already made component without messages.
		internal void AttachComponent(Component c)
		{
			c.Owner = this;
			m_Components.Add(c);
			if (!m_IsAsset)
			{
				EngineLoop.Register(c);
			}
		}

		// Replaces the plain Transform by a RectTransform, keeping its place.
		internal RectTransform MakeRectTransform()
		{
			if (m_Transform is RectTransform rt0)
			{
				return rt0;
			}
			Transform old = m_Transform;
			RectTransform rt = new RectTransform();
			rt.Owner = this;
			rt.CopyFrom(old);
			int i = m_Components.IndexOfRef(old);
			m_Components[i] = rt;
			m_Transform = rt;
			old.Destroyed = true;
			return rt;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.Destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		}

		// Depth first: this object, then its children.
		internal Component GetComponentInChildren(Type type, bool includeInactive)
		{
			List<Component> l = new List<Component>();
			Collect(type, includeInactive, l, true);
			return l.Count > 0 ? l[0] : null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<Component> l = new List<Component>();
			Collect(typeof(T), includeInactive, l, false);
			T[] r = new T[l.Count];
			for (int i = 0; i < r.Length; i++)
			{
				r[i] = (T)(object)l[i];
			}
			return r;
		}

		void Collect(Type type, bool includeInactive, List<Component> l, bool firstOnly)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component c in m_Components)
			{
				if (!c.Destroyed && type.IsInstanceOfType(c))
				{
					l.Add(c);
					if (firstOnly)
					{
						return;
					}
				}
			}
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				child.Owner.Collect(type, includeInactive, l, firstOnly);
				if (firstOnly && l.Count > 0)
				{
					return;
				}
			}
		}

		public T GetComponentInParent<T>()
		{
			return GetComponentInParent<T>(false);
		}

		// This object, then its parents.
		internal T GetComponentInParent<T>(bool includeInactive)
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				GameObject go = t.Owner;
				if (includeInactive || go.activeInHierarchy)
				{
					Component c = go.GetComponent(typeof(T));
					if (c != null)
					{
						return (T)(object)c;
					}
				}
			}
			return default(T);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		// Calls the method on every MonoBehaviour of this object.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = IsLive && Messages.SendToObject(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		// An active object by name, or by path "a/b" from a root ("/a/b").
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject go in EngineLoop.s_Objects)
				{
					if (go.IsLive && go.name == name)
					{
						return go;
					}
				}
				return null;
			}
			bool rooted = name[0] == '/';
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in EngineLoop.s_Objects)
			{
				if (!go.IsLive || go.name != parts[0] || (rooted && go.m_Transform.m_Parent != null))
				{
					continue;
				}
				Transform t = go.m_Transform;
				for (int i = 1; i < parts.Length && t != null; i++)
				{
					t = t.FindChild(parts[i], true);
				}
				if (t != null)
				{
					return t.Owner;
				}
			}
			return null;
		}
	}
}
