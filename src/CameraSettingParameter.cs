/*
 * Holds camera tuning values as a ScriptableObject asset, edited in the inspector and shared by
 * whatever holds the asset, such as the DefineTable singleton's camera field. The values sit in
 * three private serializable groups: common camera, cast-point camera and post effects. Callers
 * reach them only through get-only properties that pass the stored values through unchanged. Two
 * methods compute from the data: a bit test of the fish-look mask for a camera type, and a random
 * per-axis offset drawn from a min/max range.
 */
using UnityEngine;
using System;

public class CameraSettingParameter : ScriptableObject {

	[Serializable]
	private class CommonCameraParameter {

		[Header("初期のカメラ位置")]
		public float	m_InitCameraAngle;

		/// <summary>
		/// IsFishLookCamera reads this as a bit set: bit n stands for the CameraType whose integer
		/// value is n.
		/// </summary>
		[EnumMask]
		[Header("カメラによる魚の大きさのマスク")]
		public StageCameraManager.CameraType m_LookFishCameraMask;

		[Header("カメラを上にした時の補正値")]
		public float	m_LookUpCameraCorrection;

		[Header("サメが近づいてきた時のカメラ切り替え距離(UIのみ)")]
		public float	m_SharkDistanceChangeBegin;

		[Header("サメが近づいてきた時のカメラ切り替え距離")]
		public float	m_SharkDistanceChange;

		[Header("サメが近づいてきた時のカメラ切り替え範囲")]
		[Range(0.0f, 1.0f)]
		public float	m_SharkDistanceChangeRange;

		[Header("サメが近づいてきた時のカメラ切り替え時の遊び")]
		public CommonClass.MaxMinParameter_Vector3	m_SharkDistanceChangePlay;
	}

	[Serializable]
	private class CastPointCameraParameter {
		[Header("カメラのY軸位置")]
		public float	m_PosY;
		[Header("カメラのX軸の初期角度")]
		public float	m_InitAngleX;
	}


	[Serializable]
	private class PostEffectCameraParameter {

		[Serializable]
		public class ShockWave {

			[Range(0.0f, 10.0f)]
			[Header("エフェクト速度")]
			public float Speed = 1.0f;
		}

		[Serializable]
		public class WaterDrop {
			
			[Range(0.0f, 10.0f)]
			[Header("波の深さ")]
			public float WaveIntensity = 1.0f;
			
			/// <summary>
			/// Range also works on this int field and gives a whole-number slider from 0 to 10.
			/// </summary>
			[Range(0.0f, 10.0f)]
			[Header("波の量")]
			public int NumberOfWaves = 5;
		}

		[Serializable]
		public class BrokenGlass {

			[Range(0.0f, 128.0f)]
			[Header("壊れ表示度(小)")]
			public float Broken_Small = 128.0f;

			[Range(0.0f, 128.0f)]
			[Header("壊れ表示度(中)")]
			public float Broken_Medium = 128.0f;

			[Range(0.0f, 128.0f)]
			[Header("壊れ表示度(大)")]
			public float Broken_High = 128.0f;

			[Range(0.0f, 128.0f)]
			[Header("壊れ表示度(特大)")]
			public float Broken_Big = 128.0f;

			[Range(0.0f, 0.004f)]
			[Header("反射度合い")]
			public float LightReflection = 0.004f;

			[Range(0.0f, 1.0f)]
			[Header("エフェクトの大きさ")]
			public float Size = 0.68f;

		}


		[Header("衝撃波用パラメーター")]
		public ShockWave ShockWaveP;

		[Header("水滴用パラメーター")]
		public WaterDrop WaterDropP;

		[Header("ガラスが壊れるエフェクトパラメーター")]
		public BrokenGlass BrokenGlassP;
	}



	[Header("/---------カメラの共通パラメーター----------/")]
	[SerializeField]
	private CommonCameraParameter m_CommonCameraParameter;

