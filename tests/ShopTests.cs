/*
 * Tests of the menu's coin, gem, gift and weapon shops, driven by host taps, with each purchase
 * answered through DialogManager. A test calls Confirm once to accept the purchase question and
 * again to read and close the outcome. Paid purchases go through SMSIAPManager: Pay turns on its
 * payForTest flag, and Dispose turns it off before the base cleanup, so a paid state does not
 * carry into the next test. Saved reloads the profile so that checks see what was written.
 */
using System;
using Xunit;

public class ShopTests : GameTest, IDisposable
{
	static UserInfo User { get { return Data.userInfo; } }

	/// <summary>
	/// The text is read before the tap, because the confirm may close the dialog or replace it with
	/// the next one.
	/// </summary>
	static string Confirm()
	{
		string said = DialogManager.instance.text_Content.Text;
		Host.Command("tap Menu/DialogManager Invoke_Confirm");
		return said;
	}

	static UserInfo Saved()
	{
		new ProfileManager().GetAll();
		return User;
	}

	static void Pay()
	{
		SMSIAPManager.m_pIns.payForTest = true;
	}

	/// <summary>
	/// The new method hides GameTest.Dispose; since this class lists IDisposable itself, the
	/// interface call made by xUnit reaches this method, which then runs the base cleanup.
	/// </summary>
	public new void Dispose()
	{
		SMSIAPManager.m_pIns.payForTest = false;
		base.Dispose();
	}

	[Fact]
	public void CoinsForGemsAndTooFewGemsOpenTheGemShop()
	{
		StartWith(-1);
		int gem = User.gem, gold = User.gold;
		Host.Command("tap Menu/CoinShop ShowShopPanel");
		// Coin pack 4 is expected to cost 100 gems and give 10500 coins; the gold check uses
		// memory, which Saved has just reloaded.
		Host.Command("tap Menu/CoinShop Invoke_PurchaseCoin 4");
		Confirm();
		Assert.Equal(GlobalText.Shop_Dialog_BuySuccess, Confirm());
		Assert.Equal(gem - 100, Saved().gem);
		Assert.Equal(gold + 10500, User.gold);

		// Pack 6 costs more gems than are left, so the dialog offers the gem shop instead:
		// confirming closes the coin shop, opens the gem shop and spends nothing.
		Host.Command("tap Menu/CoinShop Invoke_PurchaseCoin 6");
		Assert.Equal(GlobalText.User_Gem_Shop, Confirm());
		Assert.Equal(gem - 100, User.gem);
		Assert.False(CoinShopController.instance.ShopPanel.activeSelf);
		Assert.True(ShopController.instance.ShopPanel.activeSelf);
	}

	[Fact]
	public void UnpaidGemPackIsRefused()
	{
		StartWith(-1);
		int gem = User.gem;
		// Without Pay the gem pack's payment fails; a later PurchaseSuccess tap must still add no
		// gems and leave the shop closed.
		Host.Command("tap Menu/WeaponShop ResetWeaponShop");
		Host.Command("tap Menu/WeaponShop Invoke_BuyGemsBtn");
		Host.Command("tap Menu/WeaponShop/obj_ShopParent/Gems(Clone) Invoke_BuyGems 2");
		Confirm();
		Assert.Equal(GlobalText.Shop_Dialog_BuyFailed, Confirm());
		Host.Command("tap ShopController PurchaseSuccess");
		Assert.Equal(gem, Saved().gem);
		Assert.False(ShopController.instance.ShopPanel.activeSelf);
	}

	[Fact]
	public void PaidGemPackAddsItsGems()
	{
		StartWith(-1);
		int gem = User.gem;
		Pay();
		// With payment on, pack 4 adds 130 gems and sets isGemBought to 1.
		Host.Command("tap ShopController Invoke_Purchase 4");
		Confirm();
		Assert.Equal(GlobalText.Shop_Dialog_BuySuccess, Confirm());
		Assert.Equal(gem + 130, Saved().gem);
		Assert.Equal(1, User.isGemBought);
	}

	[Fact]
	public void NewPlayerGiftIsSoldOnce()
	{
		StartWith(-1);
		int gem = User.gem, gold = User.gold;
		Pay();
		Host.Command("tap Menu/WeaponShop ResetWeaponShop");
		Host.Command("tap Menu/WeaponShop Invoke_BuyGiftsBtn");
		Host.Command("tap Menu/WeaponShop/obj_ShopParent/BagGift(Clone) Invoke_BuyNewPlayerGift");
		Host.Command("tap ShopController/buyBtn Tap");
		Assert.Equal(GlobalText.NewPlayerGift, Confirm());
		Assert.Equal(gold + 1000, Saved().gold);
		// The claim is recorded in the save as IsGettingNewPlayerGift = 1, and that record keeps a
		// second try below from opening the panel.
		Assert.Equal(1, new ProfileManager().GetInt("IsGettingNewPlayerGift"));

		Host.Command("tap Menu/WeaponShop/obj_ShopParent/BagGift(Clone) Invoke_BuyNewPlayerGift");
		Assert.False(ShopController.instance.ShopPanel.activeSelf);
		// The generic gift adds no gold; the gems expected are the start plus 20 + 200.
		Host.Command("tap Menu/WeaponShop/obj_ShopParent/BagGift(Clone) Invoke_BuyGenericGift");
		Host.Command("tap ShopController/buyBtn Tap");
		Assert.Equal(GlobalText.GenericGift, Confirm());
		Assert.Equal(gold + 1000, Saved().gold);
		Assert.Equal(gem + 20 + 200, User.gem);
	}

	[Fact]
	public void ShopWeaponShowsItsDetail()
	{
		StartWith(-1);
		Host.Command("tap Menu/WeaponShop ResetWeaponShop");
		Host.Command("tap Menu/WeaponShop Invoke_BuyWeaponBtn");
		// Printed captures the shop list's dump, in which the first card must carry the 5-star
		// prefix and the name Laser.
		Assert.Contains("/weaponNameText: " + GlobalText.WeaponName_5Star + "Laser\n", Printed("show Menu/WeaponShop/WeaponPage/ShopList"));
		Host.Command("tap Menu/WeaponShop Invoke_ClickWeaponShopPanel 0");
		Assert.True(UIMenuControl.singleton.WeaponInfoPlane.activeSelf);
		Assert.Equal("Laser scatter gun", UIMenu_DetailWeaponInfo.singleton.text_Describe.Text);
	}

	[Fact]
	public void BoughtWeaponGoesIntoThePackage()
	{
		StartWith(-1);
		// MaxIndex is the highest package key; the bought weapon must take the next one.
		int last = Data.package.MaxIndex;
		Host.Command("tap Menu/WeaponShop ResetWeaponShop");
		Host.Command("tap Menu/WeaponShop Invoke_BuyWeaponBtn");
		// The same card tap is sent twice: unpaid it fails, and after Pay it succeeds.
		string card = "tap Menu/WeaponShop/WeaponPage/ShopList/WeaponShopSprite(Clone)/RMBPic Tap";
		Host.Command(card);
		Confirm();
		Assert.Equal(GlobalText.BoughtGame_Failed, Confirm());
		Pay();
		Host.Command(card);
		Confirm();
		Assert.Equal(GlobalText.BoughtGame_Success, Confirm());
		// The return value is not used; the call reloads the package together with the user.
		Saved();
		Assert.Equal(last + 1, Data.package.MaxIndex);
		Assert.Equal("13152000000003", Data.package.weapons[last + 1].GetWeaponIdentifier());
	}
}
