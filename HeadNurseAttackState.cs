/*
 * Attack state for the head nurse: it plays Attack, and on each Attack animation event it makes
 * the boss fire its sweeping line.
 */
using UnityEngine;
using EasyMotion2D;
public class HeadNurseAttackState : BossStateBase
{
	int beforeAttackHp ;
	public HeadNurseAttackState(BossBase _boss)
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
			HeadNurse boss1 = (HeadNurse)boss;
			boss1.DrwaLine();
		}
	}
}
