/*
 * Tests of the bosses in battle. Most tests build a boss through Boss, which loads stage 1 and
 * creates the boss that bossConfig gives a stage, with its wait and iq set to 0 and its speed at
 * 200. The test then steps the engine with RunUntil until a state or count comes true, and checks
 * the boss's position, the fence's HP, the summoned zombies and the HP left. The first test
 * reaches the boss by tapping through the stage menu instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
	/// <summary>
	/// The enemy manager's live list; Summoned counts the entries whose infomation marks them as
	/// summoned.
	/// </summary>
	static List<EnemyBase> Alive { get { return EnemyManager.m_pInstance.aliveEnemyList; } }
	static int Summoned { get { return Alive.Count(e => e.infomation.isSummon); } }
	static Fence Fence { get { return GameObject.Find("Fence").GetComponent<Fence>(); } }

	static void KillAll()
	{
		// Loops over a copy, so the loop still works if a hit takes an enemy out of the list.
		foreach (EnemyBase e in Alive.ToArray())
			e.MSG_Game(new MsgItemFireBomb { m_Power = 100000 });
	}

	static void RunUntil(Func<bool> done)
	{
		// At most 600 frames, stopping as soon as done holds; the assert then fails the test if it
		// never came true.
		for (int i = 0; i < 600 && !done(); i++)
			Engine.Step();
		Assert.True(done());
	}

	/// <summary>Stage 1 (played alone) loaded, and the boss that bossConfig gives the stage `stage`
	/// brought in at once, fast, and not thinking (it casts no skill of its own choosing).</summary>
	static BossBase Boss(int stage)
	{
		StartWith(-1);
		Data.currentStage = 1;
		Data.currentSubStage = 1;
		Application.LoadLevel("Battle");
		Engine.Step();
		BossInfomation info = BossConfigReader.Instance().ReadBossListByStage(stage)[0];
		info.wait = 0;
		info.iq = 0;
		info.speed = 200;
		BossManager.instance.CreateBoss(info);
		Engine.Step();
		Engine.Step();
		return EnemyManager.m_pInstance.bossList[0];
	}

	[Fact]
	public void UncleStageFromTheMenuBringsTheBossOnTheLastWaveAndEndsWithItsDeath()
	{
		StartWith(-1, save => Data.userInfo.stageProgress = 3);
		Host.Command("tap Menu/UIMenu_StageControl Invoke_StageNormal 1");
		Host.Command("tap Menu/UIMenu_StageControl Invoke_StageSub 3");
		// Takes the first entry of helpPartnerDic as the friend's weapon.
		Host.Command("tap Menu/UIMenu_StageControl Invoke_SelectFriendWeapon " + Data.helpPartnerDic.Keys.First());
		Host.Command("tap Menu/UIMenu_StageControl/Root_Confirming Invoke_Start");
		Host.Command("wait 0.5");
		// Single throws unless the stage lists exactly one boss; its drop is set so the last check
		// can find "2;50" in the drop list.
		BossInfomation info = EnemyManager.m_pInstance.stageInfo.bosslist.Single();
		info.drop = 1;
		info.dropItemId = "2;50";
		List<BossBase> bosses = EnemyManager.m_pInstance.bossList;
		// Up to 3000 frames until the boss exists, with every enemy bombed on each 30th frame (i %
		// 30 == 29) to clear the waves.
		for (int i = 0; i < 3000 && bosses.Count == 0; i++)
		{
			Engine.Step();
			if (i % 30 == 29)
				KillAll();
		}
		BossBase uncle = bosses.Single();
		Assert.Equal(new Vector3(Common.ENEMY_SPAWN_TOP, -62, 0), uncle.transform.position);
		Engine.Run(0.5f);
		Assert.True(uncle.transform.position.x < Common.ENEMY_SPAWN_TOP);
		Engine.Run(3f);
		KillAll();
		uncle.MSG_Game(new MsgItemFireBomb { m_Power = 100000 });
		Engine.Run(2f);
		Assert.Empty(bosses);
		Assert.Contains(EnemyManager.m_pInstance.droplist, d => d.dropItemId == "2;50");
		// The result follows once the killed zombies are gone too.
		for (int i = 0; i < 10 && GameObject.Find("ResultManager(Clone)") == null; i++)
			Engine.Run(1f);
		Assert.NotNull(GameObject.Find("ResultManager(Clone)"));
	}

	[Fact]
	public void UncleHurtAtTheFenceWalksBackToCallZombies()
	{
		BossBase uncle = Boss(3);
		// Its bossConfig colour (blue) holds after its first frame: a green shot hits harder.
		uncle.MSG_Game(new MsgShotgun { damege = 100, color = WEAPON_COLOR.GREEN });
		Assert.Equal(uncle.baseHP - (int)(100 * CombatData.m_pIns.damageUp), uncle.HP);
		RunUntil(() => uncle.bossState.state == BOSS_STATE.ATTACK);
		int hp = Fence.m_HP;
		// A fifth of its HP lost at the fence leads to two queued actions; meanwhile the fence
		// loses exactly 5.
		uncle.MSG_Game(new MsgItemFireBomb { m_Power = uncle.baseHP / 5 });
		RunUntil(() => uncle.actions.Count == 2);
		Assert.Equal(5, hp - Fence.m_HP);
		RunUntil(() => uncle.bossState.state == BOSS_STATE.SKILL);
		// It casts from x 100, back from the fence.
		Assert.Equal(100, uncle.transform.position.x);
		RunUntil(() => uncle.bossState.state == BOSS_STATE.MOVE);
		Assert.Equal(3, Summoned);
	}

	[Fact]
	public void FatSonAfterThreeBlowsWalksBackCallsZombiesAndSpeedsEveryoneUp()
	{
		FatSon son = (FatSon)Boss(9);
		RunUntil(() => son.actions.Count == 2);
		RunUntil(() => son.bossState.state == BOSS_STATE.SKILL);
		Assert.Equal(300, son.transform.position.x);
		RunUntil(() => son.bossState.state == BOSS_STATE.MOVE);
		Assert.NotEqual(0, Summoned);
		// One cast, one step up, the same for every zombie it called.
		Assert.Equal(1, son.addSpeedTime);
		Assert.Single(Alive.Where(e => e.infomation.isSummon).Select(e => e.m_MoveSpeed).Distinct());
	}

	[Fact]
	public void FatFatherStopsAt240CallsZombiesAndThrowsAndRams()
	{
		FatFather father = (FatFather)Boss(1013);
		RunUntil(() => father.actions.Count == 0);
		Engine.Run(1f);
		Assert.Equal(240, father.transform.position.x);
		Assert.Equal(2, Summoned);
		KillAll();
		for (int i = 0; i < 2; i++)
		{
			int hp = Fence.m_HP;
			// With iq 0 the boss picks no skill itself, so the test queues skills 0 and 1, which
			// cost the fence 5 and 8.
			BossActionSkill cast = new BossActionSkill(father);
			cast.SetSkill(father.skillList[i]);
			father.ActionsEnqueue(cast);
			RunUntil(() => father.bossState.state == BOSS_STATE.MOVE);
			Assert.Equal(new[] { 5, 8 }[i], hp - Fence.m_HP);
		}
		Assert.Equal(240, father.transform.position.x);
	}

	[Fact]
	public void ShieldTakesShotgunHitsUnlessTheCommanderLowersIt()
	{
		ShieldCommander boss = (ShieldCommander)Boss(1023);
		BoxCollider box = boss.shield.GetComponent<BoxCollider>();
		RunUntil(() => box.center.x < 0);
		boss.MSG_Game(new MsgShotgun { damege = 100 });
		Assert.Equal(boss.baseHP - 100, boss.HP);
		RunUntil(() => box.center.x == 0);
		// A fixed seed makes the outcome of the 5000 hit repeat from run to run: HP stays as it
		// was and the shield is switched off.
		UnityEngine.Random.seed = 1;
		boss.MSG_Game(new MsgShotgun { damege = 5000 });
		Assert.Equal(boss.baseHP - 100, boss.HP);
		Assert.False(boss.shield.gameObject.activeSelf);
	}

	[Fact]
	public void HeadNurseArrivingHealsWhenSomeoneIsUnderHalfThenShootsTheFence()
	{
		BossBase nurse = Boss(1033);
		// Takes 6/10 of base HP, leaving 40%, below half; the heal later leaves exactly baseHP /
		// 2.
		nurse.MSG_Game(new MsgItemFireBomb { m_Power = nurse.baseHP * 6 / 10 });
		RunUntil(() => nurse.bossState.state == BOSS_STATE.SKILL);
		Assert.Equal(240, nurse.transform.position.x);
		RunUntil(() => nurse.bossState.state == BOSS_STATE.ATTACK);
		Assert.Equal(nurse.baseHP / 2, nurse.HP);
		int hp = Fence.m_HP;
		RunUntil(() => Fence.m_HP < hp);
		Assert.Equal(5, hp - Fence.m_HP);
	}
}
