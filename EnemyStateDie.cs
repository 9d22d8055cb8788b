/*
 * Plays an enemy's death: on entry it stops all sprite animations, hides the HP bar and plays the
 * "Dead_1" clip for a head-shot death or the "Dead" clip otherwise.
 */
using UnityEngine;

public class EnemyStateDie : EnemyStateBase
{
	public EnemyStateDie()
	{
	}
    public override void BeginState(EnemyBase InEnemy)
    {
        m_Enemy = InEnemy;
        m_EnemyState = ENEMY_STATE.ENEMY_DIE;

        m_Enemy.spriteAnimation.StopAll();

        m_Enemy.HiddenHPbar();
        
        if (m_Enemy.DeadInHeadShot)
        {
            //爆头
            m_Enemy.spriteAnimation.Play(m_Enemy.EnemyName + "Dead_1");
        }
        else
        {
            //非爆头
            m_Enemy.spriteAnimation.Play(m_Enemy.EnemyName + "Dead");
        }
    }
}
