// Part of a plain stand-in for the Unity engine: the scene registry and the frame loop (the host's entry).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// The host's part of the engine: steps frames, runs the scripts' messages in Unity's order.
	public static class EngineLoop
	{
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Component> s_Components = new List<Component>();
		internal static readonly HashSet<Object> s_DontDestroy = new HashSet<Object>(ReferenceEqualityComparer.Instance);
		static readonly List<(Object obj, double due)> s_PendingDestroy = new List<(Object, double)>();
		static readonly HashSet<Object> s_Destroying = new HashSet<Object>(ReferenceEqualityComparer.Instance);
		static readonly List<Exception> s_Exceptions = new List<Exception>();
		internal static int s_CreatingAssets;
		static bool s_InFrame;

		// Exceptions thrown by the scripts and caught by the engine (logged, as Unity does) since the last Reset.
		public static IReadOnlyList<Exception> Exceptions { get { return s_Exceptions; } }

		// ---- the frame

		// Advances one frame of deltaTime unscaled seconds.
		public static void Step(float deltaTime = 1f / 60f)
		{
			if (s_InFrame)
			{
				throw new InvalidOperationException("EngineLoop.Step was called inside a frame.");
			}
			s_InFrame = true;
			try
			{
				Time.BeginFrame(deltaTime);
				Input.BeginFrame();
				RunStarts();
				// FixedUpdate runs exactly once for each stepped frame, whatever deltaTime is,
				// whereas Unity runs it zero or more times per frame to keep pace with its fixed
				// timestep.
				ForEachStarted("FixedUpdate", false);
				ForEachStarted("Update", false);
				ForEachStarted("OnAnimatorIK", true);
				Coroutines.RunPhase();
				Invokes.RunPhase();
				ForEachStarted("LateUpdate", false);
				// Trigger messages are sent here after LateUpdate, whereas Unity sends them in the
				// physics step that follows FixedUpdate.
				Physics.CheckTriggers();
				ProcessDestroys();
			}
			finally
			{
				s_InFrame = false;
			}
		}

		// Steps frames until that many unscaled seconds have passed.
		public static void Run(float seconds, float deltaTime = 1f / 60f)
		{
			double end = Time.s_UnscaledTime + seconds;
			while (Time.s_UnscaledTime < end - 1e-6)
			{
				Step(deltaTime);
			}
		}

		// A new start of the program: every object goes, and the clock, input and prefs start again.
		public static void Reset()
		{
			// Only OnDestroy is sent when everything goes; Unity, unloading a scene or quitting,
			// sends OnDisable to each enabled behaviour before OnDestroy.
			foreach (GameObject go in s_Objects.ToArray())
			{
				foreach (Component c in go.m_Components.ToArray())
				{
					if (c is MonoBehaviour mb && mb.Awoken && !mb.Destroyed)
					{
						Messages.Call(mb, "OnDestroy");
					}
				}
			}
			foreach (GameObject go in s_Objects)
			{
				go.Destroyed = true;
				foreach (Component c in go.m_Components)
				{
					c.Destroyed = true;
				}
			}
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Components.Clear();
			s_DontDestroy.Clear();
			s_PendingDestroy.Clear();
			s_Destroying.Clear();
			Coroutines.Clear();
			Invokes.Clear();
			Physics.ClearTriggers();
			Resources.ClearCache();
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reload();
			s_Exceptions.Clear();
		}

		static void RunStarts()
		{
			// Behaviours made while Starts run also start in this frame.
			for (int pass = 0; pass < 100; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				{
					if (!mb.Started && mb.Awoken && mb.enabled && !mb.Destroyed && mb.Owner.IsLive)
					{
						mb.Started = true;
						any = true;
						Messages.Call(mb, "Start");
					}
				}
				if (!any)
				{
					break;
				}
			}
		}

		static void ForEachStarted(string message, bool animatorOnly)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (!mb.Started || !mb.enabled || mb.Destroyed || !mb.Owner.IsLive)
				{
					continue;
				}
				if (animatorOnly)
				{
					// Any started behaviour whose object has an enabled Animator gets
					// OnAnimatorIK, whereas Unity calls it only for Animator layers that have IK
					// Pass turned on.
					Animator a = mb.Owner.GetComponent<Animator>();
					if (a == null || !a.enabled || !Messages.Has(mb, message))
					{
						continue;
					}
					Messages.Call(mb, message, 0, true);
				}
				else
				{
					Messages.Call(mb, message);
				}
			}
		}

		internal static void LogException(Exception e)
		{
			s_Exceptions.Add(e);
			Console.Out.WriteLine("[Exception] " + e);
		}

		// ---- registry

		internal static void Register(GameObject go)
		{
			s_Objects.Add(go);
		}

		internal static void Register(Component c)
		{
			s_Components.Add(c);
			if (c is MonoBehaviour mb)
			{
				s_Behaviours.Add(mb);
			}
		}

		static void Unregister(GameObject go)
		{
			s_Objects.RemoveRef(go);
			foreach (Component c in go.m_Components)
			{
				Unregister(c);
			}
		}

		static void Unregister(Component c)
		{
			s_Components.RemoveRef(c);
			if (c is MonoBehaviour mb)
			{
				s_Behaviours.RemoveRef(mb);
				Coroutines.StopAll(mb);
				Invokes.Cancel(mb, null);
			}
		}

		// Live objects of a type on active GameObjects, in the order they were made.
		internal static IEnumerable<Object> LiveObjects(Type type)
		{
			if (type.IsAssignableFrom(typeof(GameObject)))
			{
				foreach (GameObject go in s_Objects.ToArray())
				{
					if (go.IsLive)
					{
						yield return go;
					}
				}
			}
			foreach (Component c in s_Components.ToArray())
			{
				if (!c.Destroyed && type.IsInstanceOfType(c) && c.Owner.IsLive)
				{
					yield return c;
				}
			}
		}

		// ---- activation

		// Awake and OnEnable on a newly live object and its live children, parents first.
		internal static void Activate(GameObject root)
		{
			foreach (Transform t in root.m_Transform.Descendants(true))
			{
				GameObject go = t.Owner;
				foreach (Component c in go.m_Components.ToArray())
				{
					Activate(go, c);
				}
			}
		}

		internal static void Activate(GameObject go, Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.Destroyed || !go.IsLive)
			{
				return;
			}
			if (!mb.Awoken)
			{
				mb.Awoken = true;
				Messages.Call(mb, "Awake");
			}
			if (mb.enabled && !mb.Destroyed && go.IsLive)
			{
				CallEnable(mb);
			}
		}

		internal static void CallEnable(MonoBehaviour mb)
		{
			if (mb.EnableCalled || !mb.Awoken)
			{
				return;
			}
			mb.EnableCalled = true;
			Messages.Call(mb, "OnEnable");
		}

		internal static void CallDisable(MonoBehaviour mb)
		{
			if (!mb.EnableCalled)
			{
				return;
			}
			mb.EnableCalled = false;
			Messages.Call(mb, "OnDisable");
		}

		// OnDisable on an object that was live and its children that were; their coroutines stop.
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.Destroyed)
				{
					Coroutines.StopAll(mb);
					CallDisable(mb);
				}
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
			{
				if (child.Owner.m_ActiveSelf)
				{
					Deactivate(child.Owner);
				}
			}
		}

		// ---- destroying

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			s_PendingDestroy.Add((obj, Time.s_Time + Math.Max(0f, delay)));
		}

		static void ProcessDestroys()
		{
			if (s_PendingDestroy.Count == 0)
			{
				return;
			}
			var due = new List<(Object obj, double due)>();
			for (int i = 0; i < s_PendingDestroy.Count; i++)
			{
				if (s_PendingDestroy[i].due <= Time.s_Time + 1e-5)
				{
					due.Add(s_PendingDestroy[i]);
					s_PendingDestroy.RemoveAt(i--);
				}
			}
			foreach (var d in due)
			{
				if (d.obj is GameObject g && g.m_IsAsset)
				{
					Debug.LogError("Destroying assets is not permitted to avoid data loss.");
					continue;
				}
				DestroyNow(d.obj);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (Object.IsNull(o) || s_Destroying.Contains(o))
			{
				return;
			}
			s_Destroying.Add(o);
			try
			{
				if (o is GameObject go)
				{
					DestroyGameObject(go);
				}
				else if (o is Transform t)
				{
					Debug.LogError("Can't destroy Transform component of '" + t.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
				}
				else if (o is Component c)
				{
					DestroyComponent(c);
				}
				else
				{
					o.Destroyed = true;
				}
			}
			finally
			{
				s_Destroying.Remove(o);
			}
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.IsLive)
			{
				Deactivate(go);
			}
			List<Transform> all = go.m_Transform.Descendants(true);
			foreach (Transform t in all)
			{
				foreach (Component c in t.Owner.m_Components.ToArray())
				{
					if (c is MonoBehaviour mb && mb.Awoken && !mb.Destroyed)
					{
						Messages.Call(mb, "OnDestroy");
					}
				}
			}
			Transform p = go.m_Transform.m_Parent;
			if (p != null)
			{
				p.m_Children.RemoveRef(go.m_Transform);
				go.m_Transform.m_Parent = null;
			}
			foreach (Transform t in all)
			{
				GameObject g = t.Owner;
				g.Destroyed = true;
				foreach (Component c in g.m_Components)
				{
					c.Destroyed = true;
				}
				Unregister(g);
				s_DontDestroy.Remove(g);
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				Coroutines.StopAll(mb);
				CallDisable(mb);
				if (mb.Awoken)
				{
					Messages.Call(mb, "OnDestroy");
				}
			}
			c.Destroyed = true;
			if (c.Owner != null)
			{
				c.Owner.m_Components.RemoveRef(c);
			}
			Unregister(c);
		}
	}
}
