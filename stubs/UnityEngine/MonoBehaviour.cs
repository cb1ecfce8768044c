// Part of a plain stand-in for the Unity engine: Component, Behaviour and MonoBehaviour.
using System.Collections;

namespace UnityEngine
{
	// A part of a GameObject.
	public class Component : Object
	{
		internal GameObject Owner { get; set; }

		public GameObject gameObject { get { return Owner; } }
		public Transform transform { get { return Owner != null ? Owner.m_Transform : null; } }

		internal override string GetName() { return Owner != null ? Owner.name : ""; }
		internal override void SetName(string value) { if (Owner != null) Owner.name = value; }

		public bool CompareTag(string tag) { return Owner.CompareTag(tag); }

		public T GetComponent<T>() { return Owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return Owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return Owner.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>() { return Owner.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { Owner.SendMessage(methodName); }
	}

	// A component that can be switched on and off.
	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
				{
					return;
				}
				m_Enabled = value;
				if (this is MonoBehaviour mb && !Destroyed && Owner != null && Owner.IsLive)
				{
					if (value)
					{
						EngineLoop.CallEnable(mb);
					}
					else
					{
						EngineLoop.CallDisable(mb);
					}
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_Enabled && !Destroyed && Owner != null && Owner.IsLive; }
		}
	}

	// The base of the game's scripts: messages, coroutines and invokes.
	public class MonoBehaviour : Behaviour
	{
		internal bool Awoken { get; set; }
		internal bool EnableCalled { get; set; }
		internal bool Started { get; set; }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// A null routine is logged and gives null in this stub, where Unity throws a
			// NullReferenceException.
			if (routine == null)
			{
				Debug.LogError("StartCoroutine: the routine is null.");
				return null;
			}
			return Coroutines.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		// Starts the IEnumerator method of that name; StopCoroutine(name) can stop it.
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator e = Messages.CallForEnumerator(this, methodName, value);
			if (e == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Coroutines.Start(this, e, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Coroutines.Stop(this, methodName);
		}

		public void Invoke(string methodName, float time)
		{
			Invokes.Add(this, methodName, time, -1f);
		}
	}
}
