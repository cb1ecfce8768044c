/*
 * Holds one player's tournament entry for replay: name, avatar face, body and boat, profile id,
 * ranking data, race id, and five parallel int arrays of Bass3Define.ReplayDataNum slots with
 * time, fish kind, weight, length and size. Initialize clears everything, using 0 for scalars and
 * -1 for each array slot. IsEnablePlayer treats a null or empty name as no player.
 */
using System;
using UnityEngine;

//トーナメントの成績情報
[Serializable]
public class TournamentReplayData
{
    /// <summary>
    /// The arrays come from their field initializers, each ReplayDataNum long. Only the profile id
    /// is set here, so the name stays null until Initialize or the setter runs.
    /// </summary>
    public TournamentReplayData()
    {
        mProfileId = null;
    }

    public void Initialize()
    {
        mPlayerName = string.Empty;
        mAvatarFace = 0;
        mAvatarBody = 0;
        mAvatarBoat = 0;
        mProfileId = null;
        mRankingData = 0;
        playDataLvID = 0;
        // Writes -1 into the first ReplayDataNum slots of each array as the empty marker. An array
        // replaced through a setter with fewer slots throws IndexOutOfRangeException here.
        for (int idx = 0; idx < Bass3Define.ReplayDataNum; ++idx)
        {
            playDataTime[idx] = -1;
            playDataFishKind[idx] = -1;
            playDataWeight[idx] = -1;
            playDataLength[idx] = -1;
            playFishSize[idx] = -1;
        }
    }

    //////////////////////////////////////////// property

    /// <summary>プレイヤー名</summary>
    public string PlayerName
    {
        get { return mPlayerName; }
        set { mPlayerName = value; }
    }

    /// <summary>魚数の顔</summary>
    public int AvatarFace
    {
        get { return mAvatarFace; }
        set { mAvatarFace = value; }
    }

    /// <summary>着せ替え_ボディ</summary>
    public int AvatarBody
    {
        get { return mAvatarBody; }
        set { mAvatarBody = value; }
    }

    /// <summary>着せ替え_船</summary>
    public int AvatarBoat
    {
        get { return mAvatarBoat; }
        set { mAvatarBoat = value; }
    }

    /// <summary>プロフィールID</summary>
    public string ProfileId
    {
        get { return mProfileId; }
        set { mProfileId = value; }
    }

    /// <summary>ランキング取得用のデータ</summary>
    public long RankingData
    {
        get { return mRankingData; }
        set { mRankingData = value; }
    }

    /// <summary>プレイしたレースのレースID</summary>
    public int PlayDataLvID
    {
        get { return playDataLvID; }
        set { playDataLvID = value; }
    }

    /// <summary>リプレイデータの位置</summary>
    public int[] PlayDataTime
    {
        // The array setters store the given reference and the getters return it, so outside writes
        // change this record directly.
        get { return playDataTime; }
        set { playDataTime = value; }
    }

    /// <summary>リプレイデータの魚の種類</summary>
    public int[] PlayDataFishKind
    {
        get { return playDataFishKind; }
        set { playDataFishKind = value; }
    }

    /// <summary>リプレイ用魚の重さ</summary>
    public int[] PlayDataWeight
    {
        get { return playDataWeight; }
        set { playDataWeight = value; }
    }

    /// <summary>リプレイ用魚の長さ</summary>
    public int[] PlayDataLength
    {
        get { return playDataLength; }
        set { playDataLength = value; }
    }

    /// <summary>リプレイ用魚のサイズ</summary>
    public int[] PlayFishSize
    {
        get { return playFishSize; }
        set { playFishSize = value; }
    }
    //////////////////////////////////////////// public

    public bool IsEnablePlayer()
    {
        // A null or empty name means no valid player: null and "" give false, while "A" gives
        // true.
        if (PlayerName == null)                                   { return false; }
        if (string.Compare(PlayerName, string.Empty) == 0)        { return false; }

        return true;
    }

    /////////////////////////////////////////// private

    //プレイヤー名
    [SerializeField]
    private string mPlayerName;

    //魚数の顔
    [SerializeField]
    private int     mAvatarFace;

    //着せ替え_ボディ
    [SerializeField]
    private int     mAvatarBody;

    //着せ替え_船
    [SerializeField]
    private int     mAvatarBoat;

    //プロフィールID
    [SerializeField]
    private string  mProfileId;

    //ランキング取得に使うデータ
    [SerializeField]
    private long    mRankingData;

    //プレイしたレースのレースID
    [SerializeField]
    private int playDataLvID;

    //リプレイデータの位置
    [SerializeField]
    private int[] playDataTime = new int[Bass3Define.ReplayDataNum];

    //リプレイ用魚のサイズ
    [SerializeField]
    private int[] playFishSize = new int[Bass3Define.ReplayDataNum];

    //リプレイデータの魚の種類
    [SerializeField]
    private int[] playDataFishKind = new int[Bass3Define.ReplayDataNum];

    //リプレイ用魚の重さ
    [SerializeField]
    private int[] playDataWeight = new int[Bass3Define.ReplayDataNum];

    //リプレイ用魚の長さ
    [SerializeField]
    private int[] playDataLength = new int[Bass3Define.ReplayDataNum];
}
