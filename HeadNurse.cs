/*
 * Healer boss driven by animation events and queued actions instead of the think coroutine. Init
 * walks it to x 240, then SearchEnemy heals if any boss is at or below half HP or the weakest
 * enemy is under half, and otherwise attacks. Attacks fire a line that sweeps to the fence. After
 * three attacks following a heal, or two ordinary attacks, it decides again, the latter first
 * changing row or stepping forward.
 */
using System.Collections;
using System.Collections.Generic;
using EasyMotion2D;
using UnityEngine;
/// <summary>
///护士长
/// </summary>
public class HeadNurse : BossBase 
{
	int attacktime1;
	int attacktime2;
	bool state;
	public GameObject linePoint;
	public override void Init ()
	{
		base.Init ();
		OverRideState(BOSS_STATE.ATTACK,new HeadNurseAttackState(this));
		OverRideState(BOSS_STATE.MOVE,new HeadNurseMoveState(this));
		ChangeState (BOSS_STATE.MOVE);
		skillList.Add (new HeadNurseHeal (this,null));
		BossSkillInit (bossinfo.skillinfo);
		BossActionMoveTo moveAction = new BossActionMoveTo (this);
		moveAction.SetDestination (new Vector2 (240, gameObject.transform.position.y), BossActionMoveTo.Dimension.ONE_D);
		
		BossCallbackAction callback = new BossCallbackAction (this,
			() => {
				ChangeState (BOSS_STATE.MOVE);
				SearchEnemy ();
			});
		ActionsEnqueue (moveAction);
		ActionsEnqueue (callback);
	}
	public override IEnumerator think (float thinkRate)
	{
		// Returning at once disables the base thinking loop, so decisions come only from
		// SearchEnemy and animation events.
		yield break;
		
	}
	IEnumerator ForwardOneSec()
	{
		ChangeState (BOSS_STATE.MOVE);
		yield return new WaitForSeconds (1.0f);
		SearchEnemy ();
	}
	public void SearchEnemy()
	{
		if (searchHalfHpEnemy ()) 
		{
			SetSkill (skillList[0]);
			attacktime1 = 0;
			state = true;
		}
		else
		{
			ChangeState (BOSS_STATE.ATTACK);
			state = false;
		}
	}
	public void ChangeRow()
	{
		AnimationPlay("Walk");
		int row = Random.Range(1,6);
		BossActionMoveTo actionMove = new BossActionMoveTo (this);
		actionMove.SetDestination(new Vector2(transform.position.x,Common.ENEMY_SPAWN_MIN_X + row*Common.ENEMY_SPAWN_ROW_WIDTH),
		                          BossActionMoveTo.Dimension.ONE_D);
		BossCallbackAction callback = new BossCallbackAction (this,
			() => {
				SearchEnemy();
			});
		ActionsEnqueue(actionMove);
		ActionsEnqueue(callback);
	}
	public bool searchHalfHpEnemy()
	{
		foreach (var boss in EnemyManager.m_pInstance.bossList) 
		{
			// The limit is truncated to an integer: with baseHP 101 it is 50.
			if (boss.HP <= (int)(0.5f*boss.baseHP))
			{
				return true;
			}
		}
		EnemyBase enemy = null;
		var enemyList = EnemyManager.m_pInstance.aliveEnemyList;
		if (enemyList.Count == 0)
		{
			return false;
		}
		// One bubble pass moves the lowest-HP enemy to the end of the shared aliveEnemyList,
		// reordering it in place; for HP 30, 10, 20 it leaves 30, 20, 10.
		for(int i = 0,max = enemyList.Count-1;i<max;i++)
		{
			if(enemyList[i].m_HP<enemyList[i+1].m_HP)
			{
				enemy = enemyList[i]; enemyList[i] = enemyList[i+1];enemyList[i+1] = enemy;
			}
		}
		enemy = enemyList[enemyList.Count-1];
		if (enemy.m_HP < 0.5f*enemy.m_BaseHP)
		{
			return true;
		}
		return false;
	}
	public override void OnAnimaEvent(SpriteAnimationEvent evt)
	{
		if (evt.stringParameter.Equals ("SkillEnd")) 
		{
			ChangeState(BOSS_STATE.ATTACK);
		}
		else if(evt.stringParameter.Equals("AttackEnd"))
		{
			// state is true while following a heal, so attacks count toward deciding again after
			// three; otherwise they count toward moving after two.
			if(state)
			{
				attacktime1++;
			}
			else
			{
				attacktime2++;
			}
			if(attacktime1>=3)
			{
				SearchEnemy();
			}
			if(attacktime2>=2)
			{
				attacktime2 = 0;
				// At or left of x 0 the boss always changes row rather than advancing.
				if(transform.position.x <= 0)
				{
					ChangeRow();
				}
				else if(Random.Range(0,2) == 0)
				{
					StartCoroutine(ForwardOneSec());
				}
				else
				{
					ChangeRow();
				}
			}
		}
		else
		{
			// SkillEnd and AttackEnd are handled above and never reach the base handler.
			base.OnAnimaEvent(evt);
		}
	}
	public void DrwaLine()
	{
		StartCoroutine (DrawLine (BulletManager.instance.CreateLine (),linePoint.transform.position));
	}
	IEnumerator DrawLine(SnipeLine _line,Vector3 _begin)
	{
		Vector3 po = _begin;
		Vector3 po2 = po;
		_line.gameObject.SetActive (true);
		// The 30-wide segment steps 25 left each fixed update until its left end passes FENCE_X -
		// 20; starting 100 right of that mark, it takes five steps.
		while (po.x >= Common.FENCE_X -20)
		{
			po.x -= 25;
			po2.x = po.x+30;
			_line.GetComponent<LineRenderer> ().SetPosition (0, po);
			_line.GetComponent<LineRenderer> ().SetPosition (1, po2);
			yield return new WaitForFixedUpdate ();
		}
		// The line is parked off screen and hidden before damage is dealt at the fence.
		_line.gameObject.transform.position = new Vector3 (-1000, -1000,0);
		_line.gameObject.SetActive (false);
		MsgDamage damageMsg = new MsgDamage();
		damageMsg.m_DirectHarm = damage;
		attactTraget.SendMessage("MSG_Game",damageMsg);
		EffectFactory.m_pInstance.CreateEffect (EFFECT_TYPE.Effect_Hited, new Vector3(Common.FENCE_X -20, _begin.y-15));

	}
}
