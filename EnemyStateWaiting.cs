using UnityEngine;

/// <summary>
/// Rest at the fence after an attack ends: after m_WaitingTime (not counted out while stunned) the enemy
/// attacks again.
/// </summary>
public class EnemyStateWaiting : EnemyStateBase
{
	private float beginTime;

	public EnemyStateWaiting()
	{
	}
	public override void BeginState(EnemyBase InEnemy)
	{
		m_Enemy = InEnemy;
		m_EnemyState = ENEMY_STATE.ENEMY_WAITING;
		beginTime = Time.time;
		m_Enemy.WaitingStart();
	}

	public override void ProcessLogic()
	{
		if (!m_Enemy.bStun && Time.time > beginTime + m_Enemy.m_WaitingTime)
		{
			m_Enemy.WaitingEnd();
			m_Enemy.ChangeState(ENEMY_STATE.ENEMY_ATTACK);
		}
	}
}
