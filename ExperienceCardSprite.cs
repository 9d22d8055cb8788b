/*
 * Fills an experience card from a Weapon: GameConstant.SettingWeaponInfo gets the colour
 * animation, card object and star list, GameConstant.SetWeaponFrame gets the three frame objects
 * with the weapon's star count, and the detail-menu singleton sets the name prefix from the same
 * star count, so that singleton must exist first.
 */
using UnityEngine; using System.Collections; using System.Collections.Generic; using EasyMotion2D; public class ExperienceCardSprite : MonoBehaviour {
	
	public GameObject obj_Parent = null;
	
	public GameObject obj_Parent_Rarity = null;
	
	public GameObject obj_Parent_Frame = null;
	
	public GameObject obj_GoldFrame = null;
	
	public GameObject obj_SilverFrame = null;
	
	public GameObject obj_CopperFrame = null;
	
	public GameObject obj_ExperienceCard = null;
	
	public SpriteAnimation cardColor = null;
	
	public SpriteText text_Name = null;
	
	public List<GameObject> obj_Stars = null;
	
	public GameObject obj_ConstantNum = null;
	
	public void InitExperienceCard( Weapon _weapon )
	{
		
		// 設定武器的信息
		GameConstant.SettingWeaponInfo( _weapon,
									   cardColor,
									   obj_ExperienceCard,
									   obj_Stars,
									   null );
		
		// 設定武器框框
		GameConstant.SetWeaponFrame( obj_GoldFrame,
									 obj_SilverFrame,
									 obj_CopperFrame,
									 _weapon.star,
									 false);
		
		UIMenu_DetailWeaponInfo.singleton.SetEnergyCardPrefix(text_Name, _weapon.star, false);
		
	}
    	
}
