/*
 * Drives the player's rod and reel motions by setting Animator bool parameters and passes each
 * casting stage on to the serialized BassLure. StateCastLoop, StateCastHold and StateCastThrow
 * each set their flag and start the matching lure phase. AnimatorReceiveCastHoldEnd chains into
 * StateCastThrow and the parent Player's StartCastThrow, and StateWait clears the cast flags and
 * resets the lure. Retrieve motions are picked by direction flags, of which at most one is left
 * true. Every loop walks the Animator array but skips the slot for LureInfo.AnimatorHand.Reel, so
 * this class never changes that slot.
 */
using UnityEngine;
using System.Collections;

public class PlayerModel : MonoBehaviour {
	//===========================================
	//定数定義
	public const int PlayerAnimator = 2;
	//===========================================
	//Unity上での設定項目

	//! ロッドの入手タイプ.
	[SerializeField]
	LureInfo.RodType	_RodType;

	//! バスルアー.
	[SerializeField]
	private BassLure	_BassLure;

	//! キャスト攻(フ)撃の持続回数の標準値.
	[SerializeField]
	private int			_CastLoop = 3;

	//===========================================
	//フィールド

	//! Animatorの配列.
	//! リール以外のモーション（さわる・ブレイド）はUIで行いたいので、2段階でアニメーションさせる..
	private UnityEngine.Animator[] m_Animator = new Animator[PlayerAnimator];

	//! 親となるプレイヤーのオブジェクト（無かったらどこか）.
	private Player	mPlayer;

	//! リールのアニメーションを再生する指示
	private bool	mAnimationReel;

	//! キャスト回数のカウント.
	private int		mCastLoopCount;

	//===========================================
	// コルーチン
	void Start () {
		//==================
		//親のプレイヤーを探す
		if( mPlayer == null ) {
			// Searches only the direct parent, not further up the hierarchy. If that parent has no
			// Player, the error is logged and mPlayer stays null.
			mPlayer = transform.parent.GetComponent<Player>();
			if( mPlayer == null ) {
				Debug.LogError( this.gameObject.name + ": Parent is not found" );
			}
		}

		//==================
		//Animatorを探す
		//0番目はリールのアニメーション用.
		m_Animator[(int)LureInfo.AnimatorHand.Body] = GetComponent<Animator>();

		//==================
		//ルアー
		if( _BassLure == null ) {
			// Only logs; Start goes on, and later calls still use _BassLure.
			Debug.LogError( this.gameObject.name + ": BassLure is not found" );
		}
	}

	//==============================
	//BassLureControllerに対応したモーション処理

	//==============================
	//キャストが戻った所なのでLureMoveをFalseに.
	//Lureの状態も初期化する.
	//!	@param[in]	isForcePlay	モーションの強制再生.
	public void StateWait( bool isForcePlay ) {
		// Clears every cast flag plus IsRitriave. Play jumps straight into the Wait state instead
		// of waiting for the controller's transitions.
		for( int i=0; i<PlayerAnimator; i++ ) {

			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;

			m_Animator[i].SetBool("IsCast", false);
			m_Animator[i].SetBool("IsCastLoop", false);
			m_Animator[i].SetBool("IsCastFront", false);
			m_Animator[i].SetBool("IsCastBack", false);
			m_Animator[i].SetBool("IsCastThrow", false);
			m_Animator[i].SetBool("IsRitriave", false);

			if (isForcePlay) {
				m_Animator[i].Play("Wait");
			}
		}

		// 投げて戻った所なのでルアーを初期化
		_BassLure.Reset();
	}


	//==============================
	//あらかじめ設定したステート
	//!	@param[in]	animation	再生するモーション名.
	public void startAnimation(string animation){
		for( int i=0; i<PlayerAnimator; i++ ) {
			
			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;

			// This is the only loop here that null-checks each Animator before using it.
			if (m_Animator[i]) {
				m_Animator[i].Play(animation);
			}
		}
	}



