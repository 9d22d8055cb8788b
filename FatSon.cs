/*
 * Boss that doubles the playback speed of every animation except its death clip. After attackTime
 * AttackEnd events it walks to x 300 and casts FatSonSkill.
 */
using EasyMotion2D;
using UnityEngine;

public class FatSon : BossBase {
	int attackCount = 0;
	public int addSpeedTime = 0;
	public override void Init ()
	{
		base.Init ();
		attackCount = 0;
		addSpeedTime = 0;
		foreach (var kvp in spriteAnimation.animationStates) 
		{
			if (kvp.Value.name == bossName + "Dead")
			{
				continue;
			}
			kvp.Value.speed= 2.0f;
		}
	}
	
	public override void OnAnimaEvent (SpriteAnimationEvent evt)
	{
		if (evt.stringParameter.Equals ("AttackEnd"))
		{
			attackCount++;
			// attackTime comes from the first skill info entry, which must be a FatSonSkillInfo.
			if (attackCount >= (bossinfo.skillinfo [0] as FatSonSkillInfo).attackTime)
			{
				ChangeState (BOSS_STATE.MOVE);
				BossActionMoveTo moveTo = new BossActionMoveTo(this);
				moveTo.SetDestination(new Vector2(300,gameObject.transform.position.y),BossActionMoveTo.Dimension.ONE_D);
				BossActionSkill skillAction = new BossActionSkill(this);
				skillAction.SetSkill(new FatSonSkill(this,null));
				ActionsEnqueue(moveTo);
				ActionsEnqueue(skillAction);
				attackCount = 0;
			}
		}
		// Every event, including AttackEnd, is still passed to the base handler.
		base.OnAnimaEvent (evt);
	}
}
