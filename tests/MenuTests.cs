/*
 * Checks menu behaviour after a title start: the scene that each tutorial progress leads to,
 * stamina refilling over time, the leadership cap on equipping, and the level at which evolution
 * opens. Each test writes its save through StartWith's callback. It then drives the UI with host
 * commands and reads widget texts or the saved data.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Theory]
	[InlineData(0, "Preload")]
	[InlineData(1, "Story")]
	[InlineData(-1, "Menu")]
	public void TitleBranchesOnTutorialProgress(int progress, string scene)
	{
		StartWith(progress);
		Assert.Equal(scene, Application.loadedLevelName);
		if (progress == 0)
			Assert.True(LogoScene.instance.story.isPlaying);
	}

	[Fact]
	public void StaminaRefillsWithTimeUpToTheCap()
	{
		// After 650 seconds, stamina 10 shows as 12 and lastServerTime moves forward by exactly
		// 600 seconds, so the 50 seconds left over still count toward the next point.
		DateTime last = DateTime.Now.AddSeconds(-650);
		StartWith(-1, save =>
		{
			Data.userInfo.fatigue = 10;
			Data.userInfo.lastServerTime = last.ToString("yyyy-MM-dd HH:mm:ss");
		});
		Assert.Equal("12/20", UIMenuControl.singleton.text_FTG.Text);
		Assert.Equal(last.AddSeconds(600).ToString("yyyy-MM-dd HH:mm:ss"), Data.userInfo.lastServerTime);

		// A time long past gives enough elapsed time to refill past the cap, which must hold the
		// value at 20.
		Data.userInfo.lastServerTime = "2013-10-31 10:02:31";
		Assert.Equal(20, UIMenuControl.singleton.GetCurFtg());
	}

	[Fact]
	public void EquipOverTheLeadershipCapIsRefused()
	{
		int barrett = -1;
		// The callback keeps the key that AddWeapon returns, so the third slot can be offered that
		// weapon later.
		StartWith(-1, save => barrett = save.AddWeapon(WeaponFactory.Instance().CreateWeapon("0703")));
		Host.Command("tap Menu/Button_Equip Tap");
		Assert.True(UIMenu_Equip.singleton.Root_Main.activeSelf);
		Host.Command("tap Menu/EquipPanel/Button_Equipment Tap");
		Host.Command("tap Menu/EquipPanel/Root_Equipment Invoke_EquipWeapon 2");
		Host.Command("tap Menu/EquipPanel Invoke_SelectEquipWeapon 2");
		Assert.Equal("13/22", Equip_SelectEquipment.singleton.text_PlayerCP.Text);

		Host.Command("tap Menu/EquipPanel/Root_Equipment Invoke_EquipWeapon 3");
		// The added weapon must be refused for the third slot, so the equips stay 0 and 2 both in
		// memory and after a reload from the store.
		Host.Command("tap Menu/EquipPanel Invoke_SelectEquipWeapon " + barrett);
		Assert.Equal(new[] { 0, 2 }, Data.package.currentEquips);
		new ProfileManager().GetAll();
		Assert.Equal(new[] { 0, 2 }, Data.package.currentEquips);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(4)]
	public void EvolutionOpensFromItsUnlockLevel(int level)
	{
		StartWith(GameConstant.Tutorial_UpgradeSkill_EndTeachNode, save => Data.userInfo.level = level);
		Host.Command("tap Menu/Button_Equip Tap");
		Host.Command("tap Menu/EquipPanel/Button_Evolution Tap");
		// The expected outcome comes from UnlockLevel_Evolution: at or above it the evolution root
		// opens, and below it the dialog shows the lock text instead.
		bool unlocked = level >= GameConstant.UnlockLevel_Evolution;
		Assert.Equal(unlocked, UIMenu_Equip.singleton.Root_Evolution.activeSelf);
		Assert.Equal(!unlocked, DialogManager.instance.text_Content.Text == GlobalText.Equip_Evolution_Lock);
	}
}
