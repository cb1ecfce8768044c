using UnityEngine;

/// <summary>
/// The game's fixed numbers and names.
/// </summary>
public static class Bass3Define
{
	public enum TOURNAMENT_RANK_TYPE
	{
		TOURNAMENT_RANK_TYPE_WEIGHT,
		TOURNAMENT_RANK_TYPE_NUM,
		TOURNAMENT_RANK_TYPE_LENGTH,
	}

	// 経験値の基本値
	public static int BaseExpNum = 100;

	public static int ClothesTypeNum = 4;
	public static int FaceTypeNum = 4;
	public static int LureFastSelectRandomNum = 10;
	/// <summary>
	/// Missions per course; SaveData files missions at course * MissionMaxNum + index, so changing
	/// this shifts the saved records of every course after the first.
	/// </summary>
	public static int MissionMaxNum = 10;
	public static int ReplayDataNum = 20;
	/// <summary>
	/// SaveData sizes TournamentParticipation by this, so a smaller value cuts saved entries off at
	/// the next Fit.
	/// </summary>
	public static int TournamentNum = 7;
	public static int TournamentLvNum = 5;

	// ランキングデータ: 大会番号 * FishNumIndexSort + 成績
	public static long FishNumIndexSort = 100000000L;

	// 生け簀の子の名前: InitPosChildName + 魚の名前
	public static string InitPosChildName = "FishSchool_";
	public static string[] InitPosFishName = System.Enum.GetNames(typeof(FishManager.FishType));

	public static string LengthUnit_en = "in";
	public static string LengthUnit_jp = "cm";
	public static string WeightUnit_en = "lb";
	public static string WeightUnit_jp = "kg";

	// 1インチのセンチ、1キロのポンド
	public static float OneInch = 2.54f;
	/// <summary>
	/// kg * OneLbs gives pounds and cm / OneInch gives inches: 2 kg is 4.41 lb, and 50.8 cm is 20
	/// in.
	/// </summary>
	public static float OneLbs = 2.20462f;
	public static float OriginalWidth = 768f;

	// コース毎の解放レベル
	public static int[] OpenNeedLv = { 1, 5, 10, 20 };

	public static float[] RankingNumPosX = { -60f, -50f, -40f, -30f };
	public static float[] TopRankingNumPosX = { -50f, -40f };

	// ルアー毎の影の大きさと位置
	public static Vector3[] LureShadowOffsetScale = {
		new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.6f, 0.6f, 0.6f), new Vector3(0.6f, 0.6f, 0.6f), new Vector3(0.6f, 0.6f, 0.6f),
		new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.7f, 0.7f, 0.7f), new Vector3(0.8f, 0.8f, 0.8f), new Vector3(0.4f, 0.4f, 0.4f),
	};
	/// <summary>
	/// One per lure, in the same order as LureShadowOffsetScale; each is a tenth of that scale.
	/// </summary>
	public static float[] LureShadowOffsetPosZ = { 0.05f, 0.05f, 0.06f, 0.06f, 0.06f, 0.07f, 0.07f, 0.07f, 0.08f, 0.04f };
}
