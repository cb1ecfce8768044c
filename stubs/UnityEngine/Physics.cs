// Part of a plain stand-in for the Unity engine: colliders as boxes, raycasts, triggers and layers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A layer mask; layer names come from a fixed table.
	[Serializable]
	public struct LayerMask
	{
		[SerializeField] int m_Mask;

		// Unity's built-in layers, then the game's from 8 upward.
		static readonly string[] s_Names = BuildNames();

		static string[] BuildNames()
		{
			string[] n = new string[32];
			n[0] = "Default";
			n[1] = "TransparentFX";
			n[2] = "Ignore Raycast";
			n[4] = "Water";
			n[5] = "UI";
			n[8] = "Ground";
			n[9] = "Fish";
			return n;
		}

		public int value
		{
			get { return m_Mask; }
			set { m_Mask = value; }
		}

		public static implicit operator LayerMask(int intVal) { LayerMask m = new LayerMask(); m.m_Mask = intVal; return m; }

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(s_Names, layerName);
		}

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames)
			{
				int l = NameToLayer(n);
				if (l >= 0)
				{
					mask |= 1 << l;
				}
			}
			return mask;
		}
	}

	// A collider: its world box is the local box moved, turned and scaled by the object.
	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] bool m_IsTrigger;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

		public Rigidbody attachedRigidbody
		{
			get { return Owner.GetComponentInParent<Rigidbody>(true); }
		}

		// The box in the object's own space.
		internal virtual Bounds LocalBox()
		{
			return new Bounds(Vector3.zero, Vector3.one);
		}

		// An axis-aligned world box around the turned local box.
		internal Bounds WorldBox()
		{
			Bounds lb = LocalBox();
			Transform t = transform;
			Vector3 c = t.TransformPoint(lb.center);
			Vector3 e = lb.extents;
			Vector3 ax = t.TransformVector(new Vector3(e.x, 0f, 0f));
			Vector3 ay = t.TransformVector(new Vector3(0f, e.y, 0f));
			Vector3 az = t.TransformVector(new Vector3(0f, 0f, e.z));
			Vector3 ext = new Vector3(
				Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
				Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
				Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			return new Bounds(c, ext * 2f);
		}

		internal bool IsLiveCollider
		{
			get { return m_Enabled && !Destroyed && Owner != null && Owner.IsLive; }
		}
	}

	public class BoxCollider : Collider
	{
		[SerializeField] Vector3 m_Center = Vector3.zero;
		[SerializeField] Vector3 m_Size = Vector3.one;

		public Vector3 size { set { m_Size = value; } }

		internal override Bounds LocalBox()
		{
			return new Bounds(m_Center, m_Size);
		}
	}

	// A mesh collider: the box around the mesh's vertices, or a unit box.
	public class MeshCollider : Collider
	{
		[SerializeField] Mesh m_Mesh;

		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }

		internal override Bounds LocalBox()
		{
			Vector3[] v = m_Mesh != null ? m_Mesh.vertices : null;
			if (v == null || v.Length == 0)
			{
				return new Bounds(Vector3.zero, Vector3.one);
			}
			Bounds b = new Bounds(v[0], Vector3.zero);
			foreach (Vector3 p in v)
			{
				b.Encapsulate(p);
			}
			return b;
		}
	}

	// A body for physics; nothing moves it here.
	public class Rigidbody : Component
	{
		bool m_Sleeping;

		public void WakeUp()
		{
			m_Sleeping = false;
		}
	}

	// What a raycast hit.
	public struct RaycastHit
	{
		internal Vector3 m_Point;
		internal Vector3 m_Normal;
		internal float m_Distance;

		public Vector3 point { get { return m_Point; } }
		public Vector3 normal { get { return m_Normal; } }
		public float distance { get { return m_Distance; } }
	}

	// Raycasts against collider boxes, and the frame's trigger checks.
	public static class Physics
	{
		static HashSet<(int, int)> s_Touching = new HashSet<(int, int)>();

		// The nearest hit of the ray on the boxes of live colliders on the mask's layers.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			if (d.sqrMagnitude == 0f)
			{
				return false;
			}
			bool found = false;
			float best = maxDistance;
			foreach (Component c in EngineLoop.s_Components.ToArray())
			{
				if (!(c is Collider col) || !col.IsLiveCollider || (layerMask & (1 << col.Owner.layer)) == 0)
				{
					continue;
				}
				if (RayBox(origin, d, col.WorldBox(), out float dist, out Vector3 normal) && dist <= best)
				{
					best = dist;
					found = true;
					hitInfo.m_Distance = dist;
					hitInfo.m_Point = origin + d * dist;
					hitInfo.m_Normal = normal;
				}
			}
			return found;
		}

		// Slab test; a ray that starts inside the box does not hit it.
		static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float dist, out Vector3 normal)
		{
			dist = 0f;
			normal = Vector3.zero;
			Vector3 min = b.min, max = b.max;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-12f)
				{
					if (o[i] < min[i] || o[i] > max[i])
					{
						return false;
					}
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i];
				float t2 = (max[i] - o[i]) / d[i];
				if (t1 > t2)
				{
					float s = t1;
					t1 = t2;
					t2 = s;
				}
				if (t1 > tmin)
				{
					tmin = t1;
					axis = i;
				}
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax)
				{
					return false;
				}
			}
			if (tmin < 0f || axis < 0)
			{
				return false;
			}
			dist = tmin;
			Vector3 n = Vector3.zero;
			n[axis] = d[axis] > 0f ? -1f : 1f;
			normal = n;
			return true;
		}

		// OnTriggerEnter when two live colliders' boxes begin to overlap and one is a trigger.
		internal static void CheckTriggers()
		{
			List<Collider> cols = new List<Collider>();
			foreach (Component c in EngineLoop.s_Components)
			{
				if (c is Collider col && col.IsLiveCollider)
				{
					cols.Add(col);
				}
			}
			Bounds[] boxes = new Bounds[cols.Count];
			for (int i = 0; i < cols.Count; i++)
			{
				boxes[i] = cols[i].WorldBox();
			}
			HashSet<(int, int)> now = new HashSet<(int, int)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
			{
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					if ((!a.isTrigger && !b.isTrigger) || a.Owner == b.Owner || !boxes[i].Intersects(boxes[j]))
					{
						continue;
					}
					if (OneBody(a, b))
					{
						continue;
					}
					int ia = a.GetInstanceID(), ib = b.GetInstanceID();
					var key = ia < ib ? (ia, ib) : (ib, ia);
					now.Add(key);
					if (!s_Touching.Contains(key))
					{
						entered.Add((a, b));
					}
				}
			}
			s_Touching = now;
			foreach (var (a, b) in entered)
			{
				SendTrigger(a.Owner, b);
				SendTrigger(b.Owner, a);
			}
		}

		// Colliders of one body (one Rigidbody, or without any, a parent and its child) do not touch each other.
		static bool OneBody(Collider a, Collider b)
		{
			Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
			if (ra != null || rb != null)
			{
				return ra == rb;
			}
			Transform ta = a.transform, tb = b.transform;
			for (Transform t = ta; t != null; t = t.m_Parent)
			{
				if (t == tb)
				{
					return true;
				}
			}
			for (Transform t = tb; t != null; t = t.m_Parent)
			{
				if (t == ta)
				{
					return true;
				}
			}
			return false;
		}

		// Trigger messages go to disabled behaviours too, as in Unity.
		static void SendTrigger(GameObject go, Collider other)
		{
			if (!go.IsLive)
			{
				return;
			}
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.Destroyed)
				{
					Messages.Call(mb, "OnTriggerEnter", other, true);
				}
			}
		}

		internal static void ClearTriggers()
		{
			s_Touching.Clear();
		}
	}
}
