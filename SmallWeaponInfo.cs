using UnityEngine;
using System.Collections.Generic;
using EasyMotion2D;

/// <summary>
/// A small weapon slot on the skill-up and evolution screens: the weapon's picture, colour,
/// stars, frame, name, level and skill, or an empty frame when no weapon is in it.
/// </summary>
public class SmallWeaponInfo : MonoBehaviour
{
	//有武器时显示 / 空位时显示
	public GameObject obj_Info;
	public GameObject obj_Null;

	public GameObject obj_Weapon;
	public SpriteAnimation anim_Attribute;
	public List<GameObject> stars;
	public SpriteText text_Name;
	public SpriteText text_Level;
	public SpriteText text_SkillName;
	public SpriteText text_SkillLevel;

	public GameObject obj_GoldFrame;
	public GameObject obj_SilverFrame;
	public GameObject obj_CopperFrame;

	public void InitNullDetailInfo()
	{
		obj_Info.SetActive(false);
		obj_Null.SetActive(true);
		GameConstant.SetWeaponFrame(obj_GoldFrame, obj_SilverFrame, obj_CopperFrame, 0, true);
	}

	public void InitWeaponDetailInfo(Weapon _weapon)
	{
		obj_Null.SetActive(false);
		obj_Info.SetActive(true);

		GameConstant.SettingWeaponInfo(_weapon, anim_Attribute, obj_Weapon, stars, text_Level);
		GameConstant.SettingWeaponFrame(_weapon, obj_GoldFrame, obj_SilverFrame, obj_CopperFrame, text_Name);

		// 1-star weapons have no skill.
		if(_weapon.star < 2 || _weapon.skillinfo == null)
		{
			text_SkillName.Text = GlobalText.WeaponSkill_None;
			text_SkillLevel.Text = string.Empty;
		}
		else
		{
			GameConstant.GenericWeaponSkillDescript(_weapon, null, null, text_SkillName, text_SkillLevel, null, null, null, null);
		}
	}
}
