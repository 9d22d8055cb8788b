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
		Assert.NotEqual("500", PlayerPrefs.GetString(ProfileManager.SaveFile + "gold"));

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
		Weapon weapon = WeaponFactory.Instance().CreateWeapon("06156000000001");
		Assert.Equal(WEAPON_COLOR.RED, weapon.Color);
		Assert.Equal(5, weapon.star);
		Assert.Equal(60, weapon.Level);
		Assert.Equal("06156000000001", weapon.GetWeaponIdentifier());
	}

	[Fact]
	public void WeaponAddedUpdatedAndDeletedInTheSave()
	{
		Host.Start();
		ProfileManager save = ProfileManager.GetSingleton();
		save.GetUserData();
		int index = save.AddWeapon(WeaponFactory.Instance().CreateWeapon("0703"));
		new ProfileManager().GetAll();
		Assert.Equal(WEAPON_NAME.Barrett, Data.package.weapons[index].WeaponName);

		Weapon stronger = Data.package.weapons[index].Clone();
		stronger.Level = 7;
		save.UpdateWeapon(index, stronger);
		new ProfileManager().GetAll();
		Assert.Equal(7, Data.package.weapons[index].Level);

		save.DeleteWeapon(index);
		new ProfileManager().GetAll();
		Assert.False(Data.package.weapons.ContainsKey(index));
		Assert.Equal(3, Data.package.weapons.Count);
	}
}
