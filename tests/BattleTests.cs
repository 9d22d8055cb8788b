/*
 * Drives the Battle scene through Engine and Host and checks the numbers behind what the player
 * sees: waves read from the chapter file, shot damage, kill bonuses and drops, reloading and the
 * game-over flow. Each test starts a fresh battle with StartBattle, directly or through
 * FenceFalls, and advances simulated time with Engine.Run. It acts either through Host commands (a
 * click at screen coordinates, or a tap that names an object and a method) or by sending messages
 * and editing fields directly. It then asserts on manager and component state.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
	/// <summary>A save past the tutorial, stage 1 (Chapters/chapter1) set, Battle loaded and started.</summary>
	static void StartBattle()
	{
		StartWith(-1);
		Data.currentStage = 1;
		Data.currentSubStage = 1;
		Application.LoadLevel("Battle");
		// One step after loading, so the scene has had a frame before a test starts running for
		// time.
		Engine.Step();
	}

	static List<EnemyBase> Alive { get { return EnemyManager.m_pInstance.aliveEnemyList; } }
	static Fence Fence { get { return GameObject.Find("Fence").GetComponent<Fence>(); } }

	/// <summary>
	/// Shifts the enemy's world point by 460 and 320 (plus dy upward) to form the click command's
	/// coordinates, then runs a second so the shot and its effects land.
	/// </summary>
	static void Click(EnemyBase e, float dy)
	{
		Vector3 p = e.transform.position;
		Host.Command("click " + (p.x + 460) + " " + (p.y + dy + 320));
		Engine.Run(1f);
	}

	[Fact]
	public void FirstWaveComesFromTheChapterFileAndWalksIntoTheFence()
	{
		StartBattle();
		// Just over 3 s of play, after which the first wave is expected on the field.
		Engine.Run(3.1f);
		// Wave 1 of stage 1: three zombie 01s on rows 1, 3 and 5.
		Assert.All(Alive, e => Assert.IsType<EnemyZombie01>(e));
		// Rows sit 98 units apart: -160, -62, 36.
		Assert.Equal(new[] { -160f, -62f, 36f }, Alive.Select(e => e.transform.position.y));
		float x = Alive[0].transform.position.x;
		Engine.Run(1f);
		// The lead zombie walks toward smaller x, which is the fence's side.
		Assert.True(Alive[0].transform.position.x < x);

		Engine.Run(12f);
		Assert.Equal(ENEMY_STATE.ENEMY_ATTACK, Alive[0].m_CurrentState);
		Assert.True(Fence.m_HP < Fence.m_BaseHP);
	}

	[Fact]
	public void TheChapterFilesDecimalsReadTheSameWhereTheLocaleWritesThemWithAComma()
	{
		CultureInfo was = CultureInfo.CurrentCulture;
		// A culture with a comma decimal point and a dot group separator: a culture-sensitive
		// parse of "1.5" would read 15 here, so three spawns show that the chapter's decimals are
		// read independently of the locale.
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		try
		{
			StartBattle();
			Engine.Run(3.1f);
			Assert.Equal(3, Alive.Count);
		}
		finally
		{
			// Restores the culture so later tests in the same process are unaffected.
			CultureInfo.CurrentCulture = was;
		}
	}

	[Fact]
	public void AWaveSlotThatSpawnsNothingDoesNotHoldBackTheNextWave()
	{
		StartBattle();
		EnemyManager.m_pInstance.stageInfo.waves[0][1].enemyType = (ENEMY_TYPE)(-1);
		Engine.Run(3.1f);
		// Iterates a copy, so the live list can change as enemies die without breaking the loop.
		foreach (EnemyBase e in Alive.ToArray())
			e.MSG_Game(new MsgItemFireBomb { m_Power = 1000 });
		Engine.Run(3f);
		// Waves count from 0, so 1 means the battle moved past the wave that had the empty slot.
		Assert.Equal(1, EnemyManager.m_pInstance.currentWave);
	}

	[Fact]
	public void ClickFiresAndDamageGoesByColourAndHeadShot()
	{
		StartBattle();
		Engine.Run(2f);
		WeaponBattle gun = BattleLogicManager.instance.Obj_player.currentWeapon;
		EnemyBase zombie = Alive[0];
		zombie.color = WEAPON_COLOR.RED;

		gun.weapon.Color = WEAPON_COLOR.BLUE;
		Click(zombie, -10);
		Assert.Equal(gun.weapon.capacity - 1, gun.leftBullet);
		// Blue against a red zombie takes 60 (100 to 40); green then takes 20 (40 to 20).
		Assert.Equal(100 - 60, zombie.m_HP);
		gun.weapon.Color = WEAPON_COLOR.GREEN;
		Click(zombie, -10);
		Assert.Equal(40 - 20, zombie.m_HP);
		gun.weapon.Color = WEAPON_COLOR.RED;
		Click(zombie, 40);
		// Red clicked 40 above the point takes 80, and 20 - 80 = -60 shows HP is expected to go
		// below zero.
		Assert.Equal(20 - 80, zombie.m_HP);
	}

	[Fact]
	public void KillsPayTheComboBonusDropABoxAndFillMana()
	{
		StartBattle();
		EnemyInfomation second = EnemyManager.m_pInstance.stageInfo.waves[0][1];
		second.drop = 1;
		second.dropItemId = "2;50";
		Engine.Run(3.1f);
		foreach (EnemyBase e in Alive.ToArray())
			e.MSG_Game(new MsgItemFireBomb { m_Power = 1000 });
		Assert.Equal(3, Data.killed);
		// Three quick kills show a bonus of 10 and fill the fence's mana to 15.
		Assert.Equal("10", BattleLogicManager.instance.m_BonusManager.BonusNumber.Text);
		Assert.Equal(15, Fence.m_MP);

		Engine.Run(3f);
		Assert.Contains(EnemyManager.m_pInstance.droplist, d => d.dropItemId == "2;50");
		Vector3 slot = GameObject.Find("DropSlot0").transform.position;
		// The dropped box is expected as a "...Box(Clone)" child of DropBoxs, placed on the first
		// drop slot.
		Assert.Contains(GameObject.Find("DropBoxs").transform.Cast<Transform>(), t => t.name.EndsWith("Box(Clone)") && t.position == slot);
	}

	[Fact]
	public void KillsFurtherApartThanTheComboWindowPayNoBonus()
	{
		StartBattle();
		Engine.Run(3.1f);
		Alive[0].MSG_Game(new MsgItemFireBomb { m_Power = 1000 });
		Alive[0].MSG_Game(new MsgItemFireBomb { m_Power = 1000 });
		// 4 s apart, so the third kill falls outside the window of the first two, and no bonus
		// coins are expected.
		Engine.Run(4f);
		Alive[0].MSG_Game(new MsgItemFireBomb { m_Power = 1000 });
		Assert.Equal(0, ComboManager.m_Ins.totalBonusCOins);
	}

	[Fact]
	public void ZombiesAtTheFenceInTheTopAndBottomRowsAreHitByAClickOnTheirPoints()
	{
		StartBattle();
		Engine.Run(3.1f);
		EnemyBase top = Alive[2], bottom = Alive[0];
		Vector3 p = top.transform.position;
		// Moves the top enemy onto the last row, at MIN_X + (ROW - 1) * ROW_WIDTH, so it reaches
		// the fence at the screen's edge.
		top.transform.position = new Vector3(p.x, Common.ENEMY_SPAWN_MIN_X + (Common.ENEMY_SPAWN_ROW - 1) * Common.ENEMY_SPAWN_ROW_WIDTH, p.z);
		Engine.Run(12f);
		Assert.Equal(ENEMY_STATE.ENEMY_ATTACK, top.m_CurrentState);
		Click(top, -10);
		Assert.True(top.m_HP < 100);
		Click(bottom, -10);
		Assert.True(bottom.m_HP < 100);
	}

	[Fact]
	public void TheLastShotReloadsInTheWeaponsReloadTime()
	{
		StartBattle();
		Engine.Run(2f);
		WeaponBattle gun = BattleLogicManager.instance.Obj_player.currentWeapon;
		gun.leftBullet = 1;
		Vector3 p = Alive[0].transform.position;
		// The same point as Click with dy -10, but time is run for the reload instead of a fixed
		// second.
		Host.Command("click " + (p.x + 460) + " " + (p.y + 310));
		// 0.1 s of margin past the reload time.
		Engine.Run(gun.weapon.reloadTime + 0.1f);
		Assert.Equal(gun.weapon.capacity, gun.leftBullet);
	}

	static GameObject FenceFalls()
	{
		StartBattle();
		Engine.Run(1f);
		// Damage equal to the current HP brings the fence down at once.
		Fence.MSG_Game(new MsgDamage { m_DirectHarm = Fence.m_HP });
		return GameObject.Find("GameOverManager(Clone)");
	}

	[Fact]
	public void UnpaidReviveIsRefusedAndTheMenuOpensTheChosenPanel()
	{
		FenceFalls();
		Engine.Run(2.5f);
		Host.Command("tap GameOverManager(Clone) ConfirmCallBack");
		Assert.Equal(GlobalText.Result_ConfirmEnd, DialogManager.instance.text_Content.Text);
		Assert.True(Data.isGameOver);
		Assert.True(Fence.m_HP <= 0);

		Host.Command("tap DialogManager Invoke_Confirm");
		Assert.True(GameObject.Find("GameOverManager(Clone)/tipsPanel").activeSelf);
		// Tapping revive without paying leaves the fence at zero HP.
		Host.Command("tap Battle/EnemyManager Resurgence");
		Assert.True(Fence.m_HP <= 0);
		Host.Command("tap GameOverManager(Clone) Invoke_Lottry");
		Engine.Run(1f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Menu/LotteryPanel"));
	}
}
