/*
 * Attack state that damages the target on each Attack event. When the boss loses a sixth of its
 * base HP between attack ends, it walks to x 100 and casts skillList[1].
 */
using EasyMotion2D;
using UnityEngine;

/// <summary>
/// boss‘攻击状态
/// </summary>
public class UncleAttackState : BossStateBase 
{
	int beforeAttackHp ;
	public UncleAttackState(BossBase _boss)
	{
		boss = _boss;
		state = BOSS_STATE.ATTACK;
	}
	public override void BeginState ()
	{
		boss.AnimationPlay ("Attack");
		beforeAttackHp = boss.HP;
	}
	
	public override void ProcessAnimEvent(SpriteAnimationEvent evt)
	{
		if (evt.stringParameter.Equals ("Attack"))
		{
			MsgDamage damageMsg = new MsgDamage();
			damageMsg.m_DirectHarm = boss.damage;
			boss.attactTraget.SendMessage("MSG_Game",damageMsg);
		}
		else if (evt.stringParameter.Equals ("AttackEnd"))
		{
			// The threshold uses integer division: with baseHP 600, losing 100 HP since the last
			// baseline triggers the skill.
			if (beforeAttackHp - boss.HP>=boss.baseHP/6) 
			{
				boss.ChangeState(BOSS_STATE.MOVE);
				BossActionMoveTo moveTo = new BossActionMoveTo(boss);
				moveTo.SetDestination(new Vector2(100,boss.transform.position.y),BossActionMoveTo.Dimension.TWO_D);
				BossActionSkill skillAction = new BossActionSkill(boss);
				skillAction.SetSkill(boss.skillList[1]);
				boss.ActionsEnqueue(moveTo);
				boss.ActionsEnqueue(skillAction);
			}
			else 
			{
				// Without enough loss the baseline moves up, so the sixth must be lost within one
				// attack cycle.
				beforeAttackHp = boss.HP;
			}
		}
	}
}
