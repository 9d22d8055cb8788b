using Xunit;

public class SkillUpTests : GameTest
{
	const string Page = "tap Menu/EquipPanel/Root_WeaponSkill ";

	/// <summary>The server stand-in's roll, fixed: it wins when NextDouble() * 100 is below the odds sent.</summary>
	class Roll : System.Random
	{
		public override double NextDouble() { return 0.4; }
	}

	/// <summary>
	/// A save at the unlock level, its guides done, with a 2-star Magnum (Meteor-I) and two 2-star
	/// M4A1s (another skill); opens the skill-up page, picks the Magnum, opens the sacrifice list.
	/// </summary>
	static int[] Open()
	{
		int[] w = new int[3];
		StartWith(GameConstant.Tutorial_UpgradeSkill_EndTeachNode, save =>
		{
			Data.userInfo.level = GameConstant.UnlockLevel_UpgradeSkill;
			w[0] = save.AddWeapon(WeaponFactory.Instance().CreateWeapon("1132"));
			w[1] = save.AddWeapon(WeaponFactory.Instance().CreateWeapon("0112"));
			w[2] = save.AddWeapon(WeaponFactory.Instance().CreateWeapon("0112"));
		});
		Host.Command("tap Menu/UIMenuControl Invoke_EquipPanel");
		Host.Command("tap Menu/EquipPanel/Button_SkillUp Tap");
		Host.Command(Page + "Invoke_SelectWeapon");
		Host.Command(Page + "CurrentSelectedUpgradeWeapon " + w[0]);
		Host.Command(Page + "Invoke_SelectItem");
		return w;
	}

	// Each M4A1 adds 16% (level-1 base 80, times 0.2 for 2 stars), a gem click 20: the roll of 40
	// wins against 52%.
	[Fact]
	public void UpgradeSpendsTheSacrificesAndRaisesTheSkillOnSuccess()
	{
		const int gemClicks = 1;
		int[] w = Open();
		Host.Command(Page + "CurrentSelectTheItem " + w[1]);
		Host.Command(Page + "CurrentSelectTheItem " + w[2]);
		Host.Command(Page + "Invoke_SureItemsSelected");
		for (int i = 0; i < gemClicks; i++)
			Host.Command(Page + "INvoke_SkillUp_Gem");
		Assert.Equal(32 + 20 * gemClicks + "%", UIMenu_WeaponSkill.singleton.successProbability.Text);
		int gold = Data.userInfo.gold, gem = Data.userInfo.gem;
		C2SManager.m_pIns.random = new Roll();
		Host.Command(Page + "INvoke_SkillUp_Normal");
		Host.Command("tap Menu/DialogManager Invoke_Confirm");
		Host.Command("wait 3");

		new ProfileManager().GetAll();
		Assert.Equal(new[] { 0, 1, 2, w[0] }, Data.package.weapons.Keys);
		Assert.Equal(2, Data.package.weapons[w[0]].SkillLevel);
		Assert.Equal(gold - 100, Data.userInfo.gold);
		Assert.Equal(gem - 20 * gemClicks, Data.userInfo.gem);
	}

	// A sacrifice of the same skill (the start's 1-star Meteor-I) gives the full base; a gem click
	// is refused once the odds reach 100.
	[Fact]
	public void OddsFromSacrificesAndGemClicks()
	{
		int[] w = Open();
		Host.Command(Page + "CurrentSelectTheItem 1");
		Host.Command(Page + "CurrentSelectTheItem " + w[1]);
		Host.Command(Page + "Invoke_SureItemsSelected");
		Host.Command(Page + "INvoke_SkillUp_Gem");
		Host.Command(Page + "INvoke_SkillUp_Gem");
		Assert.Equal("116%", UIMenu_WeaponSkill.singleton.successProbability.Text);
		Assert.Equal(GlobalText.Equip_WeaponSkill_MaxSkillWeapon, DialogManager.instance.text_Content.Text);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ALockedOrEquippedSacrificeIsRefused(bool locked)
	{
		int[] w = Open();
		Data.package.weapons[w[1]].locked = 1;
		Host.Command(Page + "CurrentSelectTheItem " + (locked ? w[1] : Data.package.currentEquips[0]));
		Host.Command(Page + "Invoke_SureItemsSelected");
		Assert.Equal(GlobalText.Equip_WeaponSkill_HasLockedWeapon, DialogManager.instance.text_Content.Text);
		Assert.False(UIMenu_WeaponSkill.singleton.root_DefaultMain.activeSelf);
	}
}
