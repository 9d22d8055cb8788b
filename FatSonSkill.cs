/*
 * Summon-and-haste skill. The constructor reads the boss's first skill info, SkillBegin tops up
 * the field with summoned zombies, and Skill speeds up every living enemy by a factor that grows
 * with each cast.
 */
using EasyMotion2D;
using UnityEngine;

public class FatSonSkill : BossSkillBase {
	int callZombieCount; 
	int callZombieType; 
	float addSpeed;
	int addLimit; 
	int callZombieHp;
	float callZombieSpeed;
	public FatSonSkill(BossBase _boss ,GameObject _beAttacker)
	{
		boss = _boss;
		beAttacker = _beAttacker;
		SetAttribute (_boss.bossinfo.skillinfo[0]);
	}
	public override void SetAttribute (BossSkillInfo info)
	{
		FatSonSkillInfo fatSonInfo = info as FatSonSkillInfo;
		callZombieCount = fatSonInfo.callZombieCount;//召唤僵尸数量
		callZombieType = fatSonInfo.zombieType;//召唤僵尸类型
		callZombieHp = fatSonInfo.callZombieHp;//召唤僵尸的血量
		callZombieSpeed = fatSonInfo.callZombieSpeed;//召唤僵尸的速度
		addSpeed = fatSonInfo.addSpeed;//加速百分比
		addLimit = fatSonInfo.addLimit;//加速次数上限
	}

	public override void SkillInit ()
	{
		skillName = "Skill";
		boss.AnimationPlay (skillName);
	}

	public override void ProcessLogic ()
	{
		base.ProcessLogic ();
	}
	public override void ProcessAnimEvent(SpriteAnimationEvent evt)
	{
		if (evt.stringParameter.Equals ("SkillBegin"))
		{
			// Spawns enough to reach callZombieCount, or 3 when already at or above it; with 8
			// wanted and 5 alive it makes 3, and with 8 alive it also makes 3.
			int count = callZombieCount - EnemyManager.m_pInstance.aliveEnemyList.Count;
			if (count <= 0) 
			{
				count = 3;
			}
			//生成僵尸
			for (int i = 0; i < count; i++) 
			{
				EnemyInfomation info = new EnemyInfomation
				(
					(ENEMY_TYPE)callZombieType,
					(WEAPON_COLOR)Random.Range(1,4),
					i % 5 , 1.0f
				);
				// Zombies fill rows 0 to 4 in turn, and each group of five is placed 50 further
				// along: i 0 to 4 add 0, and i 5 to 9 add 50.
				info.postionX = Common.ENEMY_SPAWN_TOP+50* (int)(i*0.2);
				info.hp = callZombieHp;
				info.speed = callZombieSpeed;
				info.isSummon = true;
				EnemyManager.m_pInstance.CreateEnemy(info);
			}
		}
		if (evt.stringParameter.Equals ("Skill"))
		{
			boss.ShowReleaseAnim();
			// addSpeedTime goes up once per cast, before the enemies are sped up, and can end at
			// addLimit+1 because the check is <=.
			if ((boss as FatSon).addSpeedTime <= addLimit)
			{
				(boss as FatSon).addSpeedTime++;
			}
			foreach (var enemy in EnemyManager.m_pInstance.aliveEnemyList) 
			{
				// With addSpeed 0.1 and addSpeedTime 2 the factor is 1.2, applied on top of any
				// earlier boost.
				enemy.m_MoveSpeed *= ((boss as FatSon).addSpeedTime*addSpeed+1.0f);
			}
		}
	}
}
