using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// VSミッション・トーナメント中の順位表示
/// The player's icon moves toward the slot of the player's rank (GameManager.TournamentPlayerRank,
/// 1 is first, 0 is not ranked yet); SetForcingRanking puts it there at once.
/// </summary>
public class MissionMoveGUI : Singleton<MissionMoveGUI>
{
	/// <summary>
	/// 表示のルート
	/// </summary>
	[SerializeField]
	private GameObject m_Root;

	/// <summary>
	/// 順位ごとの位置 (1位から)
	/// </summary>
	[SerializeField]
	private Transform[] m_RankPos;

	/// <summary>
	/// プレイヤーのアイコン
	/// </summary>
	[SerializeField]
	private Transform m_PlayerIcon;

	/// <summary>
	/// 順位のテキスト
	/// </summary>
	[SerializeField]
	private Text m_RankText;

	/// <summary>
	/// アイコンの移動の速さ (1秒あたりに縮める残りの割合)
	/// </summary>
	[SerializeField]
	private float m_MoveSpeed = 5.0f;

	void Update()
	{
		Transform target = RankPos();
		if (target && m_PlayerIcon)
		{
			m_PlayerIcon.position = Vector3.Lerp(m_PlayerIcon.position, target.position, Mathf.Clamp01(m_MoveSpeed * Time.deltaTime));
		}
		UpdateRankText();
	}

	/// <summary>
	/// 今の順位の位置にアイコンを置く
	/// </summary>
	public void SetForcingRanking()
	{
		Transform target = RankPos();
		if (target && m_PlayerIcon)
		{
			m_PlayerIcon.position = target.position;
		}
		UpdateRankText();
	}

	/// <summary>
	/// 順位表示の表示・非表示
	/// </summary>
	public void RenderEnabled(bool enable)
	{
		if (m_Root)
		{
			m_Root.SetActive(enable);
		}
	}

	private Transform RankPos()
	{
		if (m_RankPos == null || m_RankPos.Length == 0 || Singleton<GameManager>.Instance.TournamentPlayerRank <= 0)
		{
			return null;
		}
		return m_RankPos[Mathf.Clamp(Singleton<GameManager>.Instance.TournamentPlayerRank - 1, 0, m_RankPos.Length - 1)];
	}

	private void UpdateRankText()
	{
		if (m_RankText)
		{
			int rank = Singleton<GameManager>.Instance.TournamentPlayerRank;
			m_RankText.text = rank > 0 ? rank.ToString() : "-";
		}
	}
}
