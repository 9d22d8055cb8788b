/*
 * Tests of the menu's stage map and battle start: normal chapters, the opening of chapter 4, an
 * elite's timing, stamina shortage paid with gems, the trial lock, the weekday daily chapter and
 * timed event chapters. Each test writes a save, then drives UIMenu_StageControl through Tap,
 * which sends a host tap with a method name and its argument. HireAndStart takes a helper from the
 * printed list, selects it, confirms and waits for the Battle scene. DialogText joins the dialog's
 * title and content with a bar, so one assertion checks both.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
	/// <summary>
	/// A null arg concatenates as an empty string, so the command then ends in a space with no
	/// argument.
	/// </summary>
	static void Tap(string method, object arg = null)
	{
		Host.Command("tap Menu/UIMenu_StageControl " + method + " " + arg);
	}

	static string DialogText { get { return DialogManager.instance.text_Title.Text + "|" + DialogManager.instance.text_Content.Text; } }

	/// <summary>Picks the first helper the list shows, confirms and starts.</summary>
	static void HireAndStart()
	{
		// Only the first match is used, so the helper taken is the first one the dump lists;
		// Groups[1] is the argument inside the parentheses.
		string helper = Regex.Match(Printed("show Menu/ScrollListManager/HelpPartnerList"), "calls Invoke_SelectFriendWeapon\\((\\w+)\\)").Groups[1].Value;
		Tap("Invoke_SelectFriendWeapon", helper);
		// Assert.Same checks that the selection is the dictionary's own entry, not an equal copy.
		Assert.Same(Data.helpPartnerDic[helper], Data.selectFriend);
		Host.Command("tap Menu/UIMenu_StageControl/Root_Confirming Invoke_Start");
		Host.Command("wait 0.5");
	}

	[Fact]
	public void StagePickedWithHelperLoadsTheBattleAndSpendsStamina()
	{
		// At stage progress 3, chapter 1's third stage shows a cost of 4 stamina; starting it
		// leaves 16 in the save.
		StartWith(-1, save => Data.userInfo.stageProgress = 3);
		Tap("Invoke_StageNormal", 1);
		Assert.Equal("4", UIMenu_Stage.singleton.SubStage_AP[2].Text);
		Tap("Invoke_StageSub", 3);
		HireAndStart();
		Assert.Equal("1-3", Stage_ConfirmWeapon.singleton.text_Area.Text);
		Assert.Equal("Battle", Application.loadedLevelName);
		Assert.Equal(1, Data.currentStage);
		Assert.Equal(3, Data.currentSubStage);
		Assert.Equal(16, EntityTool.Profile2Entity<UserInfo>(string.Empty).fatigue);
	}

	[Fact]
	public void ChapterFourOpensAtStageProgressTenAndItsFirstStageStarts()
	{
		StartWith(-1, save =>
		{
			// Progress 10 with chapter 4 unlocks the chapter entry at index 3; its first stage is
			// stage 10 overall and has three waves.
			Data.userInfo.stageProgress = 10;
			Data.userInfo.chapterProgress = 4;
		});
		Assert.True(UIMenu_SelectChapter.singleton.Stage_UnlockObj[3].activeSelf);
		Tap("Invoke_StageNormal", 4);
		Tap("Invoke_StageSub", 1);
		HireAndStart();
		Assert.Equal("Battle", Application.loadedLevelName);
		Assert.Equal(10, Data.currentSubStage);
		Assert.Equal(3, EnemyManager.m_pInstance.stageInfo.waves.Count);
	}

	[Fact]
	public void AnEliteOfWaveOneComesWithTheFirstWave()
	{
		StartWith(-1, save =>
		{
			Data.userInfo.stageProgress = 8;
			Data.userInfo.chapterProgress = 3;
		});
		// Stage 8, the second of chapter 3: its elite has wave 1 and a wait of 2 s.
		Tap("Invoke_StageNormal", 3);
		Tap("Invoke_StageSub", 2);
		HireAndStart();
		// 2.5 s is past the elite's 2 s wait, and the battle is still in wave 0.
		Engine.Run(2.5f);
		Assert.Equal(0, EnemyManager.m_pInstance.currentWave);
		Assert.Single(EnemyManager.m_pInstance.aliveEnemyList, e => e.infomation.isElite);
	}

	/// <summary>A save with 2 stamina, 5 gems.</summary>
	static void StartTiredWithFiveGems()
	{
		StartWith(-1, save =>
		{
			Data.userInfo.fatigue = 2;
			Data.userInfo.lastServerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		});
		// The gems are set in memory after the save is written, so only the in-memory user has 5.
		Data.userInfo.gem = 5;
	}

	[Fact]
	public void TooLittleStaminaOffersGemsThenTheShop()
	{
		StartTiredWithFiveGems();
		Tap("Invoke_StageNormal", 1);
		Tap("Invoke_StageSub", 1);
		// With 2 stamina, stage 1 asks for gems; with 5 gems the confirm opens the shop instead,
		// and stamina stays 2.
		Assert.Equal(GlobalText.User_FTG_NotEnough + "|" + GlobalText.User_Gem_ConsumeOne, DialogText);
		Host.Command("tap Menu/DialogManager Invoke_Confirm");
		Assert.True(ShopController.instance.ShopPanel.activeSelf);
		Assert.Equal(2, Data.userInfo.fatigue);

		Data.userInfo.gem = 15;
		Tap("Invoke_StageSub", 1);
		Host.Command("tap Menu/DialogManager Invoke_Confirm");
		Host.Command("wait 0.5");
		// Refilled to the cap with 10 gems; stage 1 is played alone, so the battle follows at once.
		Assert.Equal("Battle", Application.loadedLevelName);
		// The save is read once the battle has loaded: 15 - 10 = 5 gems, and 17 stamina.
		UserInfo saved = EntityTool.Profile2Entity<UserInfo>(string.Empty);
		Assert.Equal(5, saved.gem);
		Assert.Equal(17, saved.fatigue);
	}

	[Fact]
	public void StaminaRefillShortOfGemsIsRefusedByTheServer()
	{
		StartTiredWithFiveGems();
		// HandleOneGem is tapped directly, with no menu check first; the server refuses it, a
		// connect error shows, gems read 0 and stamina stays 2.
		Tap("HandleOneGem");
		Assert.Equal(GlobalText.Dialog_Network_ConnectError + "|" + GlobalText.Connect_Error, DialogText);
		Assert.Equal(0, Data.userInfo.gem);
		Assert.Equal(2, Data.userInfo.fatigue);
	}

	[Fact]
	public void TrialLocksTheSixthStageWhileTheGameIsUnpaid()
	{
		StartWith(-1, save =>
		{
			Data.userInfo.stageProgress = 6;
			Data.userInfo.chapterProgress = 2;
		});
		// Chapter 2's second stage is the sixth overall; it shows the trial tip, and buying fails
		// while unpaid.
		Tap("Invoke_StageNormal", 2);
		Tap("Invoke_StageSub", 2);
		GameObject tip = UIMenu_Stage.singleton.anim_TipStage.gameObject;
		Assert.True(tip.activeSelf);
		Tap("Invoke_BuyClick");
		Assert.Equal("|" + GlobalText.BoughtGame_Failed, DialogText);
		// Refusing hides the tip, keeps gameState at 0 and returns to sub-stage selection.
		Host.Command("tap Menu/DialogManager Invoke_Refuse");
		Assert.False(tip.activeSelf);
		Assert.Equal(0, Data.userInfo.gameState);
		Assert.Equal(MapUIState.SubStageSelect, UIMenu_Stage.singleton.UIState);
	}

	[Fact]
	public void DailyChapterOffersTheStagesOfTheWeekday()
	{
		StartWith(-1);
		// A Friday keeps the day's draw (here Tuesday's stages).
		PlayerPrefs.SetString("FridayAward", DateTime.Now.ToString());
		PlayerPrefs.SetInt("GetAward", (int)DayOfWeek.Tuesday);
		// The table is indexed by today's DayOfWeek with Sunday = 0, e.g. on Monday index 1 gives
		// 1011.
		int first = new[] { 1071, 1011, 1021, 1031, 1041, 1021, 1061 }[(int)DateTime.Now.DayOfWeek];
		Host.Command("tap Menu/UIMenu_StageControl/noticeBtnChange Tap");
		Host.Command("tap Menu/UIMenu_StageControl/Stage_ActivityEvent/Btn_Activity0 Tap");
		Assert.Equal("Invoke_StageSubEvent(" + first + ")", Stage_ActivityEvent.singleton.Button_Substages[0].methodWithParam);
		Host.Command("tap Menu/UIMenu_StageControl/Stage_ActivityEvent/Button_Substage0 Tap");
		HireAndStart();
		Assert.Equal("Battle", Application.loadedLevelName);
		// Daily stages run under chapter 100, with the sub-stage id taken from the table.
		Assert.Equal(100, Data.currentStage);
		Assert.Equal(first, Data.currentSubStage);
	}

	[Fact]
	public void EventScreenDropsAnEndedChapterAndCountsTries()
	{
		StartWith(-1);
		// Chapter 200 runs from yesterday to six days on, and chapter 300 ended two days ago, so
		// its entry is hidden; stage 2001 is given a count of 3.
		Data.chapterConfig[200] = Event(200, -1, 6);
		Data.chapterConfig[300] = Event(300, -9, -2);
		Data.limitStageInfo[2001] = 3;
		Tap("Invoke_ActivityPanel");
		Stage_ActivityEvent events = Stage_ActivityEvent.singleton;
		Assert.Equal(GlobalText.Activity_SecondChapter_Name, events.text_EveryActivityName[1].Text);
		Assert.Equal("Invoke_StageEvent(200)", events.Btn_Activity[1].methodWithParam);
		Assert.False(events.obj_EventChapter[2].activeSelf);

		Tap("Invoke_StageEvent", 200);
		// Expected remaining tries: 3 - 3 = 0 for stage 2001, and 3 for the stages with no count.
		Assert.Equal(new[] { "0", "3", "3" }, events.text_RemainStageTimes.Select(t => t.Text).Take(3));
		// A stage with no tries left shows the not-enough dialog and stays on the event sub-stage
		// screen.
		Tap("Invoke_StageSubEvent", 2001);
		Assert.Equal(GlobalText.Reward_TipHead + "|" + GlobalText.Activity_SecondChapter_NotEnough, DialogText);
		Assert.Equal(MapUIState.SubStageSelect_Event, UIMenu_Stage.singleton.UIState);
	}

	[Fact]
	public void EventScreenOpensARunningChapterListedAfterAnEndedOne()
	{
		StartWith(-1);
		// With the ended chapter listed first, the running chapter 300 moves into slot 1, and its
		// remaining-time text must match the time shown in that slot.
		Data.chapterConfig[200] = Event(200, -9, -2);
		Data.chapterConfig[300] = Event(300, -1, 6);
		Tap("Invoke_ActivityPanel");
		Stage_ActivityEvent events = Stage_ActivityEvent.singleton;
		Assert.Equal(GlobalText.Activity_ThirdChapter_Name, events.text_EveryActivityName[1].Text);
		Assert.Equal("Invoke_StageEvent(300)", events.Btn_Activity[1].methodWithParam);
		Tap("Invoke_StageEvent", 300);
		Assert.Equal(events.text_EveryActivityTime[1].Text, events.text_RemainTime.Text);
	}

	/// <summary>
	/// Builds a type-2 event chapter with 3 tries per stage and an AP multiple of 1, running from
	/// beginDays to endDays counted from now; negative days are in the past.
	/// </summary>
	static ChapterInfo Event(int id, int beginDays, int endDays)
	{
		return new ChapterInfo { chapterId = id, type = 2, stageLimitTimes = 3, APMultiple = 1,
			BeginTime = DateTime.Now.AddDays(beginDays).ToString(), EndTime = DateTime.Now.AddDays(endDays).ToString() };
	}
}