	//==============================
	//ロッドを振る（ループ中）.
	//FORWARD - BACKWARD を往復する
	//(TestMotionから送られる)
	public void StateCastLoop() {
		for( int i=0; i<PlayerAnimator; i++ ) {

			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;

			m_Animator[i].SetBool("IsCastLoop", true);
			m_Animator[i].SetBool("IsCastFront", false);
			m_Animator[i].SetBool("IsCastBack", false);
		}

		// Counting starts over on each new cast loop, before the lure begins its own loop.
		mCastLoopCount = 0;

		_BassLure.StartCastLoop();
	}



	//! 行ったり来たりモーション
	IEnumerator AnimationCastingChage() {

		// Waits one second for the non-reel animator (both branches use the same time), then swaps
		// Front and Back. Because the count rises only on a Front to Back swap, it counts full
		// swings.
		float timer = 0.0f;
		for( int i=0; i<PlayerAnimator; i++ ) {

			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;

			bool isFront = m_Animator[i].GetBool("IsCastFront");
			if(isFront) {
				timer = 1.0f;
			} else {
				timer = 1.0f;
			}

			yield return new WaitForSeconds(timer);
			if (isFront) {
				m_Animator[i].SetBool("IsCastFront", false);
				m_Animator[i].SetBool("IsCastBack", true);
				mCastLoopCount++;
			} else {
				m_Animator[i].SetBool("IsCastFront", true);
				m_Animator[i].SetBool("IsCastBack", false);
			}
		}
	}

	//==============================
	//ロッドから手を離す.
	//(TackleUIControllerかMessageTargetから送られる)
	public void StateCastHold() {
		for( int i=0; i<PlayerAnimator; i++ ) {

			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;

			m_Animator[i].SetBool("IsCast", true);
		}



		//力を加え始める
		_BassLure.StartCastHold();
	}

	public void StateCastThrow() {
		for( int i=0; i<PlayerAnimator; i++ ) {

			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;

			m_Animator[i].SetBool("IsCastThrow", true);
		}

		// StartCastThrowする
		_BassLure.StartCastThrow();
	}


	#region AnimatorReceive
	//==============================
	//投げが終わった
	public void AnimatorReceiveLureMove() {
		_BassLure.FirstAddFource();

	}

	//==============================
	//キャストボタン離しモーション終了.
	public void AnimatorReceiveCastHoldEnd() {
		// This object's own animator flags are set, and the lure told to throw, before the parent
		// Player is told.
		StateCastThrow();
		mPlayer.StartCastThrow();
	}

	//==============================
	public void AnimatorReceiveCastThrowEnd() {
	}
	#endregion


	#region Ritriave
	//==============================
	//立ち方
	public void StateWaitRitriave() {
		for( int i=0; i<PlayerAnimator; i++ ) {

			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;

			// testMotion clears this flag again.
			m_Animator[i].SetBool("IsStandRitriave", true);
		}
	}

	//==============================
	//立ち方減ら歩き用
	//!	@param[in]	direction	設定(rotation.z)
	public void WaitRitriaveDirection( Player.Direction direction ) {
		// Clears all six direction flags first, so only the new direction's flag ends up true. A
		// direction outside the six cases leaves every flag cleared.
		for( int i=0; i<PlayerAnimator; i++ ) {

			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;

			m_Animator[i].SetBool("FlgRitriaveF", false);
			m_Animator[i].SetBool("FlgRitriaveL", false);
			m_Animator[i].SetBool("FlgRitriaveR", false);
			m_Animator[i].SetBool("FlgRitriaveFU", false);
			m_Animator[i].SetBool("FlgRitriaveLU", false);
			m_Animator[i].SetBool("FlgRitriaveRU", false);
		}

		// 移動開始時MotionSpeedを1にする
		SetMotionSpeed(1.0f);

		// アニメーションが切り替わるまでにラグがあるため、
		// 切り替わってからMotionSpeedを調節する。
		StopCoroutine("AnimationChangeWait");
		StartCoroutine("AnimationChangeWait");

		for( int i=0; i<PlayerAnimator; i++ ) {

			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;

			switch (direction) {
			case Player.Direction.Front:
				m_Animator[i].SetBool("FlgRitriaveF", true);
				break;
			case Player.Direction.Left:
				m_Animator[i].SetBool("FlgRitriaveL", true);
				break;
			case Player.Direction.Right:
				m_Animator[i].SetBool("FlgRitriaveR", true);
				break;
			case Player.Direction.FrontUp:
				m_Animator[i].SetBool("FlgRitriaveFU", true);
				break;
			case Player.Direction.LeftUp:
				m_Animator[i].SetBool("FlgRitriaveLU", true);
				break;
			case Player.Direction.RightUp:
				m_Animator[i].SetBool("FlgRitriaveRU", true);
				break;
			}
		}

	}

