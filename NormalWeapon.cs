/*
 * Fires one bullet per shot for rifles, handguns, machine guns and sub machine guns, and widens
 * the vertical spread the longer the trigger is held. InitData picks a recoil cap from the weapon
 * type and a bullet kind from the type and rarity. UpdateProgress raises a recoil counter and
 * calls Shoot each time the base timer, button and reload state allow it. ShootAction spawns the
 * bullet and tilts its direction by GetBulletOffset, which reads that counter. Releasing the left
 * mouse button sets the counter back to zero.
 */
using System;
using UnityEngine;

public class NormalWeapon : WeaponBattle 
{
	private int recoilValue;
	private RecoilType recoilType;
	private BulletBase bullet;
	private Vector3 attackDir;
	private int MaxRecoil;
	private Vector3 attackPosition;
	private BULLET_TYPE bulletType;
	
	public override void InitData()
	{
		base.InitData ();
		// Types not listed here leave MaxRecoil as it was, which is 0 on a fresh instance.
		if (weapon.weaponType == WEAPON_TYPE.Assault_Rifles)
			MaxRecoil = 10;
		else if (weapon.weaponType == WEAPON_TYPE.Handguns)
			MaxRecoil = 5;
		else  if (weapon.weaponType == WEAPON_TYPE.Light_Machine_Guns)
			MaxRecoil = 20;
		else if (weapon.weaponType == WEAPON_TYPE.Sub_Machine_Guns)
			MaxRecoil = 5;
		// Rarity 1 to 3 maps to its own bullet tier; any other rarity, including 0, uses tier 3.
		if (weapon.weaponType == WEAPON_TYPE.Handguns)
		{
			switch (weapon.rarity)
			{
			case 1:
				 bulletType = BULLET_TYPE.Pistol_1;
				break;
			case 2:
				 bulletType = BULLET_TYPE.Pistol_2;
				break;
			case 3:
				 bulletType = BULLET_TYPE.Pistol_3;
				break;
			default:
				bulletType = BULLET_TYPE.Pistol_3;
				break;
			}
		}
		else 
		{
			switch (weapon.rarity)
			{
			case 1:
				bulletType = BULLET_TYPE.Normal_1;
				break;
			case 2:
				bulletType = BULLET_TYPE.Normal_2;
				break;
			case 3:
				bulletType = BULLET_TYPE.Normal_3;
				break;
			default:
				bulletType = BULLET_TYPE.Normal_3;
				break;
			}
		}
	}
	
	public override void UpdateProgress()
	{
		base.UpdateProgress();

		if (isButtonDown&&shootTimer >= shootInterval&&!isReload)
		{
			// The counter can go one past the cap: a rifle with cap 10 reaches 11 (Large band),
			// and a handgun with cap 5 reaches 6 (Normal band).
			if(recoilValue <= MaxRecoil)
				recoilValue ++;
			Shoot();
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			recoilValue = 0;
		}
	}
	
	protected override void ShootAction()
	{
		bullet = BulletManager.instance.CreateBullet(bulletType);
		attackDir = this.dir;
		// The offset goes only into y and the vector is not renormalized, so a larger offset gives
		// a steeper shot.
		attackDir.y += GetBulletOffset ();
		attackPosition = bulletOri.transform.position;
		// Zeroing z puts the bullet on the z = 0 plane whatever the muzzle depth is.
		attackPosition.z = 0;
		bullet.SetAttribute(attackDir ,weapon.Color, weapon.damage);
		bullet.transform.position = attackPosition;
		
		if (isFriend)
		{
			bullet.SetFriend();
		}
	}
	
	protected float GetBulletOffset()
	{
		// The bands are 0 for None, 1–5 for Small, 6–10 for Normal and 11 or more for Large. The
		// enum value indexes the min and max arrays, so each needs an entry for every RecoilType.
		if (recoilValue == 0)
			recoilType = RecoilType.None;
		else if (recoilValue >=1 && recoilValue <= 5)
			recoilType = RecoilType.Small;
		else if (recoilValue >=6&& recoilValue <= 10)
			recoilType = RecoilType.Normal;
		else
			recoilType = RecoilType.Large;
		
		float temp = UnityEngine.Random.Range(CharactorAnimation.m_pIns.recoilParameter_Min[(int)recoilType],
		                                           CharactorAnimation.m_pIns.recoilParameter_Max[(int)recoilType]);
		// The sign flips on about 40% of shots, because Random.value is above 0.6 with that
		// chance.
		if (UnityEngine.Random.value > 0.6f)
			temp = -temp;
		return temp;
	}
}
