using UnityEngine;

/// <summary>
/// Plays the enemy's skill clip (EnemyName + m_CurrentUsedSkillName); its "SkillEnd" event sends the enemy
/// back to moving, and leaving the state stops the skill.
/// </summary>
public class EnemyStateSkill : EnemyStateBase
{
	public EnemyStateSkill()
	{
	}
	public override void BeginState(EnemyBase InEnemy)
	{
		m_Enemy = InEnemy;
		m_EnemyState = ENEMY_STATE.ENEMY_SKILL;
		m_Enemy.m_bUsedSkill = true;
		m_Enemy.spriteAnimation.StopAll();
		m_Enemy.spriteAnimation.Play(m_Enemy.EnemyName + m_Enemy.m_CurrentUsedSkillName);
	}

	public override void ProcessAnimEvent(EasyMotion2D.SpriteAnimationEvent evt)
	{
		if (evt.stringParameter == "SkillEnd")
		{
			m_Enemy.ChangeState(ENEMY_STATE.ENEMY_MOVE);
		}
	}

	public override void EndState()
	{
		m_Enemy.StopSkill();
	}
}