	//==============================
	//歩き巻き
	public void StateRitriave() {
		for( int i=0; i<PlayerAnimator; i++ ) {

			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;

			m_Animator[i].SetBool("IsRitriave", true);
		}
	}

	//==============================
	//歩き巻き方減ら歩き用
	//!	@param[in]	direction	設定(rotation.z)
	public void RitriaveDirection( Player.Direction direction ) {
		// The body matches WaitRitriaveDirection step for step, so a change to one should be
		// checked against the other.
		for( int i=0; i<PlayerAnimator; i++ ) {

			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;

			m_Animator[i].SetBool("FlgRitriaveF", false);
			m_Animator[i].SetBool("FlgRitriaveL", false);
			m_Animator[i].SetBool("FlgRitriaveR", false);
			m_Animator[i].SetBool("FlgRitriaveFU", false);
			m_Animator[i].SetBool("FlgRitriaveLU", false);
			m_Animator[i].SetBool("FlgRitriaveRU", false);
		}

		// 移動開始時MotionSpeedを1にする
		SetMotionSpeed(1.0f);

		// アニメーションが切り替わるまでにラグがあるため、
		// 切り替わってからMotionSpeedを調節する。
		StopCoroutine("AnimationChangeWait");
		StartCoroutine("AnimationChangeWait");

		for( int i=0; i<PlayerAnimator; i++ ) {

			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;

			switch (direction) {
			case Player.Direction.Front:
				m_Animator[i].SetBool("FlgRitriaveF", true);
				break;
			case Player.Direction.Left:
				m_Animator[i].SetBool("FlgRitriaveL", true);
				break;
			case Player.Direction.Right:
				m_Animator[i].SetBool("FlgRitriaveR", true);
				break;
			case Player.Direction.FrontUp:
				m_Animator[i].SetBool("FlgRitriaveFU", true);
				break;
			case Player.Direction.LeftUp:
				m_Animator[i].SetBool("FlgRitriaveLU", true);
				break;
			case Player.Direction.RightUp:
				m_Animator[i].SetBool("FlgRitriaveRU", true);
				break;
			}
		}
	}
	#endregion

	//==============================
	//モーション速度設定.
	//!	@param[in]	speed	設定速度.
	public void SetMotionSpeed(float speed) {
		// Animator.speed scales playback: 1 is normal speed and 0 freezes it. The Reel slot keeps
		// its own speed.
		for( int i=0; i<PlayerAnimator; i++ ) {

			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;

			m_Animator[i].speed = speed;
		}
	}

	//==============================
	//アニメーション切り替わりまで待つだけ
	IEnumerator AnimationChangeWait() {
		yield return new WaitForSeconds(0.8f);
	}

	//==============================
	//ステートをNormalに戻す
	//(モーションが切り替わった入り口でリストア)
	public void testMotion(){
		// Clears only IsCast, IsCastThrow, IsStandRitriave and FlgRitriaveF. IsCastLoop,
		// IsRitriave and the other direction flags keep their values.
		for( int i=0; i<PlayerAnimator; i++ ) {

			if( i == (int)LureInfo.AnimatorHand.Reel ) continue;
			
			m_Animator[i].SetBool("IsCast", false);
			m_Animator[i].SetBool("IsCastThrow", false);
			m_Animator[i].SetBool("IsStandRitriave", false);
			m_Animator[i].SetBool("FlgRitriaveF", false);
		}
	}


	//==============================
	//プロパティ

	//! ロッドの入手タイプ.
	public LureInfo.RodType	RodType{
		get{ return _RodType;}
	}

	//! ルアーへの参照.
	public BassLure Lure{
		get{ return _BassLure;}
	}

	//! リール巻き指示
	public bool AnimationReel{
		// Write-only: other code can set this, but nothing can read it back through the property.
		set{ mAnimationReel = value;}
	}

}
