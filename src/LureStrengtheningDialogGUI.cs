using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ルアーの購入・強化ダイアログ
/// Buying pays Common_DefaultPrice for Common_DefaultPriceNum lures (an unowned lure gets level
/// 1); strengthening pays the step's priceCoin for one level. Without enough coins the coin
/// shortage dialog opens instead; after a purchase the end dialog opens.
/// </summary>
public class LureStrengtheningDialogGUI : MonoBehaviour
{
	/// <summary>
	/// ダイアログの種類
	/// </summary>
	private enum DialogType
	{
		Buy,
		Strengthening,
		StrengtheningMax,
	}

	/// <summary>
	/// 所持数の上限
	/// </summary>
	private const int LureOwnedMax = 99;

	/// <summary>
	/// ルアーのLvの上限
	/// </summary>
	private const int LureLvMax = 10;

	/// <summary>
	/// 種類ごとの表示 (DialogType の順：購入、強化、強化上限)
	/// </summary>
	[SerializeField]
	private GameObject[] m_DialogRoot;

	/// <summary>
	/// 値段
	/// </summary>
	[SerializeField]
	private Text m_PriceText;

	/// <summary>
	/// 所持コイン
	/// </summary>
	[SerializeField]
	private Text m_CoinText;

	/// <summary>
	/// 今のLv
	/// </summary>
	[SerializeField]
	private Text m_LvText;

	/// <summary>
	/// 強化後のLv・購入後の所持数
	/// </summary>
	[SerializeField]
	private Text m_NextText;

	/// <summary>
	/// ルアーの画像
	/// </summary>
	[SerializeField]
	private tk2dSprite m_LureIcon;

	/// <summary>
	/// 購入完了ダイアログ
	/// </summary>
	[SerializeField]
	private GameObject m_EndWindow;

	/// <summary>
	/// コイン不足ダイアログ
	/// </summary>
	[SerializeField]
	private GameObject m_CoinShortWindow;

	private DialogType mType;
	private int mLure;
	private int mPrice;

	/// <summary>
	/// 購入ダイアログを開く
	/// </summary>
	public void OpenLureBuyDialogGUI(int lure)
	{
		int owned = Singleton<GameManager>.Instance.PlayerData.getLureOwned(lure);
		Open(DialogType.Buy, lure, Singleton<DefineTable>.Instance.LureParame.Common_DefaultPrice);
		SetText(m_LvText, owned.ToString());
		SetText(m_NextText, Mathf.Min(owned + Singleton<DefineTable>.Instance.LureParame.Common_DefaultPriceNum, LureOwnedMax).ToString());
	}

	/// <summary>
	/// 強化ダイアログを開く
	/// </summary>
	public void OpenLureStrengtheningDialogGUI(int lure)
	{
		int lv = Singleton<GameManager>.Instance.PlayerData.getLureLv(lure);
		Open(DialogType.Strengthening, lure, StrengtheningPrice(lv));
		SetText(m_LvText, "Lv" + lv.ToString());
		SetText(m_NextText, "Lv" + (lv + 1).ToString());
	}

	/// <summary>
	/// 強化上限のダイアログを開く
	/// </summary>
	public void OpenLureStrengtheningDialogMaxGUI(int lure)
	{
		Open(DialogType.StrengtheningMax, lure, 0);
		SetText(m_LvText, "Lv" + Singleton<GameManager>.Instance.PlayerData.getLureLv(lure).ToString());
		SetText(m_NextText, string.Empty);
	}

	/// <summary>
	/// 決定ボタン：購入・強化する
	/// </summary>
	private void PushDecision()
	{
		if (mType == DialogType.StrengtheningMax)
		{
			PushClose();
			return;
		}
		if (Singleton<GameManager>.Instance.PlayerMoney < mPrice)
		{
			// The shortage dialog's close button opens this dialog again.
			Singleton<SoundManager>.Instance.PlaySE("seCancel");
			gameObject.SetActive(false);
			if (m_CoinShortWindow)
			{
				m_CoinShortWindow.SetActive(true);
			}
			return;
		}

		SaveData.PlayerData playerData = Singleton<GameManager>.Instance.PlayerData;
		Singleton<GameManager>.Instance.AddPlayerMoney(-mPrice);
		if (mType == DialogType.Buy)
		{
			int owned = playerData.getLureOwned(mLure);
			playerData.addLureOwned(mLure, Mathf.Min(Singleton<DefineTable>.Instance.LureParame.Common_DefaultPriceNum, LureOwnedMax - owned));
			if (playerData.getLureLv(mLure) == 0)
			{
				playerData.setLureLv(mLure, 1);
			}
		}
		else
		{
			playerData.setLureLv(mLure, Mathf.Min(playerData.getLureLv(mLure) + 1, LureLvMax));
		}
		Singleton<GameManager>.Instance.Save();

		Singleton<SoundManager>.Instance.PlaySE("seLevelup");
		gameObject.SetActive(false);
		if (m_EndWindow)
		{
			m_EndWindow.SetActive(true);
		}
	}

	/// <summary>
	/// 閉じるボタン
	/// </summary>
	private void PushClose()
	{
		Singleton<SoundManager>.Instance.PlaySE("seCancel");
		gameObject.SetActive(false);
	}

	private void Open(DialogType type, int lure, int price)
	{
		mType = type;
		mLure = lure;
		mPrice = price;

		gameObject.SetActive(true);
		if (m_DialogRoot != null)
		{
			for (int i = 0; i < m_DialogRoot.Length; i++)
			{
				if (m_DialogRoot[i])
				{
					m_DialogRoot[i].SetActive(i == (int)type);
				}
			}
		}
		SetText(m_PriceText, price.ToString());
		SetText(m_CoinText, Singleton<GameManager>.Instance.PlayerMoney.ToString());
		if (m_LureIcon)
		{
			m_LureIcon.SetSprite("lure_icon" + lure.ToString("D2"));
		}
	}

	/// <summary>
	/// Lv lv から lv+1 への強化の値段：強化の段階ごとに 1 つ (Lv1→2 が 0 番)
	/// </summary>
	private int StrengtheningPrice(int lv)
	{
		int[] priceCoin = Singleton<PlayerManager>.Instance.LureInfoData.pLureLevelUpAppealBase.priceCoin;
		return priceCoin[Mathf.Clamp(lv - 1, 0, priceCoin.Length - 1)];
	}

	private void SetText(Text text, string value)
	{
		if (text)
		{
			text.text = value;
		}
	}
}
