/*
 * Defines the boss state objects. Each holds its boss and a state tag; BossBase.ChangeState calls
 * EndState and BeginState, while Update, animation events and messages go to the current state.
 * The base class turns incoming messages into damage calls. Move walks left until in range, attack
 * sends damage on an animation event, skill runs the chosen skill until a "SkillEnd" event, and
 * die removes the boss on a "Die" event.
 */
using UnityEngine;
using EasyMotion2D;

public class BossStateBase
{
	protected BossBase boss;
	public BOSS_STATE state;
	
	public virtual void BeginState(){}
	
	public virtual void ProcessLogic(){}
	
	public virtual void ProcessCollision(Collider other){}
	
	public virtual void EndState(){}
	
	public virtual void ProcessAnimEvent(SpriteAnimationEvent evt){}
	
	public virtual void ProcessMessage(MessageBase msg)
	{
		// Dead bosses ignore all messages; otherwise the HP bar is refreshed after every message,
		// whether or not its type is handled.
		if(this.boss.bossState.state == BOSS_STATE.DIE) { return; }
		switch(msg.m_MsgType)
		{
		case(MESSAGE_TYPE.MSG_BATTLE):
			this.boss.BeAttack((MsgBattle)msg);
			break;
		case(MESSAGE_TYPE.MSG_SHOTGUN):
			this.boss.BeShotGunAttack((MsgShotgun)msg);
			break;
		// This message requires the boss to be an UncleZombie.
		case (MESSAGE_TYPE.MSG_BOSS_SKILL_FURY):
			((UncleZombie)boss).Fury((MsgBossSkillFury)msg);
			break;
        case (MESSAGE_TYPE.MSG_SKILL_ICE):
            this.boss.BeSkillByIce((MsgSkillIce)msg);
            break;
        case (MESSAGE_TYPE.MSG_ITEM_FIREBOMB):
            this.boss.BeSkillByBomb((MsgItemFireBomb)msg);
            break;
        case (MESSAGE_TYPE.MSG_SKILL_THUNDER):
            this.boss.BeSkillByThunder((MsgSkillThunder)msg);
			break;
		case (MESSAGE_TYPE.MSG_SNIPE):
            this.boss.BeSnipeAttack((MsgSnipe)msg);
            break;
		}
        this.boss.RefushHpBar();
	}
}

public class BossStateWaitting : BossStateBase
{
	public BossStateWaitting(BossBase _boss)
	{
		this.boss = _boss;
	 	this.state = BOSS_STATE.WAITTING;
	}
}

public class BossStateMove : BossStateBase
{
	Vector2 direction;
	Vector2 destination;
	public BossStateMove(BossBase _boss)
	{
		boss = _boss;
		state = BOSS_STATE.MOVE;
	}
	
	public override void BeginState()
	{
        boss.AnimationPlay("Walk");
        boss.RefreshDepth();
		// Moves along negative x at currentSpeed units per second.
		this.direction = new Vector2(-1,0);
	}
	
	/// <summary>
	/// Once within attackDistance of the fence x, the boss switches to ATTACK. Leaving the
	/// dead-line box on either axis destroys it.
	/// </summary>
	public override void ProcessLogic()
	{
		///move
		this.boss.transform.Translate(boss.currentSpeed * this.direction * Time.deltaTime);
		///check state
		if(this.boss.transform.position.x - Common.FENCE_X <= boss.attackDistance)
		{
            boss.ChangeState(BOSS_STATE.ATTACK);
		}
		
		if(this.boss.transform.position.x > Common.DEAD_LINE_X || this.boss.transform.position.x < - Common.DEAD_LINE_X || this.boss.transform.position.y > Common.DEAD_LINE_Y || this.boss.transform.position.y < - Common.DEAD_LINE_Y)
		{
			this.boss.DestorySelf();
		}
	}
}

public class BossStateSkill : BossStateBase
{
	public BossSkillBase skill;
	public BossStateSkill(BossBase _boss)
	{
		this.boss = _boss;
		state = BOSS_STATE.SKILL;
	}
	
	public void SetSkill(BossSkillBase _skill)
	{
		this.skill = _skill;
	}
	
	public override void BeginState()
	{
		skill.SkillInit();
	}
	
	public override void ProcessLogic()
	{
		if(skill == null)
		{
			return;
		}
		skill.ProcessLogic();
	}
	
	public override void ProcessAnimEvent(SpriteAnimationEvent evt)
	{
		if(skill != null)
		{
			skill.ProcessAnimEvent(evt);
		}
        // The skill sees the event first; "SkillEnd" then returns the boss to MOVE.
        if (evt.stringParameter.Equals("SkillEnd"))
        {
            this.boss.ChangeState(BOSS_STATE.MOVE);
        }
	}
}

public class BossStateAttack : BossStateBase
{
	public BossStateAttack(BossBase _boss)
	{
		this.boss = _boss;
		state = BOSS_STATE.ATTACK;
	}
	
    int beforeAttackHp;
	public override void BeginState()
	{
		this.boss.AnimationPlay("Attack");
        beforeAttackHp = this.boss.HP;
	}
	
	public override void ProcessAnimEvent(SpriteAnimationEvent evt)
	{
		// Each "Attack" event in the attack clip sends one hit of boss.damage to attactTraget, the
		// object BossBase finds by the name "Fence".
		if(evt.stringParameter.Equals("Attack"))
		{
			MsgDamage damage = new MsgDamage();
			damage.m_DirectHarm = this.boss.damage;
			this.boss.attactTraget.SendMessage("MSG_Game", damage);//发送攻击消息
		}
	}
}

public class BossStateDie : BossStateBase
{
	public BossStateDie(BossBase _boss)
	{
        this.boss = _boss;
		state = BOSS_STATE.DIE;
	}
	
	public override void BeginState()
	{
		// Hides the HP bar; removal waits for the "Die" event below or for BossDieMonitor.
		this.boss.HpBar.gameObject.SetActive(false);
		this.boss.AnimationPlay("Dead");
	}
		
	public override void ProcessAnimEvent(SpriteAnimationEvent evt)
	{
		if (evt.stringParameter.Equals("Die"))
		{			
			this.boss.spriteAnimation.StopAll();
			EnemyManager.m_pInstance.BossDie(boss);
			this.boss.DestorySelf();
		}
	}
}

public class BossStateAction : BossStateBase
{
	public BossStateAction(BossBase _boss)
	{
		this.boss = _boss;
		this.state = BOSS_STATE.ACTION;
	}
}
