/*
 * Friend character that takes its weapons from WeaponManager and fires automatically.
 */
using UnityEngine;
using ChooseWeapon.Constant;

public class Character_Friend : CharacterBase {
	
	private void PreInit()
	{
        // Weapons must be assigned before InitInBase mounts them and picks currentWeapon;
        // auto-shoot is enabled afterwards, once currentWeapon exists.
        currentEquipWeapons = weaponManager.InitFriendWeapon();
		GameRunningData.m_pIns.Object_Friend  = gameObject;
		InitInBase();
        currentWeapon.SetAutoShoot(true);
	}

    public void PlayBuffAnimation(int _index)
    {
        buffAnimation.StopAll();
        switch (_index)
        {
            case 1:
                buffAnimation.Play("ReleaseSkill_Fire");
                break;
            case 2:
                buffAnimation.Play("ReleaseSkill_Ice");
                break;
            case 3:
                buffAnimation.Play("ReleaseSkill_Thunder");
                break;
            default:
                break;
        }
    }
}
