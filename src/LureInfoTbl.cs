/*
 * Holds inspector-set lure data per lure type and derives values from it. These include which
 * action commands a level unlocks, the level that lists an action, the range box for a stage, and
 * appeal power and range for a level. Every query indexes m_LureInfo by lure type, so an index
 * outside the array throws. The box query reads the player's lure level from GameManager and the
 * UpAppealRange flag from ItemManager, and the command check reads two DebugManager flags.
 */
using UnityEngine;

/// <summary>
/// ルアー情報処理
/// </summary>
public class LureInfoTbl : MonoBehaviour
{
	[System.Serializable]
	public struct LureAddPowerRange{
		public float AppealPowerInit;
		public float AppealRangeInit;
		public float AppealPowerAdd;
		public float AppealRangeAdd;
		public float AppealPowerReinforcementAddDraw;
		public float AppealRangeReinforcementAddDraw;
	}

	[System.Serializable]
	public struct BoxScale{
		public Vector3[] boxSize;
	}

	[System.Serializable]
	public struct ActionCommand{
		/// <summary>
		/// isLureActionCommand treats ActionCommand entries 0 to lv-1 as unlocked at level lv, and
		/// getLureActionLv reports the index of the entry that lists an action.
		/// </summary>
		public BassLure.ActionType[] m_ReleaseActionType;
	}

	[System.Serializable]
	public struct LureInfo{
		public int actionNum;
		public BassLure.ActionType[] m_ActionType;
		float[] AppealPower;
		float[] AppealRange;
		public LureAddPowerRange AppealData;
		public string[] ActionTexture;
		public BoxScale[] BoxScaleSize;
		public ActionCommand[] ActionCommand;
		public Vector3 m_FightLurePosOffset;
	}
	
	[SerializeField]
	private LureInfo[] m_LureInfo;
	[SerializeField]
	private Vector3 m_AddSize;
	[SerializeField]
	[Tooltip( "アピールパワー最大値:これ以上は値は上がりません" )]
	float m_AppealPowerMax;
	[SerializeField]
	[Tooltip( "アピールレンジ最大値:これ以上は値は上がりません" )]
	float m_AppealRangeMax;
	[SerializeField]
	[Tooltip( "アピールポイントがたまった時に気付く確率" )]
	public float[] m_NoticeProbability;
	[SerializeField]
	[Tooltip( "確率から外れた時アピールポイントを割合で減らす" )]
	public float m_NotNoticeRate;	//!確率から外れた時アピールポイントを割合で減らす

	/// <summary>
	/// ルアー情報処理すべて
	/// </summary>
	public LureInfo[] getLureInfo()
	{
		return m_LureInfo;
	}

	public LureInfo getLureInfo(int index)
	{
		return m_LureInfo[index];
	}

	/// <summary>
	/// ルアーのそのアクションコマンドが使えるか
	/// 使えるならtrue:使えないならfalse
	/// </summary>
	public bool isLureActionCommand(int index, int lv, BassLure.ActionType actionType)
	{
        // Starts true when both debug flags are set, and the scan below can only set it to true,
        // so in that mode every action reports as usable.
        bool IsActionCommand = false;
		int arrayLengthCommand = m_LureInfo[index].ActionCommand.Length;

        //デバッグモードなら最大レベルを返す更にすべてを有効
        if (Singleton<DebugManager>.Instance.DebugParams.IsDebugMode &&
            Singleton<DebugManager>.Instance.DebugParams.isDebugAllLureFull)
            IsActionCommand = true;

		// Scans the first lv entries and skips indices past the array, so lv 0 scans nothing. The
		// break ends only the inner loop, and later entries cannot undo a true result. Example: at
		// lv 2, an action listed only in entry 2 gives false, and one in entry 1 gives true.
		for(int j = 0; j < lv; j++)
		{
			if(arrayLengthCommand > j)
            {
                int ReleaseActionTypeLength = m_LureInfo[index].ActionCommand[j].m_ReleaseActionType.Length;
				for(int i = 0; i < ReleaseActionTypeLength; i++)
				{
					if(m_LureInfo[index].ActionCommand[j].m_ReleaseActionType[i] == actionType)
					{
						IsActionCommand = true;
						break;
					}
				}
			}
		}
        return IsActionCommand;
	}

