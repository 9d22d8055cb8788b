/*
 * A shielded enemy that keeps a ZombieShield in step with itself. Init turns the shield on, sets
 * its draw depth and its state. The overrides pass attributes, animation, stun, resume and
 * game-over to the shield. Shotgun hits are split between the body and the shield while the shield
 * is active.
 */
using UnityEngine;
using System.Collections;

public class EnemyZombie03 : EnemyBase 
{
	public EasyMotion2D.Sprite[] chanageSprite_07;
	public EasyMotion2D.Sprite[] chanageSprite_11;
	public ZombieShield shield;
	bool isChangeEquip = false;
	bool isChange = false;
	public override void Init()
	{
		// EnemyName is set before the null check, so it is set even when Init returns early.
		EnemyName = "Zombie3_";
		if( GameRunningData.m_pIns == null )
			return;
		m_WaitingTime = 3.0f;
		m_AttackDistance = 0.0f;
		m_AttackDistancesNear = 0.0f;
		m_MoveType = MOVE_TYPE.MOVE_LINE;
		m_ShadowPositionY = 35.0f;
		Relogic();

		shield.gameObject.SetActive(true);
		shield.SetRenderDepth(GetPositionDepth());
		spriteAnimation.Play();
		CheckEnemyType();
	}

	public override void EnemyDead()
	{
		base.EnemyDead();
		if(shield.gameObject.activeSelf)
		{
			shield.MasterDied(transform.localScale);
			// The effect variant matches CheckEnemyType: 4 for types 07 and 11, otherwise the
			// enemy's color as an int.
			int p = 1;
			if(type == ENEMY_TYPE.ENEMY_ZOMBIE_07)
			{
				p = 4;
			}
			else if(type == ENEMY_TYPE.ENEMY_ZOMBIE_11)
			{
				p = 4;
			}
			else
			{
				p = (int)color;
			}
			EffectFactory.m_pInstance.PlayShieldDead(transform.position, transform.localScale, p, this.spriteRenderer.depth - 1);
		}
	}
	
	public override void EnemyGameOver()
	{
		base.EnemyGameOver();
		shield.spriteAnimation.Stop();
	}

	public override void ResumeEnemyAnim()
	{
		base.ResumeEnemyAnim();
		shield.spriteAnimation.Play();
	}

	protected override void BeenThunderAttack()
	{
		base.BeenThunderAttack ();
		shield.PlayAnim("Walk");
		// Playing Walk and then pausing it freezes the shield on its walk pose during the thunder
		// stun.
		shield.spriteAnimation.Pause("ZombieShield_Walk");
	}

	protected override void ResumeFormStun ()
	{
		base.ResumeFormStun ();
		shield.PlayAnim("Walk");
	}

	private void CheckEnemyType()
	{
		if(type == ENEMY_TYPE.ENEMY_ZOMBIE_07)
		{
			shield.ChangeShieldState(4);
		}
		else if(type == ENEMY_TYPE.ENEMY_ZOMBIE_11)
		{
			shield.ChangeShieldState(4);
		}
		else
		{
			shield.ChangeShieldState((int)color);
		}
	}

	public override void SetAttribute (EnemyInfomation _info)
	{
		base.SetAttribute (_info);
		
		shield.SetAttribute(_info.hp, _info.color, _info.enemyType);
	}
	
	public override void ChangeState(ENEMY_STATE InState)
	{
		base.ChangeState (InState);
		
		if( InState == ENEMY_STATE.ENEMY_MOVE )
		{
			shield.PlayAnim("Walk");
		}
	}
	/// <summary>
	/// This does not call the base method; it only plays the shield's attack animation.
	/// </summary>
	public override void PrepareAttack ()
	{
		shield.PlayAnim("Attack");
	}

	public override void BeShotByShotgun (MessageBase message)
	{
		if(shield.gameObject.activeSelf && shield.tag == "Enemy")
		{
			// Range(0, 9) gives 0 to 8, so 4 of 9 hits reach the body. The rest go to the shield
			// and may knock back a near, unslowed and unstunned enemy.
			if(Random.Range(0,9) <= 3)
			{
				base.BeShotByShotgun(message);
			}
			else
			{
				shield.MSG_Game(message);
				if(!((MsgShotgun)message).isFar && !bSlowDown && !bStun && CombatData.m_pIns.repelTime > 0)
				{
					JiTui(true);
				}
			}
		}
		else
		{
			base.BeShotByShotgun(message);
		}
	}

	public void Flury()
	{
		StartCoroutine(FluryAnim());
	}

	IEnumerator FluryAnim()
	{
		// The color alternates green and yellow for five 0.15-second steps, about 0.75 s in all.
		for(int i = 0 ; i < 5 ; i ++)
		{
			if(i % 2 == 0)
			{
				spriteRenderer.color = Color.green;
			}
			else
			{
				spriteRenderer.color = Color.yellow;
			}
			yield return new WaitForSeconds(0.15f);
		}


		spriteRenderer.color = Color.white;

		// Growth compounds: two calls give a scale factor of 1.1025.
		transform.localScale *= 1.05f;

	}
}
