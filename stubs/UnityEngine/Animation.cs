// Part of a plain stand-in for the Unity engine: Animator, particle systems and navigation; nothing is animated or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AvatarIKGoal
	{
		RightHand = 3,
	}

	// The state an Animator is in.
	public struct AnimatorStateInfo
	{
		readonly string m_Name;

		internal AnimatorStateInfo(string name)
		{
			m_Name = name ?? "";
		}

		public bool IsName(string name)
		{
			return name != null && (name == m_Name || (m_Name.Length > 0 && name.EndsWith("." + m_Name, StringComparison.Ordinal)));
		}
	}

	// Parameters and IK targets are stored and read back; Play records the state.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
		readonly Vector3[] m_IKPosition = new Vector3[4];
		readonly Quaternion[] m_IKRotation = { Quaternion.identity, Quaternion.identity, Quaternion.identity, Quaternion.identity };
		readonly float[] m_IKPositionWeight = new float[4];
		readonly float[] m_IKRotationWeight = new float[4];
		[SerializeField] float m_Speed = 1f;
		string m_State = "";

		public float speed { set { m_Speed = value; } }

		// The state that Play asked for last.
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(m_State);
		}

		public void SetBool(string name, bool value) { m_Bools[name] = value; }
		public bool GetBool(string name) { return m_Bools.TryGetValue(name, out bool b) && b; }

		public void Play(string stateName)
		{
			m_State = stateName ?? "";
		}

		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { m_IKPosition[(int)goal] = goalPosition; }
		public Vector3 GetIKPosition(AvatarIKGoal goal) { return m_IKPosition[(int)goal]; }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { m_IKRotation[(int)goal] = goalRotation; }
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { m_IKPositionWeight[(int)goal] = Mathf.Clamp01(value); }
		public float GetIKPositionWeight(AvatarIKGoal goal) { return m_IKPositionWeight[(int)goal]; }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { m_IKRotationWeight[(int)goal] = Mathf.Clamp01(value); }
	}

	// A particle effect: its settings persist; no particle is made.
	public class ParticleSystem : Component
	{
		// A value that is a constant or a range.
		[Serializable]
		public struct MinMaxCurve
		{
			[SerializeField] float m_ConstantMin;
			[SerializeField] float m_ConstantMax;

			public MinMaxCurve(float constant)
			{
				m_ConstantMin = constant;
				m_ConstantMax = constant;
			}

			public float constant { set { m_ConstantMin = value; m_ConstantMax = value; } }
			public float constantMax { get { return m_ConstantMax; } set { m_ConstantMax = value; } }
		}

		// A view on the system's main settings, as in Unity.
		public struct MainModule
		{
			readonly ParticleSystem m_System;

			internal MainModule(ParticleSystem system)
			{
				m_System = system;
			}

			public MinMaxCurve startSize { get { return m_System.m_StartSize; } set { m_System.m_StartSize = value; } }
			public float simulationSpeed { set { m_System.m_SimulationSpeed = value; } }
		}

		[SerializeField] MinMaxCurve m_StartSize = new MinMaxCurve(1f);
		[SerializeField] float m_SimulationSpeed = 1f;

		public MainModule main { get { return new MainModule(this); } }
	}
}

namespace UnityEngine.AI
{
	public enum NavMeshPathStatus
	{
		PathComplete = 0,
		PathInvalid = 2,
	}

	// A navigation agent: Move moves the transform; no path is searched.
	public class NavMeshAgent : Behaviour
	{
		NavMeshPathStatus m_PathStatus = NavMeshPathStatus.PathComplete;

		public NavMeshPathStatus pathStatus { get { return m_PathStatus; } }

		public void Move(Vector3 offset)
		{
			transform.position += offset;
		}
	}
}

namespace UnityEngine.Audio
{
	// A mixer asset; no sound is played.
	public class AudioMixer : Object
	{
	}
}
