using UnityEngine;
using UnityEngine.UI;

public class PointScoreManager : Singleton<PointScoreManager> {
	[Header("スコアのテキスト")]
	[SerializeField]
	Text m_ScoreText;
	[SerializeField]
	[Header("ハイスコアのテキスト")]
	Text m_HighScoreText;

	[NoPlayConstField]
	public int ScorePoint;
	void Start () {
		// The label starts at 0 regardless of ScorePoint.
		m_ScoreText.text = 0.ToString();
		m_HighScoreText.text = Singleton<GameManager>.Instance.getStagePoint().ToString();
		bool result = Singleton<PointScoreManager>.IsCreateAlive;
	}
		
	/// <summary>
	/// Each added point also keeps the score as the stage's best once it passes it and refreshes
	/// the best score from GameManager, so both labels stay current.
	/// </summary>
	public void AddPoint(int point) {
		ScorePoint += point;
		m_ScoreText.text = ScorePoint.ToString();
		
		Singleton<GameManager>.Instance.setStagePoint(ScorePoint);
		m_HighScoreText.text = Singleton<GameManager>.Instance.getStagePoint().ToString();
	}
}
