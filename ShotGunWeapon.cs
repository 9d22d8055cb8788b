/*
 * Fires shotgun and laser shots as instant hits with no projectile. Each shot walks hurricane
 * objects first, then enemies ordered by x, and sends a damage message to each one tagged Enemy
 * that lies inside an aim cone, until a per-shot hit cap is reached. Damage is split into three
 * distance bands, marked off by two reference points on the character. InitData sets once whether
 * laser skill info rides along with the message. Recoil and ShowFireAnim add the camera shake, the
 * kickback and the muzzle effect.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ShotGunWeapon : WeaponBattle
{
	private MsgShotgun kInfo;
	private List<GameObject> beAttacker;
	private int m_Attack;

	
	public bool userOwnFire;//区别与npc
	
	private Vector3 EnemyDir;
	private GameObject temp;
	
	private int hitNumber;

	public float shotGunRecoil;
	public bool screenShake;
	
	//当前武器是否发送技能信息
	private bool isSendSkillMsg;

	public override void InitData()
	{
		base.InitData();

		// The flag is set only here, so swapping the weapon's name needs another InitData call.
		if (this.weapon.WeaponName == WEAPON_NAME.Laser)
		{
			this.isSendSkillMsg = true;
		}
		else
		{
			this.isSendSkillMsg = false;
		}
	}

	public override void UpdateProgress()
	{
		base.UpdateProgress();

		if (isButtonDown&&shootTimer >= shootInterval&&!isReload)
		{
			Shoot();
		}
	}

	protected override void ShootAction()
	{
		ShotgunShoot();
	}
	
	protected void ShotgunShoot()
	{
		//获得当前所有的敌人
		beAttacker = EnemyManager.m_pInstance.allEnemys;
		hitNumber = 0;
		int hitMaxNumber = CombatData.m_pIns.ShotgunHitNumber;
		int divideNumber = hitMaxNumber;

		// The loop runs only as many bubble passes as there are possible hits. With 5 enemies and
		// a cap of 3, the three lowest-x enemies end up first in ascending order, and the other
		// two stay unsorted.
		if(beAttacker.Count < hitMaxNumber)
			divideNumber = beAttacker.Count;
		//根据敌人距离我的距离进行排序
		for(int j=0; j<divideNumber;j++)
		{
			for(int i=beAttacker.Count-1; i>j;i--)
			{
				if(beAttacker[i].transform.position.x<beAttacker[i-1].transform.position.x)
				{
					temp = beAttacker[i-1];
					beAttacker[i-1] = beAttacker[i];
					beAttacker[i] = temp;
				}
			}
		}

		try
		{
			// Hurricanes use up the hit budget before any enemy does. The return ends the whole
			// shot, and the empty catch ignores any exception from this loop, so enemies are still
			// processed.
			foreach(GameObject obj in BattleRunningData.instance.birdHurricanes)
			{
				if(hitNumber >= hitMaxNumber)
					return;
				SendMessageToObj(obj);
			}
		}
		catch{}
		
		// hitNumber only grows when a message is actually sent, so objects rejected by tag or
		// angle do not count toward the cap.
		foreach(GameObject obj in beAttacker)
		{
			if(hitNumber >= hitMaxNumber)
				return;
			SendMessageToObj(obj);
		}

	}

	private void SendMessageToObj(GameObject g)
	{
	    // Inside the P1 radius the target takes full damage, between P1 and P2 half, and beyond P2
	    // a tenth. With damage 100 that is 100, 50 or 10. A target exactly on either radius falls
	    // in no band and gets nothing.
	    if(Vector3.Distance(g.transform.position, character.Position_Charactor.position) <
			Vector3.Distance(character.Position_Charactor.position, character.Position_ShotgunP1.position))
		   {
		           CreateShotgunMessage(g, false, 1);
		   }
		if(Vector3.Distance(g.transform.position, character.Position_Charactor.position) > 
			Vector3.Distance(character.Position_Charactor.position, character.Position_ShotgunP1.position)
			&&Vector3.Distance(g.transform.position, character.Position_Charactor.position) < 
			Vector3.Distance(character.Position_Charactor.position, character.Position_ShotgunP2.position))
		 {
			CreateShotgunMessage(g, true, 2);
		 }
		if(Vector3.Distance(g.transform.position, character.Position_Charactor.position) > 
			Vector3.Distance(character.Position_Charactor.position, character.Position_ShotgunP2.position))
		 {
			CreateShotgunMessage(g, true, 10);
		 }
	}
	
	private void CreateShotgunMessage(GameObject _object, bool _isfar, int _coefficient)
	{
		Vector3 tempDir = dir;
		kInfo = new MsgShotgun();
		kInfo.color = weapon.Color;
		kInfo.isFriend = isFriend;
		kInfo.isHeadShot = false;
		kInfo.isFar = _isfar;
		
		// Damage is truncated to int before dividing: 25.7 becomes 25, and the middle band then
		// gives 12.
		m_Attack = (int)weapon.damage;
		m_Attack /= _coefficient;
		kInfo.damege = m_Attack;
		
		// Direction runs from the character to the target in the xy plane, with y raised by
		// ShotgunOffest so the cone test aims a little higher or lower.
		EnemyDir = new Vector3(_object.transform.position.x - character.Position_Charactor.transform.position.x,
	    	                           _object.transform.position.y - character.Position_Charactor.transform.position.y + CombatData.m_pIns.ShotgunOffest,
		                           0);
		EnemyDir = EnemyDir.normalized;
		
		// Range(0, 100) on ints yields 0–99, so the probability acts as a percent: 30 means 30%
		// headshots.
		int random = UnityEngine.Random.Range(0, 100);

		if(random < CombatData.m_pIns.ShotgunHeadshotProbability)
			kInfo.isHeadShot = true;
		else
			kInfo.isHeadShot = false;

		if(this.isSendSkillMsg)
		{
			kInfo.skillinfo = weapon.skillinfo;
		}
		if(this.weapon.WeaponName == WEAPON_NAME.Laser)
		{
			kInfo.isLaser = true;
		}
		else
		{
			kInfo.isLaser = false;
		}
		// Vector3.Angle is unsigned, so ShotgunAngle is the cone half-width on each side of the
		// aim. Only objects tagged Enemy are messaged.
		if(_object.tag == "Enemy" && Vector3.Angle(tempDir.normalized, EnemyDir) < CombatData.m_pIns.ShotgunAngle)
		{
			_object.SendMessage("MSG_Game", kInfo);
			hitNumber++;
		}
	}
	
	protected override void Recoil()
	{
		// Shake is only for non-friend weapons with screenShake on. It needs an Animation
		// component holding that clip on the main camera.
		if(!isFriend && screenShake)
			Camera.main.gameObject.GetComponent<Animation>().Play("ShotGunAnim");
		
		character.Recoil(recoilRotationRate, recoilRotationDuration , -this.shotGunRecoil);
	}
	
	protected override void ShowFireAnim()
	{
		if (this.weapon.WeaponName == WEAPON_NAME.Laser)
		{
			GameObject obj = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Shotgun2, this.bulletOri.transform.position, weapon.Color);

			// Vector3.Angle returns 0–180, so the angle is negated for downward aim to get a
			// signed z rotation. Aim (0,-1) gives -90.
			float angle = Vector3.Angle(new Vector3(1,0,0), dir);
			if(dir.y<0)
				angle = -angle;
			Quaternion temp = Quaternion.AngleAxis(angle, Vector3.forward);
			obj.transform.rotation = temp;
		}
		else
		{
			GameObject obj = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Shotgun, this.bulletOri.transform.position, weapon.Color);

			float angle = Vector3.Angle(new Vector3(1,0,0), dir);
			if(dir.y<0)
				angle = -angle;
			Quaternion temp = Quaternion.AngleAxis(angle, Vector3.forward);
			obj.transform.rotation = temp;
		}
	}
}
