/*
 * Tests ProfileManager's round trip through the PlayerPrefs store. It covers the defaults of a
 * first start, a weapon rebuilt from its identifier, and weapons added, updated and deleted. It
 * also covers the starter package kept after a quit during the prologue. Each reload goes through
 * a new ProfileManager, so the values come from the store and not from the singleton's memory.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{

	[Fact]
	public void FirstStartSaveIsReadBackOnTheSameStore()
	{
		Host.Start();
		ProfileManager.GetSingleton().GetUserData();
		UserInfo first = Data.userInfo;
		Assert.Equal(500, first.gold);
		Assert.Equal(3, Data.package.weapons.Count);
		// The stored gold key does not hold the plain text 500, so the values are not kept as bare
		// strings under SaveFile plus the field name.
		Assert.NotEqual("500", PlayerPrefs.GetString(ProfileManager.SaveFile + "gold"));

		// Both objects are replaced before the reload, so the checks below can only pass if the
		// values were read back from the store.
		Data.userInfo = new UserInfo();
		Data.package = new Package();
		new ProfileManager().GetUserData();
		Assert.Equal(first.gold, Data.userInfo.gold);
		Assert.Equal(first.gem, Data.userInfo.gem);
		Assert.Equal(first.userId, Data.userInfo.userId);
		Assert.Equal(first.lastServerTime, Data.userInfo.lastServerTime);
		Assert.Equal(3, Data.package.weapons.Count);
		Assert.Equal(new[] { 0 }, Data.package.currentEquips);
	}

	[Fact]
	public void SavedIdentifierRestoresTheSameWeapon()
	{
		Host.Start();
		// A weapon built from a full identifier must give the same string back from
		// GetWeaponIdentifier.
		Weapon weapon = WeaponFactory.Instance().CreateWeapon("06156000012101");
		Assert.Equal(WEAPON_COLOR.RED, weapon.Color);
		Assert.Equal(5, weapon.star);
		Assert.Equal(60, weapon.Level);
		Assert.Equal("06156000012101", weapon.GetWeaponIdentifier());
	}

	[Fact]
	public void WeaponAddedUpdatedAndDeletedInTheSave()
	{
		Host.Start();
		ProfileManager save = ProfileManager.GetSingleton();
		save.GetUserData();
		// AddWeapon returns the package key of the new weapon, and each later reload is checked
		// under that key.
		int index = save.AddWeapon(WeaponFactory.Instance().CreateWeapon("0703"));
		new ProfileManager().GetAll();
		Assert.Equal(WEAPON_NAME.Barrett, Data.package.weapons[index].WeaponName);

		// The change is made on a clone and written through UpdateWeapon; the reload then shows
		// that level 7 came from the store.
		Weapon stronger = Data.package.weapons[index].Clone();
		stronger.Level = 7;
		save.UpdateWeapon(index, stronger);
		new ProfileManager().GetAll();
		Assert.Equal(7, Data.package.weapons[index].Level);

		save.DeleteWeapon(index);
		new ProfileManager().GetAll();
		Assert.False(Data.package.weapons.ContainsKey(index));
		// After the delete, only the three starter weapons remain.
		Assert.Equal(3, Data.package.weapons.Count);
	}

	[Fact]
	public void QuitDuringOrAfterThePrologueKeepsTheStarterPackage()
	{
		// The story's end saves on the way to stage 0; a quit there, then a new start replays the prologue.
		StartWith(0);
		string starter = Data.package.weapons[0].GetWeaponIdentifier();
		Host.Command("wait 4");
		// Engine.Reset ends the run while PLAYERPREFS still points to the same file, so the save
		// outlives the quit.
		Engine.Reset();
		// A new program run makes its weapon table anew (it fills the new GameRunningData).
		typeof(WeaponFactory).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		Host.Start();
		Host.Command("tap Preload/Logo Invoke_LoadNextScene");
		Host.Command("wait 4");
		// While the prologue replays, the equips hold these three values and not the saved list.
		Assert.Equal(new[] { 100000, 100001, 100002 }, Data.package.currentEquips);
		// Clicks every five seconds until tutorialProgress leaves 0, for at most 60 rounds, which
		// is 300 seconds of waiting.
		for (int i = 0; i < 60 && Data.userInfo.tutorialProgress == 0; i++)
		{
			Host.Command("click");
			Host.Command("wait 5");
		}
		// The save right after the prologue: the starter package, its first weapon equipped.
		new ProfileManager().GetAll();
		Assert.Equal(starter, Data.package.weapons[0].GetWeaponIdentifier());
		Assert.Equal(3, Data.package.weapons.Count);
		Assert.Equal(new[] { 0 }, Data.package.currentEquips);
	}
}
