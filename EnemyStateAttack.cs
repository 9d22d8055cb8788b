/*
 * Runs an enemy's repeating attack: on entry it triggers attack preparation, plays the attack clip
 * and records the start time and clip length. Each tick pauses the clip once it has played
 * through, and restarts it with fresh preparation whenever the attack rate elapses and the enemy
 * isn't stunned. Begin, Attack and End animation events call the enemy's hooks unless the game is
 * over.
 */
using UnityEngine;

public class EnemyStateAttack : EnemyStateBase
{
    private float AttackConter;//测量时间器
    private bool bStop;
    private float playTime;

    public EnemyStateAttack()
	{
	}
    public override void BeginState(EnemyBase InEnemy)
    {
        m_Enemy = InEnemy;
        m_EnemyState = ENEMY_STATE.ENEMY_ATTACK;

        //开始射击准备动画
        m_Enemy.PrepareAttack();

        m_Enemy.spriteAnimation.StopAll();
        m_Enemy.spriteAnimation.Play(m_Enemy.EnemyName + "Attack");

        //计时器置0
        AttackConter = Time.time;

        bStop = false;

        playTime = m_Enemy.spriteAnimation.animationStates[m_Enemy.EnemyName + "Attack"].endTime;
    }

    public override void ProcessLogic()
    {
        // bStop makes the pause happen once per cycle; with an end time of 1 and an attack rate of
        // 3, the clip holds paused for about 2 seconds.
        if (!bStop && Time.time > AttackConter + playTime)
        {
            m_Enemy.spriteAnimation.Pause(m_Enemy.EnemyName + "Attack");
            bStop = true;
        }
        //如果到射击间隔，开枪，计时器置0
        if (!m_Enemy.bStun && Time.time > AttackConter + m_Enemy.m_AttackRate)
        {
            //开始射击准备动画
            m_Enemy.PrepareAttack();

            m_Enemy.spriteAnimation.Resume(m_Enemy.EnemyName + "Attack");
            m_Enemy.spriteAnimation.Play(m_Enemy.EnemyName + "Attack");

            AttackConter = Time.time;

            bStop = false;
        }
    }
    public override void ProcessAnimEvent(EasyMotion2D.SpriteAnimationEvent evt)
    {
        if (GameRunningData.m_pIns.isGameOver)
        {
            return;
        }
        if (evt.stringParameter == "Begin")
        {
            m_Enemy.AttackBegin();
        }
        else if (evt.stringParameter == "Attack")
        {
            m_Enemy.Attack();
        }
        else if (evt.stringParameter == "End")
        {
            m_Enemy.AttackEnd();
        }
    }

   
}
