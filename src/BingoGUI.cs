using UnityEngine;

/// <summary>
/// ビンゴ (同じ魚を続けて釣る) の表示
/// One mark lights per fish of the same kind caught in a row; when every mark is lit the bingo
/// logo shows.
/// </summary>
public class BingoGUI : Singleton<BingoGUI>
{
	/// <summary>
	/// 連続で釣った数のマーク
	/// </summary>
	[SerializeField]
	private GameObject[] m_BingoMark;

	/// <summary>
	/// ビンゴのロゴ
	/// </summary>
	[SerializeField]
	private GameObject m_BingoLogo;

	/// <summary>
	/// 連続で釣った数に合わせて表示を更新する
	/// </summary>
	public void CheckBingoActive(int num)
	{
		int markNum = m_BingoMark == null ? 0 : m_BingoMark.Length;
		for (int i = 0; i < markNum; i++)
		{
			if (m_BingoMark[i])
			{
				m_BingoMark[i].SetActive(i < num);
			}
		}
		if (m_BingoLogo)
		{
			m_BingoLogo.SetActive(markNum > 0 && num >= markNum);
		}
	}
}
