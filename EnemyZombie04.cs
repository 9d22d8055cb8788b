/*
 * Sets up a line-moving melee enemy. The ENEMY_ZOMBIE_08 type gets equipSprite in its right hand
 * and an empty blood slot; other types keep their look.
 */
using UnityEngine;
using EasyMotion2D;

public class EnemyZombie04 : EnemyBase {

	public override void Init()
	{
		// The name is set before the null check, so it holds even when the rest of setup is
		// skipped.
		EnemyName = "Zombie4_";
		if( GameRunningData.m_pIns == null )
			return;
		m_WaitingTime = 3.0f;
		m_AttackDistance = 0.0f;
		m_AttackDistancesNear = 0.0f;
		m_MoveType = MOVE_TYPE.MOVE_LINE;
		m_ShadowPositionY = 35.0f;
		CheckEnemyType ();
		Relogic();
	}

	private void CheckEnemyType()
	{
		if(type == ENEMY_TYPE.ENEMY_ZOMBIE_08)
		{
			ChangeEquip ("/root/Upper body/arm_right/hand", equipSprite);
			ChangeEquip ("/root/Upper body/blood", new EasyMotion2D.Sprite ());
		}
		else{
			return;
		}
	}
	public override void BeAttack ()
	{
		base.BeAttack ();
	}
}
