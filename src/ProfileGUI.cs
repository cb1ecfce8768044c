using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// プロフィール画面
/// Shows a ranker of the tournament ranking (or the player's own profile) and returns to the
/// screen it was opened from when closed.
/// </summary>
public class ProfileGUI : MonoBehaviour
{
	/// <summary>
	/// どこから開いたか (m_ReturnGUI の番号)
	/// </summary>
	public enum OpenProfileNum
	{
		TournamentRankingTotalWeight,
		Num
	}

	/// <summary>
	/// 自分のプロフィールを表す番号 (ランキングの行は 0..24)
	/// </summary>
	private const int OwnProfileIndex = 25;

	/// <summary>
	/// 閉じた時に戻る画面 (OpenProfileNum の順)
	/// </summary>
	[SerializeField]
	private GameObject[] m_ReturnGUI;

	/// <summary>
	/// プレイヤー名
	/// </summary>
	[SerializeField]
	private Text m_PlayerName;

	/// <summary>
	/// 顔のアイコン
	/// </summary>
	[SerializeField]
	private tk2dSprite m_PlayerFace;

	/// <summary>
	/// 服のアイコン
	/// </summary>
	[SerializeField]
	private tk2dSprite m_PlayerClothes;

	private OpenProfileNum mOpenProfileNum;

	/// <summary>
	/// プロフィールを開く
	/// </summary>
	/// <param name="index">ランキングの番号。25 (またはランキング外) は自分</param>
	/// <param name="openNum">開いた画面</param>
	public void openOwnProfileGUI(int index, OpenProfileNum openNum)
	{
		mOpenProfileNum = openNum;

		string name;
		int face;
		int clothes;
		TournamentReplayData[] ranking = GameManager.Instance.TournamentRanking;
		if (index == OwnProfileIndex || ranking == null || index < 0 || index >= ranking.Length)
		{
			name = GameManager.Instance.PlayerName;
			face = GameManager.Instance.PlayerData.getEquipFace();
			clothes = GameManager.Instance.PlayerData.getEquipClothes();
		}
		else
		{
			name = ranking[index].PlayerName;
			// Numbers outside the avatar tables fall back to 0, as on the ranking rows.
			face = (ranking[index].AvatarFace < 0 || ranking[index].AvatarFace > Bass3Define.FaceTypeNum) ? 0 : ranking[index].AvatarFace;
			clothes = (ranking[index].AvatarBody < 0 || ranking[index].AvatarBody > Bass3Define.ClothesTypeNum) ? 0 : ranking[index].AvatarBody;
		}

		if (m_PlayerName)
		{
			m_PlayerName.text = name;
		}
		if (m_PlayerFace)
		{
			m_PlayerFace.SetSprite("icon_character" + face.ToString("D3"));
		}
		if (m_PlayerClothes)
		{
			m_PlayerClothes.SetSprite("icon_character_body" + clothes.ToString("D3"));
		}
		gameObject.SetActive(true);
	}

	/// <summary>
	/// 閉じるボタン
	/// </summary>
	private void CloseProfileGUI()
	{
		Singleton<SoundManager>.Instance.PlaySE("seCancel");
		gameObject.SetActive(false);
		if (m_ReturnGUI != null && (int)mOpenProfileNum < m_ReturnGUI.Length && m_ReturnGUI[(int)mOpenProfileNum])
		{
			m_ReturnGUI[(int)mOpenProfileNum].SetActive(true);
			// The screen it came from puts itself back (TournamentRankingTotalWeightGUI.CloseProfile).
			m_ReturnGUI[(int)mOpenProfileNum].SendMessage("CloseProfile", SendMessageOptions.DontRequireReceiver);
		}
	}
}
