using UnityEngine;

/// <summary>
/// Walks along m_Direction at m_MoveSpeed (times MoveSpeedAdjust): toward the fence (x decreasing), or back
/// toward the spawn edge while a knockback (bJiTui) runs. On coming within m_AttackDistance of the fence
/// the enemy starts attacking.
/// </summary>
public class EnemyStateMove : EnemyStateBase
{
	public EnemyStateMove()
	{
	}
	public override void BeginState(EnemyBase InEnemy)
	{
		m_Enemy = InEnemy;
		m_EnemyState = ENEMY_STATE.ENEMY_MOVE;

		// JiTui sets the direction back toward the spawn edge before it enters this state; any other
		// entry (spawn, end of a knockback) heads for the fence again.
		if (!m_Enemy.bJiTui)
		{
			m_Enemy.m_Direction = new Vector3(-1, 0, 0);
		}
		// A stunned enemy keeps its frozen pose; ResumeFormStun restarts the walk.
		if (!m_Enemy.bStun)
		{
			m_Enemy.spriteAnimation.Play(m_Enemy.EnemyName + "Walk");
		}
		m_Enemy.MoveStart();
	}

	public override void ProcessLogic()
	{
		m_Enemy.transform.position += m_Enemy.m_Direction * (m_Enemy.m_MoveSpeed * m_Enemy.MoveSpeedAdjust * Time.deltaTime);

		if (!m_Enemy.bJiTui && m_Enemy.transform.position.x - Common.FENCE_X <= m_Enemy.m_AttackDistance)
		{
			m_Enemy.ChangeState(ENEMY_STATE.ENEMY_ATTACK);
		}
	}

	public override void EndState()
	{
		m_Enemy.MoveEnd();
	}
}
