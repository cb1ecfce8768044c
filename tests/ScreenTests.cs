/*
 * Builds the lure equip window, the login bonus, the tournament ranking and several small menu
 * screens from bare GameObjects, and checks what they show and save as buttons, messages and time
 * steps drive them. Builders keep the pieces they create in instance fields so the assertions can
 * reach them; xUnit makes a new class instance for each test, so nothing carries over between
 * tests. Saved reads back the JSON the game stored in PlayerPrefs, so a test can check what was
 * persisted apart from the in-memory player data. Screens are created inactive and wired with Set,
 * and they are activated only after a test has changed the save data their start-up code reads.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class ScreenTests : EngineTest
{
	/// <summary>
	/// The booted game, kept so tests can change and read its player data.
	/// </summary>
	GameManager game;
	EquipWindow equip;
	tk2dSprite[] icons, frames;
	Text[] lv, num;
	Text appeal, hook;
	tk2dSprite strengthen, equipButton;
	GameObject cursor, panel, cover, back, model, line, endWindow, shortWindow, mainGUI, equipGUI;
	LureStrengtheningDialogGUI dialog;
	tk2dButton openButton;

	/// <summary>
	/// The parent is set before the active state, so an inactive object under an active parent is
	/// simply hidden.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Creates the object through Obj and returns the component added to it.
	/// </summary>
	static T Ui<T>(string name, Transform parent, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Calls make with 0 to n - 1 and returns the results in that order; n of 0 gives an empty
	/// array.
	/// </summary>
	static T[] Many<T>(int n, Func<int, T> make)
	{
		return Enumerable.Range(0, n).Select(make).ToArray();
	}

	/// <summary>
	/// Overwrites a new PlayerData with the stored "PlayerData" string, so fields the JSON leaves
	/// out keep their defaults.
	/// </summary>
	static SaveData.PlayerData Saved()
	{
		SaveData.PlayerData data = new SaveData.PlayerData();
		JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString("PlayerData"), data);
		return data;
	}

	/// <summary>
	/// The stage's lure equip window as the game scene holds it: ten lure icons "Icon_N" (five
	/// frames of two), their texts, the buy and upgrade dialogs, the main GUI and the player.
	/// The window stays inactive until the test has set the save data.
	/// </summary>
	void BuildEquip(GameManager.GameStatusNum status)
	{
		// The game status is set before anything is built, since the tournament and tutorial cases
		// depend on it.
		game = Boot();
		game.GameStatus = status;
		Make<Player>("Player");
		// The player manager needs a summary lure object before the window equips a lure.
		Set(PlayerManager.Instance, "m_SummaryLure", Obj("SummaryLure"));
		CommonGUI common = Make<CommonGUI>("CommonGUI");
		Set(common, "m_MainGUI", mainGUI = Obj("MainGUI"));
		// The equip GUI starts hidden, and the equip button is expected to swap it with the main
		// GUI.
		Set(common, "m_LureEquipGUI", equipGUI = Obj("LureEquipGUI", null, false));
		Make<InGameGUIManager>("InGameGUIManager").m_CommonGUI = common;

		equip = Make<EquipWindow>("EquipWindow", false);
		Transform w = equip.transform;
		Set(equip, "mCommonGUI", common);
		GameObject[] buttons = Many(2, i => Obj(i == 0 ? "OpenButton" : "CloseButton", w));
		foreach (GameObject b in buttons)
		{
			b.AddComponent<FallBouncingAnimation>();
			b.AddComponent<AutoScalePosition>();
		}
		// Press on this button sends startButtonAnimation to the window, which opens and closes
		// it.
		openButton = buttons[0].AddComponent<tk2dButton>();
		openButton.targetObject = equip.gameObject;
		openButton.messageName = "startButtonAnimation";
		Set(equip, "m_OpenButton", buttons[0]);
		Set(equip, "m_CloseButton", buttons[1]);
		Set(equip, "m_SelectCursor", cursor = Obj("Cursor", w));
		GameObject lureEquip = Obj("LureEquip", w);
		Set(equip, "m_LureEquip", lureEquip);
		LureIconSelect[] select = Many(10, i =>
		{
			// Icons are placed two to a row, 100 apart across and 50 down: icon 1 sits at (100, 0)
			// and icon 4 at (0, -100). Their colliders start disabled, and the window turns them
			// on for the lures the player owns.
			LureIconSelect s = Ui<LureIconSelect>("Icon_" + i, lureEquip.transform, false);
			s.transform.localPosition = new Vector3(100 * (i % 2), -50 * (i / 2), 3);
			s.gameObject.AddComponent<BoxCollider>().enabled = false;
			// Icon i stands for lure type i.
			Set(s, "m_LureType", (BassLure.LureType)i);
			Set(s, "m_EquipWindow", equip);
			s.gameObject.SetActive(true);
			return s;
		});
		Set(equip, "m_LureIconSelect", select);
		Set(equip, "m_LureIcon", icons = select.Select(s => s.gameObject.AddComponent<tk2dSprite>()).ToArray());
		// The five frames hold two icons each.
		Set(equip, "m_LureFrame", frames = Many(5, i => Ui<tk2dSprite>("Frame" + i, w)));
		Set(equip, "m_LureLvText", lv = Many(10, i => Ui<Text>("Lv" + i, w)));
		Set(equip, "m_LureNumText", num = Many(10, i => Ui<Text>("Num" + i, w)));
		Set(equip, "m_TouchCover", cover = Obj("TouchCover", w, false));
		Set(equip, "m_TouchBackButton", back = Obj("BackButton", w, false));
		Set(equip, "m_HideEquipButtonPress", new[] { Obj("SpearButton", w) });
		Set(equip, "m_HideEquipButtonPress_Other", new[] { Obj("CastButton", w) });
		Set(equip, "m_HideButton", new[] { Obj("PauseButton", w), Obj("FullPauseButton", w) });
		Set(equip, "m_LureModel", model = Obj("LureModel"));
		Set(equip, "m_Line", line = Obj("Line"));
		Set(equip, "m_LureAction", Ui<LureAction>("LureAction", null));
		Set(equip, "m_BoatGUI", Obj("BoatGUI"));
		Set(equip, "m_ParentObject", panel = Obj("Panel", w, false));
		Set(equip, "m_LureAppeal", appeal = Ui<Text>("Appeal", w));
		Set(equip, "m_LureHookStrange", hook = Ui<Text>("Hook", w));
		Set(equip, "m_LureAppeal_en", Ui<Text>("AppealEn", w));
		Set(equip, "m_LureHookStrange_en", Ui<Text>("HookEn", w));
		Set(equip, "m_LureStrangeButton", strengthen = Ui<tk2dSprite>("StrengthenButton", w));
		Set(equip, "m_LureEquipButton", equipButton = Ui<tk2dSprite>("EquipButton", w));
		// The equip button moves between two marks, at x 5 and x 9. The test expects x 9 with the
		// pencil equipped and x 5 with the double swisher.
		CommonClass.DefinedMoveObject move = new CommonClass.DefinedMoveObject();
		Set(move, "m_InitPosObject", Obj("EquipButtonInit", w).transform);
		Set(move, "m_MovePosObject", Obj("EquipButtonMove", w).transform);
		w.Find("EquipButtonInit").position = new Vector3(5, 0, 0);
		w.Find("EquipButtonMove").position = new Vector3(9, 0, 0);
		Set(equip, "m_DefinedEquipButton", move);
		Set(equip, "m_BuyEndWindow", endWindow = Obj("BuyEndWindow", w, false));
		Set(equip, "m_BuyCoinshortWindow", shortWindow = Obj("CoinShortWindow", w, false));
		// The buy and upgrade dialog shares the end window and the shortage window with the equip
		// window.
		dialog = Ui<LureStrengtheningDialogGUI>("BuyDialog", w, false);
		Set(dialog, "m_PriceText", Ui<Text>("Price", dialog.transform));
		Set(dialog, "m_EndWindow", endWindow);
		Set(dialog, "m_CoinShortWindow", shortWindow);
		Set(equip, "m_BuyActiveWindow", dialog.gameObject);
	}

	[Fact]
	public void LureEquipWindowShowsTheLuresOpensEquipsAndCloses()
	{
		BuildEquip(GameManager.GameStatusNum.FreeFishing);
		// The double swisher is owned three times at level 2, while the pencil needs no count.
		game.PlayerData.LureOwned[1] = 3;
		game.PlayerData.LureLv[1] = 2;
		// The camera icon must be hidden while the window is open and shown again once it closes.
		GameObject cameraIcon = Obj("CameraIcon");
		Set(InGameGUIManager.Instance.m_CommonGUI, "m_CameraIcon", cameraIcon);
		equip.gameObject.SetActive(true);
		EngineLoop.Step();

		// Pencil (infinite, Lv1) equipped; the double swisher owned 3 at Lv2.
		Assert.Equal(BassLure.LureType.Pencil, PlayerManager.Instance.Player.CurrentEquipBassLure);
		Assert.Equal(new[] { "Lv1", "Lv2", "Lv0" }, lv.Take(3).Select(t => t.text));
		Assert.Equal(new[] { true, true, false }, lv.Take(3).Select(t => t.gameObject.activeSelf));
		Assert.Equal(new[] { "1", "3", "0" }, num.Take(3).Select(t => t.text));
		Assert.Equal("bait_icon01", icons[1].SpriteName);
		Assert.True(icons[1].boxCollider.enabled);
		Assert.False(icons[3].boxCollider.enabled);
		Assert.Equal(new Vector2(0, 0), (Vector2)cursor.transform.position);
		Assert.Equal("5", appeal.text);			// (1.0 + 0.1 * 1 - 1) / 2.0
		Assert.Equal("56", hook.text);			// 50 + 50 / 9 at Lv1
		Assert.False(strengthen.gameObject.activeSelf);
		// The pencil hides the upgrade button.
		Assert.Equal(9f, equipButton.transform.position.x);

		openButton.Press();
		Assert.True(panel.activeSelf);
		Assert.True(cover.activeSelf);
		Assert.False(cameraIcon.activeSelf);
		// Opening the window stops the stage timer, and the second press restarts it.
		Assert.False(StageFlow.Instance.IsTimeTimer);
		EngineLoop.Step();
		// The back button appears only after the opening animation, which is still running after
		// one step.
		Assert.False(back.activeSelf);			// still falling
		EngineLoop.Run(1f);
		Assert.True(back.activeSelf);

		// Choosing the double swisher equips it, moves the cursor to its icon and shows the
		// upgrade button.
		icons[1].GetComponent<LureIconSelect>().pushLureIcon();
		Assert.Equal(BassLure.LureType.DoubleSwisher, PlayerManager.Instance.Player.CurrentEquipBassLure);
		Assert.Equal(new Vector2(100, 0), (Vector2)cursor.transform.position);
		Assert.Equal("10", appeal.text);
		Assert.Equal("58", hook.text);
		Assert.True(strengthen.gameObject.activeSelf);
		Assert.Equal(5f, equipButton.transform.position.x);
		Assert.Equal("button_equip_s_jp", equipButton.SpriteName);

		openButton.Press();
		Assert.False(back.activeSelf);
		Assert.True(StageFlow.Instance.IsTimeTimer);
		Assert.True(panel.activeSelf);
		// The panel is hidden only after the closing animation has run.
		EngineLoop.Run(1f);
		Assert.False(panel.activeSelf);
		Assert.False(cover.activeSelf);
		Assert.True(cameraIcon.activeSelf);
		// The double swisher's model is on the line.
		Transform lure = model.transform.Find("gt3_lure01(Clone)");
		Assert.Same(lure.gameObject, PlayerManager.Instance.CurrentEquipLure);
		Assert.Same(lure, line.transform.parent);
	}

	[Fact]
	public void UpgradeAndBuySpendCoinsAndTooFewCoinsOpenTheShortageWindow()
	{
		BuildEquip(GameManager.GameStatusNum.FreeFishing);
		game.PlayerData.LureOwned[1] = 3;
		game.PlayerData.LureLv[1] = 2;
		// There are 250 coins: the upgrade costs 200 and leaves 50, which is too few for the
		// 100-coin purchase.
		game.PlayerData.Money = 250;
		equip.gameObject.SetActive(true);
		EngineLoop.Step();
		icons[1].GetComponent<LureIconSelect>().pushLureIcon();

		equip.SendMessage("OpenStrengtheningDialog");
		Assert.True(dialog.gameObject.activeSelf);
		Assert.Equal("200", GameObject.Find("Price").GetComponent<Text>().text);
		dialog.SendMessage("PushDecision");
		Assert.Equal(50, game.PlayerMoney);
		// The new level 3 is already in the stored save, not only in memory.
		Assert.Equal(3, Saved().LureLv[1]);
		Assert.False(dialog.gameObject.activeSelf);
		Assert.True(endWindow.activeSelf);
		equip.SendMessage("CloseLureStrengtheningEndDialogGUI");
		Assert.False(endWindow.activeSelf);
		// At level 3 the double swisher's appeal is 15 and its hook is 64.
		Assert.Equal("Lv3", lv[1].text);
		Assert.Equal("15", appeal.text);
		Assert.Equal("64", hook.text);

		equip.SendMessage("OpenBuyDialog");
		Assert.Equal("100", GameObject.Find("Price").GetComponent<Text>().text);
		dialog.SendMessage("PushDecision");
		// With too few coins the dialog gives way to the shortage window and nothing is spent or
		// added.
		Assert.True(shortWindow.activeSelf);
		Assert.False(dialog.gameObject.activeSelf);
		Assert.Equal(50, game.PlayerMoney);
		Assert.Equal(3, game.PlayerData.getLureOwned(1));
		// Closing the shortage window brings the buy dialog back, so the purchase can be tried
		// again.
		equip.SendMessage("closeCoinShortageWindow");
		Assert.False(shortWindow.activeSelf);
		Assert.True(dialog.gameObject.activeSelf);

		game.AddPlayerMoney(100);
		dialog.SendMessage("PushDecision");
		// With 150 coins the purchase takes 100 and adds ten lures, 3 + 10 = 13.
		Assert.Equal(13, game.PlayerData.getLureOwned(1));
		Assert.Equal(50, game.PlayerMoney);
		equip.SendMessage("CloseLureStrengtheningEndDialogGUI");
		Assert.Equal("13", num[1].text);
	}

	[Fact]
	public void RandomLureLoadsItsModelAndTheTutorialCursorAndEquipModeFollow()
	{
		BuildEquip(GameManager.GameStatusNum.FreeFishing);
		game.PlayerData.LureOwned[1] = 3;
		game.PlayerData.LureLv[1] = 1;
		equip.gameObject.SetActive(true);
		EngineLoop.Step();

		UnityEngine.Random.InitState(5);		// draws BuzzBait
		equip.RandomSelectEquipWindow();
		// A draw of a lure not owned falls back to the owned lure below it.
		Assert.Equal(BassLure.LureType.DoubleSwisher, PlayerManager.Instance.Player.CurrentEquipBassLure);
		// The fallback lure's model is loaded under the model holder, becomes the equipped lure,
		// and the line is attached to it.
		Transform lure = model.transform.Find("gt3_lure01(Clone)");
		Assert.NotNull(lure);
		Assert.Same(lure.gameObject, PlayerManager.Instance.CurrentEquipLure);
		Assert.Same(lure, line.transform.parent);
		Assert.NotNull(lure.Find("body/swisher_0"));
		Assert.Equal(new Vector2(100, 0), (Vector2)cursor.transform.localPosition);

		// The tutorial cursor moves to icon 4's slot, (0, -100).
		equip.tutorialChangeLureSerectCursor(4);
		Assert.Equal(new Vector3(0, -100, 0), cursor.transform.localPosition);

		// The equip button switches between the main GUI and the equip GUI each time it is
		// pressed.
		equip.SendMessage("PressedEquipButton");
		Assert.False(mainGUI.activeSelf);
		Assert.True(equipGUI.activeSelf);
		equip.SendMessage("PressedEquipButton");
		Assert.True(mainGUI.activeSelf);

		// In the tutorial the window puts itself away once closed.
		game.GameStatus = GameManager.GameStatusNum.Tutorial;
		// Opening and closing once in tutorial status is expected to leave the window inactive.
		openButton.Press();
		EngineLoop.Run(1f);
		openButton.Press();
		EngineLoop.Run(1f);
		Assert.False(equip.gameObject.activeSelf);
	}

	[Fact]
	public void ATournamentLureConditionLocksTheOtherFrames()
	{
		BuildEquip(GameManager.GameStatusNum.Tournament);
		// The first tournament's lure condition is changed in the loaded table before the window
		// starts, so the window reads the jig condition.
		Resources.Load<GameObject>("Data/GameTables").transform.Find("TournamentData").GetComponent<TournamentDataTbl>()
			.getTournamentData()[0].lureCondition = GameManager.LureConditionType.Jig;
		equip.gameObject.SetActive(true);
		EngineLoop.Step();

		// Only the fifth frame stays unlocked; the pencil's icon shows its disabled sprite, cannot
		// be touched, and hides its level.
		Assert.Equal(new[] { "lure_equip_00_lock", "lure_equip_00_01_lock", "lure_equip_00_01_lock", "lure_equip_00_01_lock", "lure_equip_04" },
			frames.Select(f => f.SpriteName));
		Assert.Equal("bait_icon00_n", icons[0].SpriteName);
		Assert.False(icons[0].boxCollider.enabled);
		Assert.False(lv[0].gameObject.activeSelf);
	}

	[Fact]
	public void LureTablesAnswerByLevel()
	{
		Boot();
		LureExcelData data = PlayerManager.Instance.LureInfoData;
		// The lure data reads levels from the game tables. The hook value is 50 with no level and
		// is 100 at both level 9 and level 10.
		Assert.Equal(1.3f, data.GetPowerLevel((int)BassLure.LureType.DoubleSwisher, 3), 4);
		Assert.Equal(1.0f, data.GetPowerLevel(0), 4);
		Assert.Equal(1.6f, data.GetRangeLevel(0, 3), 4);
		Assert.Equal(50, data.GetHookLevel(0));
		Assert.Equal(100, data.GetHookLevel(0, 9));
		Assert.Equal(100, data.GetHookLevel(0, 10));

		LureInfoTbl tbl = Make<LureInfoTbl>("LureInfoTable");
		LureInfoTbl.LureInfo info = new LureInfoTbl.LureInfo();
		info.AppealData = new LureInfoTbl.LureAddPowerRange { AppealPowerInit = 10, AppealPowerAdd = 2, AppealRangeInit = 1, AppealRangeAdd = 0.5f, AppealPowerReinforcementAddDraw = 3 };
		info.ActionCommand = new[] { BassLure.ActionType.Reeling, BassLure.ActionType.Twitch, BassLure.ActionType.Jerk }
			.Select(a => new LureInfoTbl.ActionCommand { m_ReleaseActionType = new[] { a } }).ToArray();
		info.BoxScaleSize = new[] { new LureInfoTbl.BoxScale { boxSize = new[] { Vector3.one, Vector3.one * 2 } } };
		// A hand-made one-lure table isolates the level arithmetic.
		Set(tbl, "m_LureInfo", new[] { info });
		Set(tbl, "m_AddSize", new Vector3(0, 0, 5));

		// The power starts at 10 and adds 2 a level: level 3 gives 10 + 2 × 3 = 16, and no level
		// gives the starting 10.
		Assert.Equal(16f, tbl.getLurePowerLv(0, 3));
		Assert.Equal(10f, tbl.getLurePowerLv(0));
		// The range starts at 1 and adds 0.5 a level, so level 2 gives 1 + 0.5 × 2 = 2.
		Assert.Equal(2f, tbl.getLureRangeLv(0, 2));
		// The reinforced power adds the extra 3 to the level value: 16 + 3 = 19.
		Assert.Equal(19f, tbl.getLurePowerLvReinforcement(0, 3));
		// Twitch is the second command; the test expects it from level 2 on, not at level 1, and
		// still at level 4.
		Assert.True(tbl.isLureActionCommand(0, 2, BassLure.ActionType.Twitch));
		Assert.False(tbl.isLureActionCommand(0, 1, BassLure.ActionType.Twitch));
		Assert.True(tbl.isLureActionCommand(0, 4, BassLure.ActionType.Twitch));
		Assert.Equal(2, tbl.getLureActionLv(0, BassLure.ActionType.Jerk));
		Assert.Equal(Vector3.one, tbl.getLureRangeBox(0, 0, 2));
		// A lure index past the table gives a zero box.
		Assert.Equal(Vector3.zero, tbl.getLureRangeBox(10, 0, 2));
		// With the range item on, the table's extra size (0, 0, 5) is added to the box, giving (1,
		// 1, 6).
		ItemManager.Instance.SetFlag(ItemManager.ItemType.UpAppealRange, true);
		Assert.Equal(new Vector3(1, 1, 6), tbl.getLureRangeBox(0, 0, 2));
	}

	//=================== daily bonus ===================

	GameObject itemLog, loginBonus, filter;
	/// <summary>
	/// The GetFrame stamps of the seven day cells, which show the days already rewarded.
	/// </summary>
	GameObject[] stamps;
	Text itemText;

	/// <summary>
	/// The main menu's login bonus: seven day cells "ItemFrame/GetFrame", today's item under the
	/// item log, and the item table of the three items.
	/// </summary>
	DailyBonusGUI BuildBonus(params int[] itemTypes)
	{
		// The bonus screen starts inactive so the test can set the bonus dates and counts before
		// it runs.
		DailyBonusGUI bonus = Make<DailyBonusGUI>("DailyBonusGUI", false);
		Transform b = bonus.transform;
		Set(bonus, "m_ItemLog", itemLog = Obj("ItemLog", b, false));
		itemText = Ui<Text>("ItemText", Obj("Canvas", itemLog.transform).transform);
		GameObject today = Obj("TodayItemIcon", itemLog.transform);
		foreach (string name in new[] { "ItemIcon", "ItemNum", "CoinIcon" })
		{
			Ui<tk2dSprite>(name, today.transform);
		}
		Ui<MeshRenderer>("Ite\uff4dIconFrame", today.transform);
		Set(bonus, "m_TodayItemIcon", today);
		stamps = new GameObject[7];
		Set(bonus, "m_DailyItemIcons", Many(7, i =>
		{
			GameObject day = Obj("Day" + i, b);
			stamps[i] = Obj("GetFrame", Obj("ItemFrame", day.transform).transform, false);
			return day;
		}));
		Set(bonus, "m_LogInBonus", loginBonus = Obj("LogInBonus", b, false));
		Set(bonus, "m_Filter", filter = Obj("Filter", b, false));
		ItemInfoTbl table = Make<ItemInfoTbl>("ItemInfoTbl");
		// Three table items, of types 0 to 2, each priced 100.
		Set(table.m_ItemInfoExtend, "m_ItemInfo", Many(3, i => new ItemInfoTbl.ItemInfo { type = (ItemManager.ItemType)i, price = 100 }));
		Set(bonus, "m_ItemInfoTbl", table);
		Set(bonus, "m_ItemGetNum", 2);
		// itemTypes gives the item type for each of the seven days in order.
		bonus.m_ItemType = itemTypes;
		return bonus;
	}

	[Fact]
	public void DailyBonusADayAfterTheLastGrantsThatDaysItemOnce()
	{
		game = Boot();
		// The last bonus was yesterday, and the next cell is index 2.
		game.BonusDayTime = game.NowDayTime.AddDays(-1);
		game.EventBonusNum = 2;
		// Day index 2 holds type 1, which the test expects to be a Coin Up, granted twice by the
		// item count of 2.
		DailyBonusGUI bonus = BuildBonus(3, 3, 1, 3, 3, 0, 2);
		bonus.gameObject.SetActive(true);
		EngineLoop.Run(0.5f);

		Assert.Equal(2, game.PlayerData.ItemPossession[(int)ItemManager.ItemType.CoinUp]);
		Assert.Equal("Coin Up       \u00d72", itemText.text);
		Assert.Equal("item_icon01", itemLog.transform.Find("TodayItemIcon/ItemIcon").GetComponent<tk2dSprite>().SpriteName);
		Assert.False(itemLog.transform.Find("TodayItemIcon/CoinIcon").gameObject.activeSelf);
		// The cells up to today's, indexes 0 to 2, are stamped.
		Assert.Equal(new[] { true, true, true, false, false, false, false }, stamps.Select(s => s.activeSelf));
		Assert.True(itemLog.activeSelf);
		Assert.True(filter.activeSelf);
		SaveData.PlayerData saved = Saved();
		Assert.Equal(3, saved.EventBonusNum);
		Assert.Equal(2, saved.ItemPossession[(int)ItemManager.ItemType.CoinUp]);
		Assert.Equal(game.NowDayTime, new DateTime(saved.BonusDayTicks));
		// The grant is also reported as an analytics event labelled with the bonus number.
		Assert.Contains(("BONUS", " bonus2", "Label", 0L), GoogleAnalyticsV3.instance.Events);

		// The two OK messages close the item log and then the login bonus together with the
		// filter.
		bonus.SendMessage("OKPush1");
		Assert.False(itemLog.activeSelf);
		Assert.True(loginBonus.activeSelf);
		bonus.SendMessage("OKPush2");
		Assert.False(loginBonus.activeSelf);
		Assert.False(filter.activeSelf);
		Assert.False(game.DrawLogInBonusFlag);
		// Running again the same day grants nothing more.
		EngineLoop.Run(0.5f);
		Assert.Equal(3, game.EventBonusNum);
		Assert.Equal(2, game.PlayerData.ItemPossession[(int)ItemManager.ItemType.CoinUp]);
	}

	[Fact]
	public void APastTheTableDayGivesCoinsAndTheSameDayGivesNothing()
	{
		game = Boot();
		// A bonus count of 7 is past the seven table cells. The test expects a coin grant of 200
		// with no item icon, and only the first cell stamped.
		game.BonusDayTime = game.NowDayTime.AddDays(-3);
		game.EventBonusNum = 7;
		BuildBonus(3, 0, 0, 0, 0, 0, 0).gameObject.SetActive(true);
		EngineLoop.Run(0.5f);

		Assert.Equal(200, game.PlayerMoney);
		Assert.Equal("Coin       200", itemText.text);
		Assert.False(itemLog.transform.Find("TodayItemIcon/ItemIcon").gameObject.activeSelf);
		Assert.Equal(new[] { true, false }, stamps.Take(2).Select(s => s.activeSelf));
		Assert.Equal(8, game.EventBonusNum);

		// Back in the main menu the same day: the bonus was had.
		game.DrawLogInBonusFlag = true;
		BuildBonus(3, 0, 0, 0, 0, 0, 0).gameObject.SetActive(true);
		EngineLoop.Run(0.5f);
		Assert.Equal(200, game.PlayerMoney);
		Assert.Equal(8, game.EventBonusNum);
		Assert.False(itemLog.activeSelf);
		Assert.False(game.DrawLogInBonusFlag);
	}

	//=================== tournament ranking ===================

	TournamentRankingTotalWeightGUI ranking;
	/// <summary>
	/// The tournament select screen that the ranking hides and brings back.
	/// </summary>
	GameObject select, rankPanel, content, rectangle;
	ProfileGUI profile;
	GameObject[] rankNum;
	Text playerWeight, tournamentName;
	Texture[] digits, lines;

	/// <summary>
	/// The ranking screen over the tournament select, with its profile screen; Japanese units.
	/// </summary>
	void BuildRanking()
	{
		// A language manager made while the system language is Japanese is expected to keep
		// Japanese units after the language is set back.
		Application.systemLanguage = SystemLanguage.Japanese;
		Make<LanguageManager>("LanguageManager");
		Application.systemLanguage = SystemLanguage.English;
		game = Boot();
		ranking = Make<TournamentRankingTotalWeightGUI>("TournamentRanking", false);
		Transform r = ranking.transform;
		// Each texture set has ten textures named by prefix and index, so a test can find a
		// texture's index with Array.IndexOf.
		Func<string, Texture[]> textures = name => Many(10, i => new Texture { name = name + i });
		Set(ranking, "m_TournamentGUI", select = Obj("TournamentSelect"));
		Set(ranking, "mTournamentRankingTotalWeight", ranking.gameObject);
		Set(ranking, "mParent", rankPanel = Obj("Panel", r, false));
		content = Obj("Content", rankPanel.transform);
		Set(ranking, "m_ScrollViewContent", content);
		Set(ranking, "mContent", content);
		Set(ranking, "m_ContentRectTrans", content.AddComponent<RectTransform>());
		Set(ranking, "m_PlayerFaceImage", textures("face"));
		Set(ranking, "m_PlayerClothesImage", textures("clothes"));
		Set(ranking, "m_RankNumImage", digits = textures("num"));
		Set(ranking, "m_Line", lines = textures("line"));
		// Four rank-number sprites for the player's own rank.
		Set(ranking, "m_PlayerRankNum", rankNum = Many(4, i => Ui<tk2dSprite>("RankNum" + i, rankPanel.transform).gameObject));
		Set(ranking, "m_PlayerName", Ui<Text>("PlayerName", rankPanel.transform));
		Set(ranking, "m_PlayerWeight", playerWeight = Ui<Text>("PlayerWeight", rankPanel.transform));
		Set(ranking, "mTournamentName", (tournamentName = Ui<Text>("TournamentName", rankPanel.transform)).gameObject.AddComponent<AutoTextSetter>());
		Set(ranking, "mBackRectangle", Ui<tk2dSprite>("BackRectangle", r, false));
		rectangle = r.Find("BackRectangle").gameObject;
		Set(ranking, "mPlayerFace", Ui<tk2dSprite>("PlayerFace", rankPanel.transform));
		Set(ranking, "mPlayerClothes", Ui<tk2dSprite>("PlayerClothes", rankPanel.transform));
		Set(ranking, "mWeightUnit", Ui<Text>("WeightUnit", rankPanel.transform));
		// The profile screen returns to the ranking when it closes.
		profile = Ui<ProfileGUI>("Profile", null, false);
		Set(profile, "m_ReturnGUI", new[] { ranking.gameObject });
		Set(profile, "m_PlayerName", Ui<Text>("ProfileName", profile.transform));
		Set(ranking, "m_ProfileGUI", profile);
	}

	[Fact]
	public void TournamentRankingShowsTheRankersAndThePlayersOwnRank()
	{
		BuildRanking();
		// A tournament landing in week 2 (event day 20) keeps the score and the participation.
		game.TournamentReplayDataPlayer.RankingData = 2 * Bass3Define.FishNumIndexSort + 1100;
		game.PlayerData.TournamentParticipation[2] = 2;
		ranking.OpenTournamentRankingTotalWeight(TournamentRankingTotalWeightGUI.OpenType.PauseState);
		EngineLoop.Step();

		Assert.True(rankPanel.activeSelf);
		Assert.False(select.activeSelf);
		Transform[] rows = Many(content.transform.childCount, content.transform.GetChild);
		Assert.Equal(new[] { "Kenta", "Mika", "Sora", "Guest" }, rows.Select(row => row.Find("Name").GetComponent<Text>().text));
		// Equal weights share a rank and the next rank skips, so 9.80 and 9.80 are both second and
		// 4.55 is fourth.
		Assert.Equal(new[] { "12.54", "9.80", "9.80", "4.55" }, rows.Select(row => row.Find("TotalWeight").GetComponent<Text>().text));
		Assert.Equal(new[] { 1, 2, 2, 4 }, rows.Select(row => Array.IndexOf(digits, row.Find("Rank1").GetComponent<RawImage>().texture)));
		// The ones digit of a one-digit rank stays on its row.
		Assert.All(rows, row => Assert.Equal(0f, row.Find("Rank1").localPosition.x));
		Assert.Equal("kg", rows[0].Find("TotalWeightUnit").GetComponent<Text>().text);
		// The last row has no profile button.
		Assert.False(rows[3].Find("ProfileButton").gameObject.activeSelf);
		// The player's 11.00 kg is second behind 12.54.
		Assert.Equal(new[] { false, false, false, true }, rankNum.Select(n => n.activeSelf));
		Assert.Equal("num_b_2", rankNum[3].GetComponent<tk2dSprite>().SpriteName);
		Assert.Equal("11.00", playerWeight.text);
		Assert.Equal("tournament 02 name", tournamentName.text);

		// Pressing a row's frame shows the pressed line texture and, after a step, opens that
		// ranker's profile in place of the panel.
		rows[1].Find("Frame").GetComponent<tk2dButton>().Press();
		Assert.Same(lines[(int)Line.Texture.Pressing], rows[1].Find("Frame").GetComponent<RawImage>().texture);
		EngineLoop.Step();
		Assert.False(rankPanel.activeSelf);
		Assert.Equal("Mika", profile.transform.Find("ProfileName").GetComponent<Text>().text);
		// Closing the profile restores the plain line texture.
		profile.SendMessage("CloseProfileGUI");
		Assert.False(profile.gameObject.activeSelf);
		Assert.True(rankPanel.activeSelf);
		Assert.Same(lines[(int)Line.Texture.Plain], rows[1].Find("Frame").GetComponent<RawImage>().texture);

		ranking.SendMessage("LoadMainMenu");
		Assert.Equal("Title", game.LoadedScene);
		ranking.SendMessage("CloseTournamentRankingTotalWeight");
		// Closing the ranking counts one interstitial ad when the player has not bought the
		// upgrade.
		Assert.Equal(1, GameGUIManager.Instance.InterstitialCounter);
		Assert.False(ranking.gameObject.activeSelf);
		Assert.False(rectangle.activeSelf);
		Assert.True(select.activeSelf);
		// The rows are removed a step after the close.
		EngineLoop.Step();
		Assert.Equal(0, content.transform.childCount);
	}

	[Fact]
	public void WithoutAdsAndWithoutEntryTheRankingClosesStraightAndShowsAMinus()
	{
		BuildRanking();
		// With the upgrade bought, closing the ranking counts no interstitial.
		game.PlayerData.BuyUpgrade = true;
		ranking.OpenTournamentRankingTotalWeight(TournamentRankingTotalWeightGUI.OpenType.LandingState, 20);
		// A fifth entry from another tournament is skipped, and nothing is read past the entries.
		game.SetTournamentRanking(game.TournamentRanking.Append(new TournamentReplayData { RankingData = 455 }).ToArray(), 5);
		EngineLoop.Step();

		Assert.Equal(4, content.transform.childCount);
		// Without an entry of the player's own, the rank shows a minus sprite and the weight a
		// dash.
		Assert.Equal("num_b_minus", rankNum[3].GetComponent<tk2dSprite>().SpriteName);
		Assert.Equal("  -  ", playerWeight.text);
		ranking.SendMessage("CloseTournamentRankingTotalWeight");
		Assert.Equal(0, GameGUIManager.Instance.InterstitialCounter);
		Assert.False(ranking.gameObject.activeSelf);
		Assert.True(select.activeSelf);

		// Event day 30 is in week 4.
		Set(Resources.Load<NCMBEventData>("Data/NCMBEventData"), "m_EventCourseDay", 30);
		ranking.OpenTournamentRankingTotalWeight(TournamentRankingTotalWeightGUI.OpenType.PauseState);
		EngineLoop.Step();
		Assert.Equal("tournament 04 name", tournamentName.text);
	}

	//=================== own banners, privacy policy, restore purchases, shop ===================

	[Fact]
	public void OwnBannersRotateOpenTheTappedBannersPageAndHideAfterTheUpgrade()
	{
		game = Boot();
		OwnCompanyAdsCirculation ads = Make<OwnCompanyAdsCirculation>("OwnCompanyAds", false);
		// Two banner slots; each Change call moves on to the next pair of ads.
		tk2dSprite[] banners = Many(2, i => Ui<tk2dSprite>("Banner" + i, ads.transform));
		Set(ads, "ads", banners);
		Set(ads, "m_URLNameTable_Android", Many(4, i => new OwnCompanyAdsCirculation.URLNameTable
			{ URLName = new OwnCompanyAdsCirculation.URLNameLocalize { Url_jp = "https://apps.example/jp/" + i, Url_en = "https://apps.example/en/" + i } }));
		ads.gameObject.SetActive(true);
		// Printed captures the console, where opening a page is logged as "OpenURL: " followed by
		// the address.
		string printed = Printed(() =>
		{
			ads.Change();
			Assert.Equal(new[] { "ad18_en", "ad00_en" }, banners.Select(b => b.SpriteName));
			// The next index runs 2 and then 0, so the pair of ads wraps around.
			Assert.Equal(2, game.NextDisplayOwnCompanyAdIndex);
			ads.PressAdButton1();
			ads.Change();
			Assert.Equal(new[] { "ad17_en", "moregames_en" }, banners.Select(b => b.SpriteName));
			Assert.Equal(0, game.NextDisplayOwnCompanyAdIndex);
			ads.PressAdButton0();
		});
		Assert.Contains("OpenURL: https://apps.example/en/1", printed);
		Assert.Contains("OpenURL: https://apps.example/en/2", printed);
		// Each tapped banner reports its own analytics action.
		Assert.Equal(new[] { "BassFishing3D", "BassFishing3DII" }, GoogleAnalyticsV3.instance.Events.Select(e => e.action));

		// After the upgrade is bought, Change hides every banner.
		game.PlayerData.BuyUpgrade = true;
		ads.Change();
		Assert.All(banners, b => Assert.False(b.gameObject.activeSelf));
	}

	[Fact]
	public void PrivacyPolicyCloseButtonSoundsAndHides()
	{
		PrivacyPolicyGUI policy = Make<PrivacyPolicyGUI>("PrivacyPolicy");
		EngineLoop.Step();
		// The close message hides the policy screen and plays the button sound.
		policy.SendMessage("Close");
		Assert.False(policy.gameObject.activeSelf);
		Assert.True(SoundManager.Instance.IsPlayingSE("seButton"));
	}

	[Fact]
	public void RestorePurchasesFindsNothingUnpaidAndShowsTheCompleteState()
	{
		RestorePurchasesWindow window = Make<RestorePurchasesWindow>("RestorePurchases", false);
		GameObject[] parts = Many(5, i => Obj("Part" + i, window.transform));
		string[] names = { "okButton", "cancelButton", "tapNextButton", "confirmText", "completeText" };
		for (int i = 0; i < 5; i++)
		{
			Set(window, names[i], parts[i]);
		}
		window.Open();
		// Opening shows the OK and cancel buttons and the confirm text.
		Assert.Equal(new[] { true, true, false, true, false }, parts.Select(p => p.activeSelf));
		// OK starts a restore that finds nothing to restore. It then shows the tap-to-continue
		// button and the complete text, and hides the rest.
		window.OK();
		Assert.True(PurchaseManager.Instance.IsRestoreRun);
		Assert.False(PurchaseManager.Instance.IsRestored);
		Assert.Equal(new[] { false, false, true, false, true }, parts.Select(p => p.activeSelf));
		window.Close();
		Assert.False(window.gameObject.activeSelf);
	}

	[Fact]
	public void ShopPlayerRunsThroughTheFrameLoop()
	{
		ShopPlayer shop = Make<ShopPlayer>("ShopPlayer");
		// The shop player must still exist and be active and enabled after a tenth of a second of
		// frames.
		EngineLoop.Run(0.1f);
		Assert.True(shop && shop.isActiveAndEnabled);
	}
}
