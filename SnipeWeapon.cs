/*
 * Implements a piercing hitscan rifle on top of WeaponBattle. Each shot spawns a visual bullet and
 * line, then one RaycastAll collects every collider along the aim. Each distinct target gets a
 * ShootHit coroutine delayed by its distance over bulletSpeed, so farther targets are hit later.
 * ShootHit scales damage down per pierced target through decRatio and sends one shared MsgSnipe to
 * the target with SendMessage.
 */
using UnityEngine;
using System.Collections;

public class SnipeWeapon : WeaponBattle {
	
	private SnipeBullet bullet;
	private BULLET_TYPE bulletType;
	private Vector3 attackDir;
	private Vector3 attackPosition;
	private Ray shootRay;
	private RaycastHit[] shootHit;
	private MsgSnipe message;
	private float bulletSpeed;
	private float hitDistance;
	private int shootCount;
	private float[] decRatio;
	private System.Collections.Generic.List< string> damageRecord;
	public bool isAttachDot;
	
	public override void InitData ()
	{
		base.InitData ();
		// Rarity 1 to 3 picks the bullet type; any other value uses Snipe_1.
		switch(weapon.rarity)
		{
		case 1:
			bulletType = BULLET_TYPE.Snipe_1;
			break;
		case 2:
			bulletType = BULLET_TYPE.Snipe_2;
			break;
		case 3:
			bulletType = BULLET_TYPE.Snipe_3;
			break;
		default:
			bulletType = BULLET_TYPE.Snipe_1;
			break;
		}
		
		// One message object serves every hit; ShootHit overwrites its fields before each send.
		message = new MsgSnipe ();
		message.color = weapon.Color;
		message.isFriend = isFriend;
		bulletSpeed = 4000f;
		decRatio = CombatData.m_pIns.snipeRatio;
		damageRecord = new System.Collections.Generic.List<string> ();
	}
	
	public override void UpdateProgress ()
	{
		base.UpdateProgress ();
		if(isButtonDown && shootTimer >= shootInterval && !isReload)
		{
			Shoot ();
		}
	}
	
	
	
	protected override void ShootAction()
	{
		// Restarts the pierce counter so this shot's first arriving hit gets decRatio[0].
		shootCount = 0;
		bullet = (SnipeBullet)BulletManager.instance.CreateBullet (bulletType);
		attackDir = dir;
		attackPosition = bulletOri.transform.position;
		attackPosition.z = 0;
		
		bullet.SetLine(BulletManager.instance.CreateLine(),attackPosition,weapon.Color);
		// The bullet gets dir before normalising; only the raycast, which starts at z 0, uses the
		// unit direction.
		bullet.SetAttribute(attackDir,weapon.Color,weapon.damage);
		bullet.transform.position = attackPosition;
		attackDir.Normalize();
		RayShoot();
	}
	
	private void RayShoot()
	{
		damageRecord.Clear ();
		shootHit = Physics.RaycastAll (attackPosition, attackDir, 800f, Camera.main.cullingMask);
		for(int i = 0; i < shootHit.Length; i++)
		{
			if(shootHit[i].transform.parent == null)
			{
				// Targets are keyed by root name: the collider's own name if it has no parent,
				// else the parent's. A body and head on one enemy are hit once per shot, whichever
				// RaycastAll lists first, since its results are unordered; ZombieShield children
				// are not recorded.
				if(damageRecord.Contains(shootHit[i].transform.name))
					continue;
				else
					damageRecord.Add(shootHit[i].transform.name);
			}
			else if(shootHit[i].transform.name != "ZombieShield")
			{
				if(damageRecord.Contains(shootHit[i].transform.parent.name))
					continue;
				else
					damageRecord.Add(shootHit[i].transform.parent.name);
			}
			
			hitDistance = Vector3.Distance(attackPosition,shootHit[i].transform.position);
			if(shootHit[i].transform.tag == "Enemy")
			{
				// Delay is distance over 4000 units per second: a target 400 units away is hit
				// after 0.1 s.
				StartCoroutine (ShootHit(shootHit[i], false, hitDistance/bulletSpeed));
			}
			else if(shootHit[i].transform.tag == "Head")
			{
				StartCoroutine (ShootHit(shootHit[i], true, hitDistance/bulletSpeed));			
			}
		}
	}
	
	private IEnumerator ShootHit(RaycastHit hit,bool isHeadShoot, float delay)
	{
		yield return new WaitForSeconds(delay);
		
		if(!hit.transform.gameObject.activeSelf)
		{
			yield break;
		}
		// Hits past the end of decRatio reuse its last ratio; with three ratios, the fourth and
		// later hits all use decRatio[2].
		if(shootCount > decRatio.Length - 1)
		{
			shootCount = decRatio.Length - 1;
		}
		message.damage = (int)((float)weapon.damage * decRatio[shootCount]);
		if(isHeadShoot)
		{
			message.isHeadShoot = true;
		}
		else
		{
			message.isHeadShoot = false;
		}
		message.hitCount = shootCount;
		shootCount ++;
		
		if(isAttachDot)
		{
			message.HashDotSkill = true;
			switch(weapon.star)
			{
			case 3:
				message.dotDamage = WeaponSkillConstant.dotDamage_3;
				message.dotDuration = WeaponSkillConstant.dotDuration_3;
				message.dotInterval = WeaponSkillConstant.dotInterval_3;
				break;
			case 4:
				message.dotDamage = WeaponSkillConstant.dotDamage_4;
				message.dotDuration = WeaponSkillConstant.dotDuration_4;
				message.dotInterval = WeaponSkillConstant.dotInterval_4;
				break;
			case 5:
				message.dotDamage = WeaponSkillConstant.dotDamage_5;
				message.dotDuration = WeaponSkillConstant.dotDuration_5;
				message.dotInterval = WeaponSkillConstant.dotInterval_5;
				break;
			}
		}
		else
		{
			message.HashDotSkill = false;
		}
		EffectFactory.m_pInstance.CreateBossEffect (EFFECT_TYPE.Effect_SnipeHit,hit.point);
		hit.transform.SendMessage ("MSG_Game",message);
	}
	
	protected override void Recoil ()
	{
		if(weapon.WeaponName == WEAPON_NAME.Barrett)
		{
			character.Recoil (recoilRotationRate, recoilRotationDuration, -25f);
		}
		else
		{
			character.Recoil (recoilRotationRate, recoilRotationDuration, -10f);
		}
	}
}
