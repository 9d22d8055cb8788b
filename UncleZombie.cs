/*
 * Boss holding a fury skill at index 0 and a call skill at index 1. ReleaseSkill picks between
 * them by weighted chance, and Fury heals and speeds up the boss once until OutFury runs after the
 * message's duration.
 */
using UnityEngine;

/// <summary>
///僵尸boss－掌柜
/// </summary>
public class UncleZombie : BossBase
{
	bool isFuryed;
	float skillPro;//技能概率
	float eludePro;//躲避概率
	int furyPro;
	int callPro;
	int leftHp;//剩余血量
	int lostHp;//损失血量
	public override void Init()
	{
		base.Init ();
		//添加技能1、2
		skillList.Add (new UncleSkillFury (this,null));//狂暴技能
		skillList.Add (new UncleSkillCall (this,null));//召唤技能
		BossSkillInit (bossinfo.skillinfo);
		OverRideState (BOSS_STATE.ATTACK, new UncleAttackState (this));
		leftHp = HP;
	    skillPro = 1.0f;
		eludePro = 0;
	}
	public override void ReleaseSkill()
	{
		furyPro = 30;callPro = 70;
		if(isFuryed)
		{
			furyPro = 20;callPro = 80;
		}
		if(HP<=0.5*baseHP&&!isFuryed)
		{
			furyPro = 70; callPro = 30;
		}
		// Later checks override earlier ones, so fewer than 3 living enemies always means call.
		if(EnemyManager.m_pInstance.aliveEnemyList.Count < 3)
		{
			furyPro = 0;callPro = 100;
		}
		int rand = Random.Range (0, 100);
			//生成技能随机数
		if (rand < furyPro) 
		{
			SetSkill (skillList[0]);
		} 
		else if(rand>=furyPro&&(rand<furyPro+callPro))
		{
			SetSkill (skillList[1]);
		}
	}
	//掌柜狂暴
	public void Fury(MsgBossSkillFury msg)
	{
		if (!isFuryed)
		{
			// With HPMultiple 0.3 and baseHP 1000 the boss gains 300, capped at baseHP.
			HP += (int)(msg.HPMultiple * baseHP);
			if (HP >= baseHP) 
			{
				HP = baseHP;
			}
			SetBossSpeed(currentSpeed*msg.speedMultiple);
			isFuryed = true;
			Invoke("OutFury",msg.sustainTime);
		}
	}
	//结束狂暴
	public void OutFury()
	{
		if(isFuryed)
		{
			SetBossSpeed(moveSpeed);
			isFuryed = false;
		}
	}
}
