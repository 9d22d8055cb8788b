using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests : GameTest
{
	/// <summary>A chapter-1 stage picked on the menu's map (from stage 3 on with the first helper
	/// offered); each wave killed as it comes, until the result shows; the drops are the one given.</summary>
	static ResultManager Clear(int stage, Action<ProfileManager> save, string drop = null)
	{
		StartWith(-1, save);
		Host.Command("tap Menu/UIMenu_StageControl Invoke_StageNormal 1");
		Host.Command("tap Menu/UIMenu_StageControl Invoke_StageSub " + stage);
		if (Application.loadedLevelName == "Menu")
		{
			Host.Command("tap Menu/UIMenu_StageControl Invoke_SelectFriendWeapon " + Data.helpPartnerDic.Keys.First());
			Host.Command("tap Menu/UIMenu_StageControl/Root_Confirming Invoke_Start");
		}
		Host.Command("wait 0.5");
		for (int i = 0; i < 90 && GameObject.Find("ResultManager(Clone)") == null; i++)
		{
			Engine.Run(1f);
			foreach (EnemyBase e in EnemyManager.m_pInstance.aliveEnemyList.ToArray())
				e.MSG_Game(new MsgItemFireBomb { m_Power = 1000 });
			// Stage 3 ends on its boss (bossConfig).
			foreach (BossBase b in EnemyManager.m_pInstance.bossList.ToArray())
				b.MSG_Game(new MsgItemFireBomb { m_Power = 100000 });
		}
		// The boxes the kills dropped (at random) give way to the test's.
		EnemyManager.m_pInstance.droplist.Clear();
		if (drop != null)
			EnemyManager.m_pInstance.AddDropList(drop);
		return GameObject.Find("ResultManager(Clone)").GetComponent<ResultManager>();
	}

	/// <summary>Taps through the panels, a second apart, until the menu opens.</summary>
	static void TapToMenu()
	{
		for (int i = 0; i < 30 && Application.loadedLevelName != "Menu"; i++)
		{
			Host.Command("wait 1");
			Host.Command("click");
		}
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	static UserInfo Saved { get { return EntityTool.Profile2Entity<UserInfo>(string.Empty); } }

	[Fact]
	public void ClearPaysCoinsComboAndDoubleRewardAndLevelsUp()
	{
		ResultManager result = Clear(1, save => { Data.userInfo.exp = 60; Data.userInfo.DoubleReward = 1; });
		int combo = ComboManager.m_Ins.totalBonusCOins;
		Host.Command("wait 3");
		Assert.True(result.RewardPanel.gameObject.activeSelf);
		TapToMenu();
		// Stage 1 pays 100 coins, 100 again for the double reward, and 100 * CoinGetRatio plus the
		// combo coins; 40 exp twice: 60 + 80 = 140 passes level 1's 70.
		UserInfo user = Saved;
		Assert.Equal(650 + 300 + combo, user.gold);
		Assert.Equal(2, user.level);
		Assert.Equal(70, user.exp);
		Assert.Equal(GameConstant.GetAP_UpperLimit(2), user.fatigue);
		Assert.Equal(0, user.DoubleReward);
		Assert.Equal("LV.1 -> 2", result.Text_levelup.Text);
	}

	[Theory]
	[InlineData(3, 4, 10)]
	[InlineData(4, 4, 0)]
	public void OnlyAFirstClearAdvancesTheStageProgressAndPaysTheThirdStageGems(int before, int after, int gems)
	{
		Clear(3, save =>
		{
			Data.userInfo.stageProgress = before;
			Data.userInfo.chapterProgress = GameConstant.GetChapterByStage(before);
		});
		int gem = Data.userInfo.gem;
		TapToMenu();
		Assert.Equal(after, Saved.stageProgress);
		Assert.Equal(2, Saved.chapterProgress);
		Assert.Equal(gem + gems, Saved.gem);
	}

	[Fact]
	public void BoxWeaponAndFriendPointsGoIntoTheSave()
	{
		Clear(1, null, "1;0613");
		EnemyManager.m_pInstance.AddDropList("3;50");
		int friendPoint = Data.userInfo.friendPoint;
		TapToMenu();
		Assert.Equal(friendPoint + 50, Saved.friendPoint);
		new ProfileManager().GetAll();
		// The drop's id is name, colour and star: MK46 (06), red, three stars.
		Assert.Single(Data.package.weapons.Values, w => w.GetWeaponIdentifier().StartsWith("0613"));
	}
}
