/*
 * A boss that walks to x 240 and then summons zombie waves until it dies. It returns to x 240
 * after skill damage, and its walk steps shake the camera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;
#pragma warning disable 414
#pragma warning disable 108
public class FatFather : BossBase
{
	public new Animation shake;

	public override void Init()
	{
		// base.Init enters the default MOVE and starts thinking. The override move state then
		// replaces it, and MOVE is entered again so that its BeginState runs.
		base.Init();
        this.skillList.Add(new FatFatherThrowSkill(this, null));
        this.skillList.Add(new FatFatherCollideSkill(this, null));
		// bossinfo.skillinfo must hold exactly two entries in this order, or BossSkillInit applies
		// none.
		this.BossSkillInit(this.bossinfo.skillinfo);
		this.OverRideState(BOSS_STATE.MOVE, new FatFatherMove(this));
		this.ChangeState(BOSS_STATE.MOVE);
		BossActionMoveTo moveto = new BossActionMoveTo(this);
		// The callback is queued after the move, so zombies are called only after the move action
		// finishes.
		BossCallbackAction call = new BossCallbackAction(this, new EventCallBack(() => {this.StartCoroutine(CallZombie());}));
		moveto.SetDestination(new Vector2(240,base.gameObject.transform.position.y), 1);
		this.ActionsEnqueue(moveto);
		this.ActionsEnqueue(call);
		 
        GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
        shake = camera.GetComponent<Animation>();
    }

	public override void MSG_Game(MessageBase _message)
	{
		base.MSG_Game(_message);
        if (_message.m_MsgType == MESSAGE_TYPE.MSG_SKILL_ICE || _message.m_MsgType == MESSAGE_TYPE.MSG_SKILL_THUNDER || _message.m_MsgType == MESSAGE_TYPE.MSG_ITEM_FIREBOMB)
        {
            if (HP >= 0)
            {
                // Any position off the exact x 240 queues a move back there.
                if (this.transform.position.x != 240)
                {
                    BossActionMoveTo moveRight = new BossActionMoveTo(this);
                    moveRight.SetDestination(new Vector2(240f, gameObject.transform.position.y), 3);                    
                    this.ActionsEnqueue(moveRight);
                }                
            }
        }
	}

    public override void OnAnimaEvent(SpriteAnimationEvent evt)
    {
        if (evt.stringParameter.Equals("Walk"))
        {
            shake.Play("CameraShakeV");
            SoundController.m_pIns.PlaySoundByName("BuFa");
        }
        base.OnAnimaEvent(evt);
    }

	public override void ReleaseSkill()
	{
		base.ReleaseSkill();
		ShowReleaseAnim();
	}

    /// <summary>
	/// 呼唤僵尸
	/// </summary>
	IEnumerator CallZombie()
	{
		// The first skill info must be a FatFatherThrowInfo.
		FatFatherThrowInfo skillinfo = (FatFatherThrowInfo)bossinfo.skillinfo[0];		
		// The tag becomes "InDeadList" on death, which ends the waves; a count of zero spawns
		// nothing.
		while(this.tag == "Enemy" && skillinfo.callZombieCount > 0)
		{
			for(int i = 0, e = skillinfo.callZombieCount; i < e; ++i)
			{
				// Colour is random among values 1 to 3. Rows start past half the wave size; e.g. a
				// count of 3 uses rows 2, 3 and 4.
				EnemyInfomation info = new EnemyInfomation(skillinfo.callZombieType,(WEAPON_COLOR)(UnityEngine.Random.Range(1, 4)), i % 5, 1);
				info.postionX = Common.FENCE_X + 100; //出现在护栏在右边100的位置
				info.row = i + e / 2 + 1;
				info.hp = skillinfo.callZombieHp;
				info.speed = skillinfo.callZombieSpeed;
				info.isSummon = true;
				EnemyManager.m_pInstance.CreateEnemy(info);
			}
			
			yield return new WaitForSeconds(skillinfo.interval);
		}
	}
	

}
