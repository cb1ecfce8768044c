/*
 * Holds a top ranker's display data: a name, an avatar face, clothes and a long ranking value.
 * Initialize resets these to an empty name and zeros. IsEnablePlayer rejects a null or empty name.
 */
using System;
using UnityEngine;

//ランカーの成績データ
[Serializable]
public class TournamentTopRankerData
{
    /// <summary>
    /// Before Initialize runs, mPlayerName is null, which IsEnablePlayer also treats as no player.
    /// </summary>
    public void Initialize()
    {
        mPlayerName = string.Empty;
        mAvatarFace = 0;
        mAvatarClothes = 0;
        mRankingData = 0;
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

    /// <summary>着せ替え(服)</summary>
    public int AvatarClothes
    {
        get { return mAvatarClothes; }
        set { mAvatarClothes = value; }
    }

    /// <summary>ランキング取得用のデータ</summary>
    public long RankingData
    {
        get { return mRankingData; }
        set { mRankingData = value; }
    }

    //////////////////////////////////////////// public

    public bool IsEnablePlayer()
    {
        // Returns false for null or "" and true for any other name, for example "A".
        if (PlayerName == null)                                   { return false; }
        if (string.Compare(PlayerName, string.Empty) == 0)        { return false; }

        return true;
    }

    /////////////////////////////////////////// private

    //プレイヤー名
    [SerializeField]
    private string  mPlayerName;

    //魚数の顔
    [SerializeField]
    private int     mAvatarFace;

    //着せ替え(服)
    [SerializeField]
    private int     mAvatarClothes;

    //ランキング取得に使うデータ
    [SerializeField]
    private long    mRankingData;
}
