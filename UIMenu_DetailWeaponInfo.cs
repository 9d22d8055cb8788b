using UnityEngine;
using System.Collections.Generic;
using EasyMotion2D;

/// <summary>
/// The detail panel of one weapon (name with its star qualifier, stars, frame, level, attack, rate,
/// capacity, max level, skill) or of one material (name, description, where it drops). It also
/// writes the star qualifier before weapon and energy card names on the cards elsewhere.
/// </summary>
public class UIMenu_DetailWeaponInfo : MonoBehaviour
{
	public static UIMenu_DetailWeaponInfo singleton;

	public GameObject obj_InfoPlane;
	//武器独有的部分（属性、技能）和素材独有的部分（描述、来源）
	public GameObject obj_WeaponInfo;
	public GameObject obj_MaterialInfo;

	//共用
	public SpriteText text_Name;
	public List<GameObject> stars;
	public GameObject obj_GoldFrame;
	public GameObject obj_SilverFrame;
	public GameObject obj_CopperFrame;

	//武器
	public GameObject obj_Weapon;
	public SpriteAnimation anim_Attribute;
	public SpriteText text_Level;
	public SpriteText text_Attack;
	public SpriteText text_Rate;
	public SpriteText text_Capacity;
	public SpriteText text_MaxLV;
	public SpriteText text_Describe;
	public GameObject obj_Lock;

	//技能
	public SpriteText text_SkillType;
	public SpriteText text_SkillDescript;
	public SpriteText text_SkillName;
	public SpriteText text_SkillLevel;
	public SpriteText text_SkillAngry;
	public SpriteText text_SkillAngryBG;
	public SpriteText text_SkillCD;
	public SpriteText text_SkillCDBG;
	//技能升级成功、失败动画
	public SpriteAnimation skillLvup;

	//素材
	public SpriteAnimation anim_Material;
	public SpriteText text_MaterialDescribe;
	public SpriteText text_DropDescription;

	void Awake()
	{
		singleton = this;
	}

	/// <summary>
	/// _isShowLock shows the lock mark of a locked package weapon; weapons from elsewhere pass
	/// false.
	/// </summary>
	public void DisplayDetailInfo(Weapon _weapon, bool _isShowLock)
	{
		obj_InfoPlane.SetActive(true);
		obj_WeaponInfo.SetActive(true);
		obj_MaterialInfo.SetActive(false);

		GameConstant.SettingWeaponInfo(_weapon, anim_Attribute, obj_Weapon, stars, text_Level);
		GameConstant.SettingWeaponFrame(_weapon, obj_GoldFrame, obj_SilverFrame, obj_CopperFrame, text_Name);
		if(_weapon.isExpCard)
		{
			text_Name.Text = string.Empty;
			SetEnergyCardPrefix(text_Name, _weapon.star, true);
		}
		GameConstant.SettingWeaponAttribute(_weapon, text_Attack, text_Rate, text_Capacity, text_MaxLV);
		text_Describe.Text = _weapon.describe;
		DisplaySkill(_weapon);
		obj_Lock.SetActive(_isShowLock && _weapon.locked == 1);
	}

	/// <summary>
	/// After a successful skill upgrade: the package weapon (_newWeapon) takes the skill level one
	/// above the copy taken before the request (_oldWeapon), which the caller then saves, and the
	/// panel, still showing the old weapon, shows the upgraded skill.
	/// </summary>
	public void AfterSkillUpInfo(Weapon _oldWeapon, Weapon _newWeapon)
	{
		_newWeapon.SkillLevel = _oldWeapon.SkillLevel + 1;
		DisplaySkill(_newWeapon);
	}

	public void DisplayMaterialDeatilInfo(MaterialBase _material)
	{
		obj_InfoPlane.SetActive(true);
		obj_WeaponInfo.SetActive(false);
		obj_MaterialInfo.SetActive(true);
		obj_Lock.SetActive(false);

		text_Name.Text = _material.name;
		text_MaterialDescribe.Text = _material.describe;
		text_DropDescription.Text = _material.dropDescription;
		GameConstant.SetWeaponFrame(obj_GoldFrame, obj_SilverFrame, obj_CopperFrame, _material.star);
		for(int i = 0; i < stars.Count; i++)
		{
			stars[i].SetActive(i < _material.star);
		}
		MaterialManager.instacne.CreateMaterial(anim_Material, new Vector3(0.45f, 0.45f, 1), _material);
	}

	public void HiddDetailInfo()
	{
		obj_InfoPlane.SetActive(false);
	}

	public void HideWeaponLock()
	{
		obj_Lock.SetActive(false);
	}

	/// <summary>
	/// Appends the star qualifier (制式, 改良, 精密) to _text. The qualifier counts down from the
	/// weapon's top star: 5 for most, 3 for Magnum and 4 for Desert_Eagle, so a 3-star Magnum is 精密
	/// and a 1- or 2-star rifle has none. _isColor colours the text by star, _isNewLine breaks the
	/// line after the qualifier.
	/// </summary>
	public void SetWeaponNamePrefix(SpriteText _text, WEAPON_NAME _weaponName, int _star, bool _isColor, bool _isNewLine)
	{
		int maxStar = 5;
		if(_weaponName == WEAPON_NAME.Magnum)
			maxStar = 3;
		else if(_weaponName == WEAPON_NAME.Desert_Eagle)
			maxStar = 4;

		string prefix = string.Empty;
		switch(_star + 5 - maxStar)
		{
			case 3: prefix = GlobalText.WeaponName_3Star; break;
			case 4: prefix = GlobalText.WeaponName_4Star; break;
			case 5: prefix = GlobalText.WeaponName_5Star; break;
		}
		if(_isNewLine && prefix != string.Empty)
			prefix += "\n";
		_text.Text += prefix;

		if(_isColor)
			_text.SetColor(GetStarColor(_star));
	}

	/// <summary>
	/// Energy cards are named by star alone, from 能量石碎片 (1 star) to 能量魔方 (5 stars).
	/// </summary>
	public void SetEnergyCardPrefix(SpriteText _text, int _star, bool _isColor)
	{
		string[] names = { GlobalText.EnergyCard_1Star, GlobalText.EnergyCard_2Star, GlobalText.EnergyCard_3Star,
			GlobalText.EnergyCard_4Star, GlobalText.EnergyCard_5Star };
		_text.Text += names[_star - 1];

		if(_isColor)
			_text.SetColor(GetStarColor(_star));
	}

	//没有技能（1星武器）时只显示"无技能"
	private void DisplaySkill(Weapon _weapon)
	{
		if(_weapon.star < 2 || _weapon.skillinfo == null)
		{
			SpriteText[] texts = { text_SkillType, text_SkillDescript, text_SkillLevel, text_SkillAngry, text_SkillAngryBG, text_SkillCD, text_SkillCDBG };
			foreach(SpriteText text in texts)
			{
				text.Text = string.Empty;
			}
			text_SkillName.Text = GlobalText.WeaponSkill_None;
			return;
		}
		GameConstant.GenericWeaponSkillDescript(_weapon, text_SkillType, text_SkillDescript, text_SkillName, text_SkillLevel,
			text_SkillAngry, text_SkillAngryBG, text_SkillCD, text_SkillCDBG);
	}

	//与武器框一致：1、2星铜，3星银，4、5星金
	private Color GetStarColor(int _star)
	{
		if(_star >= 4)
			return Color.yellow;
		if(_star == 3)
			return Color.green;
		return Color.white;
	}
}
