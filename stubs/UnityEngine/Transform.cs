// Part of a plain stand-in for the Unity engine: Transform and RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Place, turn and size of a GameObject, relative to its parent.
	public class Transform : Component, IEnumerable
	{
		[SerializeField] internal Vector3 m_LocalPosition = Vector3.zero;
		[SerializeField] internal Quaternion m_LocalRotation = Quaternion.identity;
		[SerializeField] internal Vector3 m_LocalScale = Vector3.one;
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();

		internal Transform()
		{
		}

		internal virtual void CopyFrom(Transform o)
		{
			m_LocalPosition = o.m_LocalPosition;
			m_LocalRotation = o.m_LocalRotation;
			m_LocalScale = o.m_LocalScale;
			m_Parent = o.m_Parent;
			m_Children.AddRange(o.m_Children);
			foreach (Transform c in m_Children)
			{
				c.m_Parent = this;
			}
			if (m_Parent != null)
			{
				int i = m_Parent.m_Children.IndexOfRef(o);
				m_Parent.m_Children[i] = this;
			}
		}

		// ---- hierarchy

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public int childCount { get { return m_Children.Count; } }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == this || Destroyed)
			{
				return;
			}
			for (Transform t = p; t != null; t = t.m_Parent)
			{
				if (t == this)
				{
					Debug.LogError("SetParent: a transform can't become a child of its own descendant.");
					return;
				}
			}
			Vector3 wp = position;
			Quaternion wr = rotation;
			Vector3 ws = lossyScale;
			bool wasLive = Owner.IsLive;
			if (m_Parent != null)
			{
				m_Parent.m_Children.RemoveRef(this);
			}
			m_Parent = p;
			if (p != null)
			{
				p.m_Children.Add(this);
			}
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				m_LocalScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			bool nowLive = Owner.IsLive;
			if (!wasLive && nowLive)
			{
				EngineLoop.Activate(Owner);
			}
			else if (wasLive && !nowLive)
			{
				EngineLoop.Deactivate(Owner);
			}
		}

		static float Div(float a, float b)
		{
			return b != 0f ? a / b : a;
		}

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= m_Children.Count)
			{
				throw new UnityException("Transform child out of bounds");
			}
			return m_Children[index];
		}

		/// <summary>
		/// A transform without a parent is left where it is here, while Unity reorders it among the
		/// scene's root objects.
		/// </summary>
		public void SetSiblingIndex(int index)
		{
			if (m_Parent == null)
			{
				return;
			}
			List<Transform> l = m_Parent.m_Children;
			l.RemoveRef(this);
			l.Insert(Mathf.Clamp(index, 0, l.Count), this);
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex(int.MaxValue);
		}

		// A descendant by name or path "a/b"; inactive ones too.
		public Transform Find(string n)
		{
			if (n == null)
			{
				return null;
			}
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0)
				{
					continue;
				}
				t = t.FindChild(part, false);
				if (t == null)
				{
					return null;
				}
			}
			return t;
		}

		internal Transform FindChild(string n, bool onlyActive)
		{
			foreach (Transform c in m_Children)
			{
				if (c.Owner.name == n && (!onlyActive || c.Owner.m_ActiveSelf))
				{
					return c;
				}
			}
			return null;
		}

		// This transform and all below it, parents first.
		internal List<Transform> Descendants(bool includeSelf)
		{
			List<Transform> l = new List<Transform>();
			if (includeSelf)
			{
				l.Add(this);
			}
			AddDescendants(l);
			return l;
		}

		void AddDescendants(List<Transform> l)
		{
			foreach (Transform c in m_Children)
			{
				l.Add(c);
				c.AddDescendants(l);
			}
		}

		/// <summary>
		/// The loop runs over a copy of the child list, so children added, removed or moved during
		/// a foreach don't show; Unity's enumerator reads the live children by index.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return m_Children.ToArray().GetEnumerator();
		}

		// ---- local values

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = Quaternion.Normalize(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalRotation.eulerAngles; }
			set { m_LocalRotation = Quaternion.Euler(value); }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		// ---- world values

		public Vector3 position
		{
			get { return m_Parent != null ? m_Parent.TransformPoint(m_LocalPosition) : m_LocalPosition; }
			set { m_LocalPosition = m_Parent != null ? m_Parent.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return m_Parent != null ? m_Parent.rotation * m_LocalRotation : m_LocalRotation; }
			set { m_LocalRotation = Quaternion.Normalize(m_Parent != null ? Quaternion.Inverse(m_Parent.rotation) * value : value); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		// Product of the scales up the chain.
		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = m_LocalScale;
				for (Transform t = m_Parent; t != null; t = t.m_Parent)
				{
					s = Vector3.Scale(s, t.m_LocalScale);
				}
				return s;
			}
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		// ---- conversions

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
			return m_Parent != null ? m_Parent.TransformPoint(v) : v;
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = m_Parent != null ? m_Parent.InverseTransformPoint(p) : p;
			v = Quaternion.Inverse(m_LocalRotation) * (v - m_LocalPosition);
			return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
		}

		public Vector3 TransformDirection(Vector3 d)
		{
			return rotation * d;
		}

		internal Vector3 TransformVector(Vector3 v)
		{
			return TransformPoint(v) - TransformPoint(Vector3.zero);
		}

		// ---- moves

		public void LookAt(Vector3 worldPosition)
		{
			LookAt(worldPosition, Vector3.up);
		}

		/// <summary>
		/// Private here, while Unity offers this overload with a worldUp argument publicly.
		/// </summary>
		void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-12f)
			{
				rotation = Quaternion.LookRotation(d, worldUp);
			}
		}
	}

	// The transform of a UI element: plain size.
	public class RectTransform : Transform
	{
		[SerializeField] Vector2 m_SizeDelta = new Vector2(100f, 100f);

		internal RectTransform()
		{
		}

		internal override void CopyFrom(Transform o)
		{
			base.CopyFrom(o);
			if (o is RectTransform r)
			{
				m_SizeDelta = r.m_SizeDelta;
			}
		}

		public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
	}
}
