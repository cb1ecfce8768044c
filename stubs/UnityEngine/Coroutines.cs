// Part of a plain stand-in for the Unity engine: coroutines, yield instructions and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Base of the things a coroutine can yield.
	public class YieldInstruction
	{
	}

	// Resumes the coroutine after the given seconds of scaled time.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	// A running coroutine; yielding it waits until it ends.
	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { Frame, Seconds, Routine }

		internal MonoBehaviour m_Owner;
		internal string m_Name;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal bool m_Done;
		internal Wait m_Wait;
		internal double m_Until;
		internal Coroutine m_Awaited;
		internal int m_StepFrame;

		internal Coroutine()
		{
		}
	}

	// Runs coroutines step by step on the frame loop.
	internal static class Coroutines
	{
		internal static readonly List<Coroutine> s_Running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (owner.Destroyed || owner.Owner == null || !owner.Owner.IsLive)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.m_Owner = owner;
			c.m_Name = name;
			c.m_Stack.Push(routine);
			s_Running.Add(c);
			Advance(c);
			return c;
		}

		static bool OwnerAlive(Coroutine c)
		{
			MonoBehaviour o = c.m_Owner;
			return !o.Destroyed && o.Owner != null && o.Owner.IsLive;
		}

		// Runs the coroutine until its next wait.
		static void Advance(Coroutine c)
		{
			while (true)
			{
				if (c.m_Done)
				{
					return;
				}
				if (!OwnerAlive(c))
				{
					Finish(c);
					return;
				}
				IEnumerator top = c.m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					EngineLoop.LogException(e);
					Finish(c);
					return;
				}
				if (c.m_Done)
				{
					return;
				}
				if (!moved)
				{
					c.m_Stack.Pop();
					if (c.m_Stack.Count == 0)
					{
						Finish(c);
						return;
					}
					continue;
				}
				object y = top.Current;
				c.m_StepFrame = Time.frameCount;
				if (y is IEnumerator nested)
				{
					c.m_Stack.Push(nested);
					continue;
				}
				if (y is Coroutine other)
				{
					if (other.m_Done)
					{
						continue;
					}
					c.m_Wait = Coroutine.Wait.Routine;
					c.m_Awaited = other;
					return;
				}
				// Any yield other than an enumerator, a Coroutine or WaitForSeconds waits one
				// frame in this stub; in Unity, a WaitForEndOfFrame resumes later in the same
				// frame.
				if (y is WaitForSeconds w)
				{
					c.m_Wait = Coroutine.Wait.Seconds;
					c.m_Until = Time.s_Time + w.m_Seconds;
					return;
				}
				// null and anything else: the next frame.
				c.m_Wait = Coroutine.Wait.Frame;
				if (!OwnerAlive(c))
				{
					Finish(c);
				}
				return;
			}
		}

		static void Finish(Coroutine c)
		{
			if (c.m_Done)
			{
				return;
			}
			c.m_Done = true;
			s_Running.Remove(c);
			// A coroutine that waits on this one goes on at once, as in Unity.
			foreach (Coroutine w in s_Running.ToArray())
			{
				if (!w.m_Done && w.m_Wait == Coroutine.Wait.Routine && w.m_Awaited == c)
				{
					w.m_Awaited = null;
					Advance(w);
				}
			}
		}

		// The frame's coroutine phase, after Update.
		internal static void RunPhase()
		{
			foreach (Coroutine c in s_Running.ToArray())
			{
				if (c.m_Done)
				{
					continue;
				}
				if (!OwnerAlive(c))
				{
					Finish(c);
					continue;
				}
				if (c.m_StepFrame >= Time.frameCount)
				{
					continue;
				}
				bool ready;
				switch (c.m_Wait)
				{
					case Coroutine.Wait.Seconds:
						ready = Time.s_Time >= c.m_Until - 1e-5;
						break;
					case Coroutine.Wait.Routine:
						ready = c.m_Awaited == null || c.m_Awaited.m_Done;
						break;
					default:
						ready = true;
						break;
				}
				if (ready)
				{
					Advance(c);
				}
			}
		}

		internal static void Stop(MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in s_Running.ToArray())
			{
				if (c.m_Owner == (object)owner && c.m_Name == name)
				{
					Finish(c);
				}
			}
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in s_Running.ToArray())
			{
				if (c.m_Owner == (object)owner)
				{
					Finish(c);
				}
			}
		}

		internal static void Clear()
		{
			foreach (Coroutine c in s_Running)
			{
				c.m_Done = true;
			}
			s_Running.Clear();
		}
	}

	// Invoke and InvokeRepeating on scaled time.
	internal static class Invokes
	{
		sealed class Entry
		{
			internal MonoBehaviour m_Owner;
			internal string m_Name;
			internal double m_Due;
			internal float m_Rate;
			internal bool m_Cancelled;
		}

		static readonly List<Entry> s_List = new List<Entry>();

		internal static void Add(MonoBehaviour owner, string name, float delay, float rate)
		{
			Entry e = new Entry();
			e.m_Owner = owner;
			e.m_Name = name;
			e.m_Due = Time.s_Time + Math.Max(0f, delay);
			e.m_Rate = rate;
			s_List.Add(e);
		}

		internal static void Cancel(MonoBehaviour owner, string name)
		{
			foreach (Entry e in s_List)
			{
				if (e.m_Owner == (object)owner && (name == null || e.m_Name == name))
				{
					e.m_Cancelled = true;
				}
			}
			s_List.RemoveAll(e => e.m_Cancelled);
		}

		// The frame's invoke phase.
		internal static void RunPhase()
		{
			foreach (Entry e in s_List.ToArray())
			{
				if (e.m_Cancelled || Time.s_Time < e.m_Due - 1e-5)
				{
					continue;
				}
				if (e.m_Owner.Destroyed)
				{
					e.m_Cancelled = true;
					continue;
				}
				if (e.m_Rate > 0f)
				{
					e.m_Due += e.m_Rate;
					if (e.m_Due < Time.s_Time)
					{
						e.m_Due = Time.s_Time + e.m_Rate;
					}
				}
				else
				{
					e.m_Cancelled = true;
				}
				if (!Messages.CallPlain(e.m_Owner, e.m_Name))
				{
					Debug.LogError("Trying to Invoke method: " + e.m_Owner.GetType().Name + "." + e.m_Name + " couldn't be called.");
				}
			}
			s_List.RemoveAll(x => x.m_Cancelled);
		}

		internal static void Clear()
		{
			s_List.Clear();
		}
	}
}