	/// <summary>
	/// ルアーのそのアクションコマンドのレベル
	/// それぞれ{0 1 2}
	/// </summary>
	public int getLureActionLv(int index, BassLure.ActionType actionType)
	{
		// Zero is both the level of an action listed in entry 0 and the result when no entry lists
		// the action.
		int nLureActionCommandLv = 0;
		int arrayLengthCommand = m_LureInfo[index].ActionCommand.Length;

		// Looks at no more than the first 10 entries and stops at the first entry above 0 that
		// lists the action. An action in entries 0 and 2 gives 2.
		for(int j = 0; j < 10; j++)
		{
			if(arrayLengthCommand > j)
			{
				int ReleaseActionTypeLength = m_LureInfo[index].ActionCommand[j].m_ReleaseActionType.Length;

				for(int i = 0; i < ReleaseActionTypeLength; i++)
				{
					if(m_LureInfo[index].ActionCommand[j].m_ReleaseActionType[i] == actionType)
					{
						nLureActionCommandLv = j;
						break;
					}
				}
			}
			if(nLureActionCommandLv != 0)
				break;
		}
		return nLureActionCommandLv;
	}

	/// <summary>
	/// Returns boxSize[0] of the stage's entry, plus m_AddSize when the UpAppealRange flag is set
	/// and lv is between 1 and that boxSize length. Example: with length 3, lv 2 and the flag set,
	/// the result is boxSize[0] + m_AddSize, while lv 4 gives boxSize[0] alone. A stageindex
	/// outside 0 to 9, or an empty boxSize, gives Vector3.zero.
	/// </summary>
	public Vector3 getLureRangeBox(int stageindex, int luretype, int lv = -1)
	{
		Vector3 ret = Vector3.zero;
		int arraylength = m_LureInfo[luretype].BoxScaleSize.Length;

		//ステージごとの最大サイズを出力
		if(lv == -1 )
		{
            // -1 means use the level stored in the player data for this lure type.
            lv = Singleton<GameManager>.Instance.PlayerData.getLureLv(luretype);
		}
        
		const int MaxStageCount = 10;

		for(int j = 0; j < MaxStageCount; j++ )
		{
			if(j == stageindex)
			{
				int LureScaleSizeLength = m_LureInfo[luretype].BoxScaleSize[j].boxSize.Length;
				for(int i = 0; i < LureScaleSizeLength; i++)
				{
					ret = m_LureInfo[luretype].BoxScaleSize[j].boxSize[0];
					//強化時にいじる
					if((lv - 1) == i)
					{
						Vector3 upsize = Vector3.zero;
						//強化(フック)
						if( Singleton<ItemManager>.Instance.FlagCheck( ItemManager.ItemType.UpAppealRange )){
							upsize = m_AddSize;
						}
						ret = m_LureInfo[luretype].BoxScaleSize[j].boxSize[0];
						ret += upsize;
					}
				}
			}
		}
		return ret;
	}

	/// <summary>
	/// Adds AppealPowerAdd to AppealPowerInit once per level, so init 10, add 2.5 and lv 3 give
	/// 17.5. Any lv of 0 or below returns the initial value.
	/// </summary>
	public float getLurePowerLv(int luretype, int lv = -1)
	{
		float init = m_LureInfo[luretype].AppealData.AppealPowerInit;
		float add = m_LureInfo[luretype].AppealData.AppealPowerAdd;
		float ret = init;
		if(lv != -1 )
		{
			for(int j = 0; j < lv; j++)
			{
				ret += add;
			}
		}
		return ret;
	}
	
	public float getLureRangeLv(int luretype, int lv = -1)
	{
		float init = m_LureInfo[luretype].AppealData.AppealRangeInit;
		float add = m_LureInfo[luretype].AppealData.AppealRangeAdd;
		float ret =init;
		if(lv != -1 )
		{
			for(int j = 0; j < lv; j++)
			{
				ret += add;
			}
		}
		return ret;
	}


	/// <summary>
	/// Uses the same loop as getLurePowerLv from the same AppealPowerInit, but steps by
	/// AppealPowerReinforcementAddDraw, so only the per-level increment differs.
	/// </summary>
	public float getLurePowerLvReinforcement(int luretype, int lv = -1)
	{
		float init = m_LureInfo[luretype].AppealData.AppealPowerInit;
		float add = m_LureInfo[luretype].AppealData.AppealPowerReinforcementAddDraw;
		float ret = init;
		if(lv != -1 )
		{
			for(int j = 0; j < lv; j++)
			{
				ret += add;
			}
		}
		return ret;
	}

	
	public float getLureRangeLvReinforcement(int luretype, int lv = -1)
	{
		float init = m_LureInfo[luretype].AppealData.AppealRangeInit;
		float add = m_LureInfo[luretype].AppealData.AppealRangeReinforcementAddDraw;
		float ret =init;
		if(lv != -1 )
		{
			for(int j = 0; j < lv; j++)
			{
				ret += add;
			}
		}
		return ret;
	}

	/// <summary>
	/// Returns the configured cap as it is; none of the level getters in this class reads it.
	/// </summary>
	public float getLurePowerMax()
	{
		return m_AppealPowerMax;
	}

	public float getLureRangeMax()
	{
		return m_AppealRangeMax;
	}
}
