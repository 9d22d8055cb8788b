/*
 * Tests of the menu's daily login award, the login streak, the daily stage-clear task and the
 * award centre's stamina restore, each driven by host commands on a save written through
 * StartWith. Each test seeds the save's last-login time, so the menu's start-up decides whether a
 * new day has begun. Results are read back after ProfileManager.GetAll reloads the save, so the
 * checks see what was written and not only what is in memory. ReopenMenu reruns the menu's
 * start-up on the same save.
 */
using System;
using UnityEngine;
using Xunit;

public class RewardTests : GameTest
{

	/// <summary>Starts on a save past the tutorial last opened on the given day, and opens the menu.</summary>
	static void OpenMenu(DateTime lastLogin)
	{
		// The last-login time is set inside the save callback, so it is written before the title's
		// start button is tapped and the menu first opens.
		StartWith(-1, save => Data.userInfo.lastLoginTime = lastLogin.ToString());
	}

	static void ReopenMenu()
	{
		// Reloading the scene reruns the menu's start-up checks on the current save; the 3 s wait
		// lets them finish before the test reads any state.
		Application.LoadLevel("Menu");
		Host.Command("wait 3");
	}

	[Fact]
	public void DailyAwardOnANewDayOnly()
	{
		// A last login one day back counts as a new day, so the panel shows and its coins and gems
		// are already in the save before the confirm tap.
		OpenMenu(DateTime.Now.AddDays(-1));
		Assert.True(DailyAward.singleton.obj_DailyLogin.activeSelf);
		new ProfileManager().GetAll();
		Assert.Equal(500 + 150, Data.userInfo.gold);
		Assert.Equal(20 + 400, Data.userInfo.gem);
		Host.Command("tap Menu/DailyAward Invoke_ConfirmReward");
		Assert.False(DailyAward.singleton.obj_DailyLogin.activeSelf);

		// Reopening on the same day must not pay again: gold stays at the 650 reached above.
		ReopenMenu();
		Assert.False(DailyAward.singleton.obj_DailyLogin.activeSelf);
		new ProfileManager().GetAll();
		Assert.Equal(650, Data.userInfo.gold);
	}

	[Theory]
	[InlineData(-1, 4)]
	[InlineData(-2, 1)]
	public void LoginStreakGoesOnTheNextDayAndStartsAgainAfterAMissedDay(int lastDay, int streak)
	{
		// With a streak of 3, lastDay -1 continues it to 4 and -2 restarts it at 1; the shown gold
		// is 100 + 50 per day, e.g. 100 + 4 * 50 = 300.
		StartWith(-1, save =>
		{
			Data.userInfo.lastLoginTime = DateTime.Now.AddDays(lastDay).ToString();
			Data.userInfo.persistenceLoginDays = 3;
		});
		Assert.Equal(streak, Data.userInfo.persistenceLoginDays);
		Assert.Equal("" + (100 + streak * 50), DailyAward.singleton.text_GetGoldCoins_2.Text);
	}

	[Fact]
	public void StageClearsCountTowardADailyTaskClaimedOnce()
	{
		OpenMenu(DateTime.Now);
		RewardBase anyStage = Data.DailyAwardInfoDic[GET_DATA_INFO_TYPE.DailyAward_Task_CompleteAnyStage];
		StatisticsDialyAwardData.DailyInfo_Stage(false, 10);
		// Replacing the schedule with an empty one means the count of 1 after the reopen is
		// restored by the menu's start-up, not left over in memory.
		Data.taskSchedule = new DailyTaskBase();
		ReopenMenu();
		Assert.Equal(1, Data.taskSchedule.completeAnyStageTimes);

		// Clears are recorded until the task's required count is met; the cap of 20 ends the loop
		// if it never is.
		for (int i = 0; i < 20 && Data.taskSchedule.completeAnyStageTimes < anyStage.require; i++)
			StatisticsDialyAwardData.DailyInfo_Stage(false, 10);
		// The list is rebuilt so the finished task is the RewardItem the path below finds.
		Host.Command("tap Menu/RewardManager RealRefreshAwardInfo");
		Host.Command("wait 3");
		RewardItem item = GameObject.Find("Menu/RewardController/dailyRewardScrollist/RewardItem(Clone)").GetComponent<RewardItem>();
		Assert.Equal(anyStage.taskDescript, item.text_TaskDescript.Text);
		int gold = Data.userInfo.gold, friend = Data.userInfo.friendPoint;
		Host.Command("tap Menu/RewardController/dailyRewardScrollist/RewardItem(Clone) Invoke_GetReward 1");
		new ProfileManager().GetAll();
		Assert.Equal(gold + Content(anyStage, "2"), Data.userInfo.gold);
		Assert.Equal(friend + Content(anyStage, "3"), Data.userInfo.friendPoint);

		// After the claim, the reopen finds no finished but unclaimed daily task and pays nothing
		// more.
		ReopenMenu();
		Assert.Equal(0, RewardManager.singleton.GetDailyAwardComCounts());
		Assert.Equal(gold + Content(anyStage, "2"), Data.userInfo.gold);

		// A new day's award setup sends no counts: the day starts from none.
		PlayerPrefs.SetString("C2SManager.AwardDay", "");
		ReopenMenu();
		Assert.Equal(0, Data.taskSchedule.completeAnyStageTimes);
	}

	[Fact]
	public void AwardButtonOpensTheCentreWhereTheStaminaRestoreGivesStaminaOnly()
	{
		StartWith(-1, save =>
		{
			// Stamina starts at 0 with a server time of now, so the full bar checked later comes
			// from the restore.
			Data.userInfo.lastLoginTime = DateTime.Now.ToString();
			Data.userInfo.fatigue = 0;
			Data.userInfo.lastServerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		});
		int gold = Data.userInfo.gold;
		Host.Command("tap Menu/UIMenu_StageControl/obj_AwardBtn Tap");
		Host.Command("wait 3");
		Assert.True(RewardController.singleton.obj_RewardParent.activeSelf);
		Host.Command("tap Menu/RewardController Invoke_ActivityAward");
		Host.Command("tap Menu/RewardController/activityRewardScrollist/RewardItem(Clone) Invoke_GetReward 2");
		// The restore is applied only on the dialog's confirm; afterwards stamina must equal the
		// cap for the current level and gold must be unchanged.
		Host.Command("tap Menu/DialogManager Invoke_Confirm");
		new ProfileManager().GetAll();
		Assert.Equal(GameConstant.GetAP_UpperLimit(Data.userInfo.level), Data.userInfo.fatigue);
		Assert.Equal(gold, Data.userInfo.gold);
	}

	/// <summary>
	/// Reads one kind of a reward's contents from rewardMap by its key; a missing key gives 0, so a
	/// kind the reward lacks is expected not to change.
	/// </summary>
	static int Content(RewardBase reward, string key)
	{
		int value;
		return reward.rewardMap.TryGetValue(key, out value) ? value : 0;
	}
}
