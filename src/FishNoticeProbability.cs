/*
 * Holds Inspector-edited notice probability tables, each a list of rows pairing an appeal range
 * with a probability, grouped into small-size corrections, large-size corrections and per-fish
 * tables. Nothing here picks a row by appeal value; the class only stores and exposes the arrays.
 */
using UnityEngine;

[System.Serializable]
public class FishNoticeProbability
{

	[System.Serializable]
	public class	RangeNotice
	{
		[Header("アピール幅")] [SerializeField] CommonClass.MaxMinParameter_Single			m_AppealRange;
		[SerializeField][Header("食い付き確率")] float				m_NoticeProbability;

		public CommonClass.MaxMinParameter_Single		AppealRange{
			get{ return m_AppealRange; }
		}
		public float		NoticeProbability{
			get{ return m_NoticeProbability; }
		}
	}
	[System.Serializable]
	public class	RangeNoticeParameter
	{
		[SerializeField][Header("気づき値確")] RangeNotice[]			m_RangeNotices;

		public RangeNotice[]	RangeNotices{
			get{ return m_RangeNotices; }
		}
	}
	[SerializeField][Header("サイズ別気づき値確率補正値(小型)")]
	RangeNoticeParameter[]				m_SizeRangeNoticeCorrection;
	[SerializeField][Header("サイズ別気づき値確率補正値(大型)")]
	RangeNoticeParameter[]				m_SizeRangeNoticeCorrection_Big;
	[SerializeField][Header("魚別気づき値確率")]
	RangeNoticeParameter[]				m_FishRangeNotice;

	/// <summary>
	/// Getters return the stored arrays themselves, so callers share them and any changes they
	/// make.
	/// </summary>
	public RangeNoticeParameter[]			SizeRangeNoticeCorrection{
		get{ return m_SizeRangeNoticeCorrection; }
	}
	public RangeNoticeParameter[]			SizeRangeNoticeCorrection_Big{
		get{ return m_SizeRangeNoticeCorrection_Big; }
	}
	public RangeNoticeParameter[]			FishRangeNotice{
		get{ return m_FishRangeNotice; }
	}
}
