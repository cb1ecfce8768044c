/*
 * Holds a single TutorialInit block of tutorial tuning: start pose, step-advance distance, route
 * points, touch and icon placement and timing, arrow positions, and cast-point auto-move limits.
 * getTutorialInit returns a copy of the struct, while RoutePoint and FishPointY stay shared
 * arrays.
 */
using UnityEngine;

/// <summary>
/// チュートリアル用パラメータテーブル
/// </summary>
public class TutorialInitTbl : MonoBehaviour
{ 
	[System.Serializable]
	public struct TutorialInit
	{
		/// <summary>
		/// Only X and Z of the start position are stored, with InitPlayerAnzleY as the facing
		/// angle; height is not part of this table.
		/// </summary>
		[SerializeField]
		[Tooltip( "プレイヤー初期位置  X" )]
		public float InitPlayerPosX;
		
		[SerializeField]
		[Tooltip( "プレイヤー初期位置  Z" )]
		public float InitPlayerPosZ;
		
		[SerializeField]
		[Tooltip( "プレイヤー初期向き" )]
		public float InitPlayerAnzleY;

		[SerializeField]
		[Tooltip( "どこまで近づいたら次へ進むか" )]
		public float NextStateLength;

		[SerializeField]
		[Tooltip( "視野角" )]
		public float angle;

		[SerializeField]
		[Tooltip( "指アイコンをずらすオフセットX" )]
		public float FingerOffsetX;

		[SerializeField]
		[Tooltip( "指アイコンをずらすオフセットY" )]
		public float FingerOffsetY;

		[SerializeField]
		[Tooltip( "ボートが進むポイント" )]
		public Vector3[] RoutePoint;

		/// <summary>
		/// BaseTouchPos is the touch point's starting position, and TouchPosX and TouchPosY are a
		/// separate offset that the tooltips describe as visual only.
		/// </summary>
		[SerializeField]
		[Tooltip( "タッチポイント初期位置 X" )]
		public float BaseTouchPosX;

		[SerializeField]
		[Tooltip( "タッチポイント初期位置 Y" )]
		public float BaseTouchPosY;

		[SerializeField]
		[Tooltip( "見た目だけにしたタッチポイントオフセット X" )]
		public float TouchPosX;

		[SerializeField]
		[Tooltip( "見た目だけにしたタッチポイントオフセット Y" )]
		public float TouchPosY;

		[SerializeField]
		[Tooltip( "アイコン移動時間" )]
		public float MoveTime;

		/// <summary>
		/// The 0 to 4 range is stated only in the tooltip; the field itself accepts any int.
		/// </summary>
		[SerializeField]
		[Tooltip( "ルアーアイコン移動開始時初期位置 0~4" )]
		public int StartLureIconPoint;

		[SerializeField]
		[Tooltip( "ルアーアイコン移動時間" )]
		public float LureIconMoveTime;

		[SerializeField]
		[Tooltip( "キャストポイント自動移動時間" )]
		public float AutoMoveCastPointTime;

		[SerializeField]
		[Tooltip( "キャストポイント自動移動スピード" )]
		public float AutoMoveCastPointSpeed;

		/// <summary>
		/// Each ArrowPosition field is a 2D arrow position for one control or gauge. The rod arrows
		/// have left and right variants, plus a second pair for when the fish jumps.
		/// </summary>
		[SerializeField]
		[Tooltip( "ハンドル表示時の矢印位置" )]
		public Vector2 ArrowPosition_Handle;

		[SerializeField]
		[Tooltip( "ソナー表示時の矢印位置" )]
		public Vector2 ArrowPosition_Sonar;

		[SerializeField]
		[Tooltip( "Fishingボタン表示時の矢印位置" )]
		public Vector2 ArrowPosition_FishingButton;
		
		[SerializeField]
		[Tooltip( "アナログキー表示時の矢印位置" )]
		public Vector2 ArrowPosition_AnalogKey;

		[SerializeField]
		[Tooltip( "Castingボタン表示時の矢印位置" )]
		public Vector2 ArrowPosition_CastingButton;

		[SerializeField]
		[Tooltip( "Actionボタン表示時の矢印位置" )]
		public Vector2 ArrowPosition_ActionButton;

		[SerializeField]
		[Tooltip( "Reelボタン表示時の矢印位置" )]
		public Vector2 ArrowPosition_ReelButton;

		[SerializeField]
		[Tooltip( "Perfect表示時の矢印位置" )]
		public Vector2 ArrowPosition_Perfect;

		[SerializeField]
		[Tooltip( "魚の体力表示時の矢印位置" )]
		public Vector2 ArrowPosition_HP;

		[SerializeField]
		[Tooltip( "フックゲージ表示時の矢印位置" )]
		public Vector2 ArrowPosition_Hook;

		[SerializeField]
		[Tooltip( "ロッド表示時の矢印位置 左" )]
		public Vector2 ArrowPosition_Rod_Left;
		
		[SerializeField]
		[Tooltip( "ロッド表示時の矢印位置 右" )]
		public Vector2 ArrowPosition_Rod_Right;

		[SerializeField]
		[Tooltip( "魚がジャンプした時のロッド表示時の矢印位置 左" )]
		public Vector2 ArrowPosition_JumpRod_Left;

		[SerializeField]
		[Tooltip( "魚がジャンプした時のロッド表示時の矢印位置 右" )]
		public Vector2 ArrowPosition_JumpRod_Right;

		[SerializeField]
		[Tooltip( "アナログキーの移動範囲" )]
		public float AnalogKeyMoveSave;

		[SerializeField]
		[Tooltip( "チュートリアル用魚配置 Y座標" )]
		public float[] FishPointY;

		[SerializeField]
		[Tooltip( "キャストポイントを自動で動く範囲" )]
		public float HandleRestriction;

		[SerializeField]
		[Tooltip( "キャストポイント中心点X" )]
		public float HandleRestrictionX;
	}
	
	[SerializeField]
	TutorialInit m_TutorialInit;
	
	public TutorialInit getTutorialInit()
	{
		return m_TutorialInit;
	}
}
