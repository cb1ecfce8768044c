/// <summary>
/// Numbers of each lure from the lure table's segment rows (LureExcelData, one row per lure
/// number): the model number ("gt3_lureNN") and the place in the equip window. A lure without a
/// row keeps its own number.
/// </summary>
public class LureSegmentManager
{
	private LureSegment[] Segments
	{
		get
		{
			LureExcelData data = Singleton<PlayerManager>.Instance.LureInfoData;
			return (data != null) ? data.pLureSegment : null;
		}
	}

	private LureSegment GetSegment(int lure)
	{
		LureSegment[] segments = Segments;
		if (segments == null || lure < 0 || lure >= segments.Length)
		{
			return null;
		}
		return segments[lure];
	}

	/// <summary>
	/// ルアーの出力順番
	/// </summary>
	public int Get_DisplayNumber(int lure)
	{
		LureSegment segment = GetSegment(lure);
		return (segment != null) ? segment.DisplayNumber : lure;
	}

	/// <summary>
	/// プラグインのセグメント: the model number of the lure.
	/// </summary>
	public int Get_PluginSegment(int lure)
	{
		LureSegment segment = GetSegment(lure);
		return (segment != null) ? segment.PluginSegment : lure;
	}

	/// <summary>
	/// The lure shown at a place of the equip window. A place before the first is the first.
	/// </summary>
	public int Get_PluginDisplaySegment(int display)
	{
		if (display < 0)
		{
			display = 0;
		}
		LureSegment[] segments = Segments;
		if (segments != null)
		{
			for (int i = 0; i < segments.Length; i++)
			{
				if (segments[i].DisplayNumber == display)
				{
					return segments[i].PluginSegment;
				}
			}
		}
		return display;
	}
}
