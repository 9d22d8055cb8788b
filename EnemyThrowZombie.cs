/*
 * Sets up a line-moving enemy with a random attack range. It attacks by asking ThrowManager for a
 * bone throw from the bone object's position, passing its scale, its row and that range.
 */
using UnityEngine;

public class EnemyThrowZombie : EnemyBase {

	public GameObject bone;
	
	public override void Init()
	{
		if( GameRunningData.m_pIns == null )
			return;
		
		m_WaitingTime = 3.0f;
		m_AttackDistance = UnityEngine.Random.Range(200.0f, 400.0f);
		m_AttackDistancesNear = 0.0f;
		EnemyName = "ThrowZombie_";
		m_MoveType = MOVE_TYPE.MOVE_LINE;
		Relogic();
	}

	public override void Attack()
	{
		ThrowManager.instance.Create(
			this, 
			THROW_TYPE.BONE, 
			bone.transform.position,
			this.transform.localScale,
			this.infomation.row,
			m_AttackDistance
		);
	}
	
}
