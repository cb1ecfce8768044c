using UnityEngine;

/// <summary>
/// メニュー画面のGUIの管理クラス
/// Starts the stage and keeps count of the interstitial ads shown on the way back from screens.
/// </summary>
public class GameGUIManager : Singleton<GameGUIManager>
{
	/// <summary>
	/// 1回の起動で表示するインタースティシャル広告の上限
	/// </summary>
	[SerializeField]
	private int m_InterstitialMaxNum = 3;

	private int mInterstitialCounter = 0;

	/// <summary>
	/// 表示したインタースティシャル広告の数
	/// </summary>
	public int InterstitialCounter
	{
		get { return mInterstitialCounter; }
		set { mInterstitialCounter = value; }
	}

	/// <summary>
	/// 広告を上限まで出した後は、広告を飛ばす
	/// </summary>
	public bool InterstitialSkip
	{
		get { return mInterstitialCounter >= m_InterstitialMaxNum; }
	}

	/// <summary>
	/// 釣りに行く：ステージを開始する
	/// </summary>
	public void PressFishingGo()
	{
		Singleton<SoundManager>.Instance.PlaySE("seButton");
		Singleton<GameManager>.Instance.LoadGameScene();
	}
}
