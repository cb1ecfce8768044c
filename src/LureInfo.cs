/// <summary>
/// Kinds shared by the angler model and its lure.
/// </summary>
public static class LureInfo
{
	/// <summary>
	/// ロッドの入手タイプ
	/// </summary>
	public enum RodType
	{
		Initial,	//!< 初期装備
		Purchase,	//!< 購入
		Reward,		//!< 報酬
	}

	/// <summary>
	/// The angler's Animator slots (PlayerModel.PlayerAnimator of them). Slot 0 is the reel, which
	/// the cast states skip.
	/// </summary>
	public enum AnimatorHand
	{
		Reel = 0,	//!< リール
		Body,		//!< 体
	}
}
