using UnityEngine;


/// <summary>
/// Base for enemy states. Subclasses set m_Enemy in BeginState; until then m_Enemy is null, so
/// ProcessMessage must not run before BeginState.
/// </summary>
public class EnemyStateBase
{
    protected EnemyBase m_Enemy = null;
    protected ENEMY_STATE m_EnemyState;

    public virtual void ProcessLogic()
    {
        //Different logic for different state
    }

    public virtual void ProcessCollision(Collider other)
    {
        //Different logic for different state
    }

    public virtual void BeginState(EnemyBase InEnemy)
    {
    }

    public virtual void EndState()
    {

    }

    /// <summary>
    /// Default forwards every message to the enemy itself; overrides that skip the base call drop
    /// that handling.
    /// </summary>
    public virtual void ProcessMessage(MessageBase msg)
    {
        //Enemy Base Logic
        m_Enemy.ProcessMessage(msg);
    }

    public virtual void ProcessAnimEvent(EasyMotion2D.SpriteAnimationEvent evt)
    {
    }
}