	[Header("/---------キャストポイントカメラのパラメーター----------/")]
	[SerializeField]
	private CastPointCameraParameter m_CastPointCameraParameter;

	[Header("/---------カメラのポストエフェクト用の項目----------/")]
	[SerializeField]
	private PostEffectCameraParameter m_PostEffectCameraParameter;

	//========================

	public float InitCameraAngle { get { return m_CommonCameraParameter.m_InitCameraAngle; } }

	/// <summary>
	/// Like the other properties, this applies no conversion or clamping, so callers get the raw
	/// inspector value.
	/// </summary>
	public float CastPointCamera_PosY { get { return m_CastPointCameraParameter.m_PosY; } }

	public float LookUpCameraCorrection { get { return m_CommonCameraParameter.m_LookUpCameraCorrection; } }

	public float SharkDistanceChangeBegin { get { return m_CommonCameraParameter.m_SharkDistanceChangeBegin; } }
	public float SharkDistanceChange { get { return m_CommonCameraParameter.m_SharkDistanceChange; } }
	public float SharkDistanceChangeRange { get { return m_CommonCameraParameter.m_SharkDistanceChangeRange; } }

	public float CastPointCamera_InitAngleX { get { return m_CastPointCameraParameter.m_InitAngleX; } }

	public float ShockWave_Speed { get{ return m_PostEffectCameraParameter.ShockWaveP.Speed; } }

	public float WaterDrop_WaveIntensity { get{ return m_PostEffectCameraParameter.WaterDropP.WaveIntensity; }}		//波の深さ
	public int WaterDrop_NumberOfWaves { get{ return m_PostEffectCameraParameter.WaterDropP.NumberOfWaves; }}		//波の量

	public float BrokenGlass_Broken_Small { get{ return m_PostEffectCameraParameter.BrokenGlassP.Broken_Small; } }
	public float BrokenGlass_Broken_Medium { get{ return m_PostEffectCameraParameter.BrokenGlassP.Broken_Medium; } }
	public float BrokenGlass_Broken_High { get{ return m_PostEffectCameraParameter.BrokenGlassP.Broken_High; } }
	public float BrokenGlass_Broken_Big { get{ return m_PostEffectCameraParameter.BrokenGlassP.Broken_Big; } }

	public float BrokenGlass_LightReflection { get{ return m_PostEffectCameraParameter.BrokenGlassP.LightReflection; } }
	public float BrokenGlass_Size { get{ return m_PostEffectCameraParameter.BrokenGlassP.Size; } }//壊れエフェクトの大きさ


	/// <summary>
	/// Shifts 1 left by the enum's integer value and tests that bit of the mask. For example, with
	/// a mask of 5 (bits 0 and 2), a type of value 2 tests 4, and 5 &amp; 4 = 4 gives true. A type
	/// of value 1 tests 2, and 5 &amp; 2 = 0 gives false.
	/// </summary>
	public bool IsFishLookCamera(StageCameraManager.CameraType type)
	{
		return ((int)m_CommonCameraParameter.m_LookFishCameraMask & (1 << (int)type)) != 0;
	}


	/// <summary>
	/// Draws x, y and z separately through Utility.Random, so each call can give a new offset and
	/// the axes vary independently of each other.
	/// </summary>
	public Vector3 SharkDistanceChangePlay()
	{
		Vector3 ret = Vector3.zero;

		ret.x = Utility.Random(m_CommonCameraParameter.m_SharkDistanceChangePlay.Min.x, m_CommonCameraParameter.m_SharkDistanceChangePlay.Max.x);
		ret.y = Utility.Random(m_CommonCameraParameter.m_SharkDistanceChangePlay.Min.y, m_CommonCameraParameter.m_SharkDistanceChangePlay.Max.y);
		ret.z = Utility.Random(m_CommonCameraParameter.m_SharkDistanceChangePlay.Min.z, m_CommonCameraParameter.m_SharkDistanceChangePlay.Max.z);

		return ret;
	}

} //end class
