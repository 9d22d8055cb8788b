using UnityEngine;

/// <summary>
/// Hit reaction: the walk stops for a moment, then the enemy moves on.
/// </summary>
public class EnemyStateBeAttack : EnemyStateBase
{
	private const float ReactTime = 0.3f;
	private float beginTime;

	public EnemyStateBeAttack()
	{
	}
	public override void BeginState(EnemyBase InEnemy)
	{
		m_Enemy = InEnemy;
		m_EnemyState = ENEMY_STATE.ENEMY_BEATTACK;
		beginTime = Time.time;
		m_Enemy.spriteAnimation.Pause(m_Enemy.EnemyName + "Walk");
	}

	public override void ProcessLogic()
	{
		if (Time.time > beginTime + ReactTime)
		{
			m_Enemy.ChangeState(ENEMY_STATE.ENEMY_MOVE);
		}
	}
}
