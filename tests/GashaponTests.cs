/*
 * Drives the lottery panel through host taps on a started save and checks what the draws give,
 * what they cost and what gets saved. Each test starts through StartWith, opens the panel with
 * Open and confirms the draw dialog. The gold test then reveals the boxes with Reveal before it
 * reads the weapon panel state. Owned counts the package before and after, so the number of items
 * a draw added can be compared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GashaponTests : GameTest
{
	/// <summary>
	/// Adds the number of weapons to the summed Num of every material stack, so each weapon or
	/// material unit a draw adds raises the count by one; e.g. 3 weapons and stacks of 2 and 1 give
	/// 6.
	/// </summary>
	static int Owned() { return Data.package.weapons.Count + Data.package.materials.Values.Sum(m => m.Num); }

	static void Open(string way)
	{
		Host.Command("tap Menu/UIMenuControl Invoke_LotteryPanel");
		// The way goes after the method name as text; the tests below pass 0 and 1 for gold draws,
		// 2 for the gem draw and 3 for the ten-gem draw.
		Host.Command("tap Menu/LotteryPanel Invoke_SelectGashaponWay " + way);
	}

	static void Reveal()
	{
		Host.Command("tap Menu/LotteryPanel Invoke_StartClickBox");
		// The wait lets the box opening play out, so the next tap finds the weapon panel ready.
		Host.Command("wait 2");
	}

	[Fact]
	public void GoldDrawsOfOneAndTenFillTheSavedPackageAndPayOnce()
	{
		StartWith(-1, save => Data.userInfo.gold = 3000);
		// Gold is read after the start, so the final check subtracts both prices from what the
		// start actually left.
		int gold = Data.userInfo.gold, owned = Owned();
		Open("0");
		Host.Command("tap Menu/DialogManager Invoke_Confirm");
		Host.Command("tap Menu/DialogManager Invoke_Confirm");
		Reveal();
		Host.Command("tap Menu/LotteryPanel Invoke_WeaponPanel");
		Assert.Equal(UIGashaponState.WeaponDetail, UIMenu_Gashapon.singleton.curUIState);
		Host.Command("tap Menu/LotteryPanel Invoke_Back");

		// The seed is set only after the way is picked and before the confirm, so the ten rolls
		// made on confirming are fixed.
		Host.Command("tap Menu/LotteryPanel Invoke_SelectGashaponWay 1");
		Random.seed = 7; // weapons, energy cards (0011) and materials (M0111 twice)
		Host.Command("tap Menu/DialogManager Invoke_Confirm");
		Reveal();
		Host.Command("tap Menu/LotteryPanel Invoke_WeaponPanel");
		Host.Command("wait 0.5");
		Host.Command("tap Menu/LotteryPanel Invoke_SkipWeaponDisplay");
		Assert.Equal(UIGashaponState.TotalWeaponFrames, UIMenu_Gashapon.singleton.curUIState);
		// Ten cards come from the ten-draw, and the counter reads 11 because the earlier single
		// draw was also counted, which matches owned + 11 below.
		Assert.Equal(10, ScrollListManager.instance.lotteryList.spirits.Count);
		Assert.Equal(11, Data.taskSchedule.friendPointLotteryTimes);

		// Reloading from the store makes the gold and package checks read saved values rather than
		// what is in memory.
		new ProfileManager().GetAll();
		Assert.Equal(gold - 300 - 2700, Data.userInfo.gold);
		Assert.Equal(owned + 11, Owned());
	}

	// Roll of seed 3: 293519212 of 10^9; Gashapon_Gem's bounds 0613 <= 0.17 < 0723 <= 0.33.
	[Theory]
	[InlineData(3, 0, "07230100000001")]
	public void GemDrawPicksThePrizeWhoseCumulativeBoundTheRollReaches(int seed, int type, string id)
	{
		StartWith(-1);
		Open("2");
		// The seed is set just before the confirm, which is where the gem draw rolls.
		Random.seed = seed;
		Host.Command("tap Menu/DialogManager Invoke_Confirm");
		LotteryItemInfo prize = GashaponManager.singleton.lotteryWeaponsList.Single();
		Assert.Equal(type, prize.type);
		Assert.Equal(id, prize.itemId);
	}

	[Fact]
	public void TenGemDrawShortOfGemsIsRefusedAndSpendsNothing()
	{
		StartWith(-1);
		// The gem total is lowered in memory after the start, so opening way 3 shows the gem shop
		// dialog instead of drawing.
		Data.userInfo.gem = 499;
		int owned = Owned();
		Open("3");
		Assert.Equal(GlobalText.User_Gem_Shop, DialogManager.instance.text_Content.Text);
		// Confirming that dialog must leave the gems, the package and the panel state as they
		// were.
		Host.Command("tap Menu/DialogManager Invoke_Confirm");
		Assert.Equal(499, Data.userInfo.gem);
		Assert.Equal(owned, Owned());
		Assert.Equal(UIGashaponState.DefaultPanel, UIMenu_Gashapon.singleton.curUIState);
	}
}
