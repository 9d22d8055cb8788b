/*
 * Boss whose shield object mirrors its animations and soaks most shotgun hits. The ExposeBegin and
 * ExposeEnd events shift the shield collider and open or close a window in which every shotgun hit
 * reaches the boss.
 */
using EasyMotion2D;
using UnityEngine;
/// <summary>
/// 盾牌指挥官
/// </summary>
public class ShieldCommander : BossBase
{
	public ZombieShield shield;
	bool beShotGunAttack;
	public override void Init ()
	{
		base.Init ();
		RefreshDepth ();
		attackDistance = 10;
		shield.SetAttribute((bossinfo.skillinfo[0] as ShieldCommanderInfo).sheildHp, bossinfo.color,ENEMY_TYPE.ENEMY_BASE);
		shield.SetRenderDepth (spriteRenderer.depth);
	}
	public override void ChangeState(BOSS_STATE _state) 
	{
		base.ChangeState (_state);
		switch (_state)
		{
		case BOSS_STATE.MOVE:
			shield.PlayAnim("Walk");
			break;
		case BOSS_STATE.ATTACK:
			shield.PlayAnim("Attack");
			break;
		case BOSS_STATE.DIE:
			// The shield plays its death only if it is still active, and it is handed the boss's
			// scale first.
			if (shield.gameObject.activeSelf) 
			{
				shield.MasterDied(transform.localScale);
				shield.PlayAnim("Dead");
			}
			break;
		}
	}
	public override void OnAnimaEvent (SpriteAnimationEvent evt)
	{
		base.OnAnimaEvent (evt);
		if (evt.stringParameter.Equals ("ExposeBegin")) 
		{
			shield.MoveBoxCollider (-20);
			beShotGunAttack = true;
		}
		else if (evt.stringParameter.Equals ("ExposeEnd"))
		{
			shield.MoveBoxCollider (20);
			beShotGunAttack = false;
		}
	}
	public override void BeShotGunAttack (MsgShotgun msg)
	{
		if (beShotGunAttack) 
		{
			base.BeShotGunAttack(msg);
		}
		else if (Random.Range (0, 10) <= 7) 
		{
			shield.MSG_Game(msg);
		} 
		else 
		{
			base.BeShotGunAttack(msg);
		}
	}
	
}
