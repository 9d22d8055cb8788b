/*
 * Fills one weapon card in the menu lists and shows an experience card prefab instead when the
 * weapon is one. Init(string, Weapon) stores the index and weapon, then does the shared setup:
 * name, stat bars, stars and frame. The WayToWeaponList overloads then run InitSomeObj, which
 * resets badges such as lock, equipped, skill level and info button, then applies per-screen
 * extras. InitStrength and DiaplayEquipmentWeapon first call ActivateParentObj to reset the CP
 * panel and then switch on the parts that apply. Buttons reach the Invoke_ methods through a
 * name-and-argument string. The string index is parsed to an int to address the package's weapons
 * and equip list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using EasyMotion2D;
public class WeaponSpirit : DisplaySpirit
{
	[HideInInspector]
	public Weapon weapon; 
	[HideInInspector]
	public bool isEquip; // 外面控制显示"BeEquip Pic"

	[HideInInspector]
	public int style;
	[HideInInspector]
	public bool isSelected;
	/// <summary>
	/// Read only by InitStrength to show the big mask and selecting text.
	/// </summary>
	public bool isBaseSelect;	//判断基础武器是否已经被选了。

	public GameObject weaponSprite;
	public SpriteText weaponName;
	public SpriteText friendName;
	public SpriteText text_Level;
	public SpriteText text_WeaponSkillLevel;

	public List<GameObject> stars;
	public UIProgressBar attack;
	public UIProgressBar rate;
	public UIProgressBar capacity;

	//朋友名称和武器名称分隔了以后重新加进来的属性
	public SpriteText title_BG_Attack;
	public SpriteText title_BG_Rate;
	public SpriteText title_BG_Capacity;

	public UIButton		  weaponBorder;
	public SpriteAnimation weaponColor;
	public UIButton mask;
	public UIButton btnInfo;
	public GameObject weaponTexture;
	public List<GameObject> frameColor;

	public GameObject friendPic;		//"朋友标签"--找朋友
	public SpriteText friendValue;
	public FriendInfo friendInfo = new FriendInfo();

	public GameObject selectPic;
	
	public GameObject lockPic;
	public GameObject unlockPic;
	public GameObject beEquipPic;
	public GameObject obj_EquipParent;

	public GameObject obj_Parent_CPFrame;
	public GameObject obj_Parent_EnoughCP;
	public GameObject obj_Parent_Selecting;
	public GameObject obj_Parent_UnenoughCP;
	public UIButton obj_SelectingBtn;
	public GameObject obj_SelectingText;
	public GameObject obj_SelectedText;
	public SpriteText text_CP;
	public GameObject obj_LittleCP;
	public GameObject obj_EnoughCP;
	public GameObject obj_BigMask;
	public GameObject obj_GoldCP;
	public GameObject obj_SilverCP;
	public GameObject obj_CopperCP;

	public GameObject obj_WeaponCard;
	public GameObject obj_ExperienceCard;
	public ExperienceCardSprite experienceCardScript;
	public GameObject pre_ExpCard;

	/// <summary>
	/// Slot number from UIMenu_Equip, compared against 1, 2 and 3 in DiaplayEquipmentWeapon.
	/// </summary>
	private int curSelectWeaponIndex;

	private Weapon realWeapon;
	
	//添加佣兵显示界面判断
	public GameObject obj_LansquenetParent;
	public GameObject obj_Free;
	public GameObject obj_NoneFree;
	public SpriteText lansCoinText;
	public SpriteText lansGemText;
	public SpriteText fightText;

	/// <summary>
	/// Sets index and weapon first because the parameterless Init reads both.
	/// </summary>
	public void Init(string _index, Weapon _weapon)
	{
		index = _index;
		weapon = _weapon;
		
		Init();
	}

	public override void Init()
	{
		// A null weapon leaves the card as it was.
		if(weapon == null)
		{
			return;
		}
		// The prefab is instantiated only once and reused on later Inits. The method returns
		// before any weapon-card field is touched.
		if(weapon.isExpCard)
		{
			if(obj_ExperienceCard == null)
			{
				obj_ExperienceCard = Instantiate(pre_ExpCard) as GameObject;
				obj_ExperienceCard.transform.parent = transform;
				obj_ExperienceCard.transform.localPosition = new Vector3(0, 0, 0);
			}
			experienceCardScript = obj_ExperienceCard.GetComponent<ExperienceCardSprite>();
			obj_WeaponCard.SetActive(false);
			obj_ExperienceCard.SetActive(true);
			experienceCardScript.InitExperienceCard(weapon);
			return;
		}
		// A card reused for a normal weapon must hide an experience card created earlier.
		if(obj_ExperienceCard != null)
		{
			obj_ExperienceCard.SetActive(false);
		}
		obj_WeaponCard.SetActive(true);

		if(selectPic != null)
		{
			if(isSelected)
			{
				selectPic.active = true;
			}
			else
			{
				selectPic.active = false;
			}
		}

		// Alpha 0 makes the mask transparent.
		mask.SetColor(new Color(1,1,1,0));

		if(weaponName != null)
			weaponName.Text = string.Empty;
		// friendName is cleared so the prefix and name helpers and the appended weapon.name build
		// it from scratch.
		friendName.Text = string.Empty;
			
		UIMenu_DetailWeaponInfo.singleton.SetWeaponNamePrefix(friendName, weapon.WeaponName, weapon.star, false, false);
		GameConstant.SettingWeaponName(friendName,weapon.WeaponName);
		
		friendName.Text+=weapon.name;
		
			
		GameConstant.SettingWeaponInfo(weapon, weaponColor, weaponTexture, stars, text_Level);
			
		// frameColor is passed in reverse index order and needs at least three entries.
		GameConstant.SetWeaponFrame(frameColor[2],frameColor[1],frameColor[0],weapon.star);

		if(attack != null)
		{
			// Each bar is a fraction of its GameConstant maximum. The float cast on capacity
			// forces float division, so capacity 30 over a maximum of 60 gives 0.5.
			attack.Value = weapon.damage/GameConstant.MaxAttack;
			rate.Value = weapon.rate/GameConstant.MaxRate;
			capacity.Value = (float)weapon.capacity/GameConstant.MaxCapacity;
		}
		btnInfo.gameObject.SetActive(false);
		
		if(weapon.WeaponName == WEAPON_NAME.Desert_Eagle && weapon.star == 4)
		{
			weaponTexture.transform.localPosition = new Vector3(weaponTexture.transform.localPosition.x, -15, weaponTexture.transform.localPosition.z);
		} 

		
	}
	//武器镶嵌、材料武器和强化武器
	public void Init(WayToWeaponList _way, int _index, Weapon _weapon)//武器镶嵌部分调用
	{
		// The strength screens go through InitStrength, which itself calls InitSomeObj before
		// adding the selection overlays.
		if(_way == WayToWeaponList.Equip_Strength_Base || _way == WayToWeaponList.Equip_Strength_Item)//如果是由强化武器介面回来的调用初始化//是否isSelected
		{
			InitStrength(_way, _weapon, _index);
		}
		else
		{
			InitSomeObj(_way, _weapon, _index);
		}
	}
	//withFriend
	public void Init(WayToWeaponList _way, FriendInfo _info, Weapon _weapon)
	{
		// friendInfo is stored first because SetNameFormat and DisplayLansquenetMoney, reached
		// through InitSomeObj, read it. The friend id becomes index, and the equip check compares
		// against 0.
		friendInfo = _info;

		Init(_info.friendId, _weapon);

		InitSomeObj(_way, _weapon, 0);
	}

	private void InitStrength(WayToWeaponList _way, Weapon _weapon, int _index)
	{	
		// Order matters: InitSomeObj hides the selection and the equip parent, and
		// ActivateParentObj then re-shows the parent before the masks are set.
		InitSomeObj(_way, _weapon, _index);
		ActivateParentObj();
		
		if(isBaseSelect == true)
		{
			obj_BigMask.SetActive(true);
			obj_SelectingText.SetActive(true);
		}
		else
		{
			obj_BigMask.SetActive(false);
			obj_SelectingText.SetActive(false);
		}
		if(isSelected == true)
		{
			selectPic.active = true;
		}
		else
		{
			selectPic.active = false;
		}
	}

	private void InitSomeObj(WayToWeaponList _way, Weapon _weapon, int _index)
	{
		// The selection highlight is cleared on every call; InitStrength restores it afterwards
		// from isSelected.
		if(selectPic != null)
		{
			selectPic.active = false;
		}

		// Experience cards stop here with only the selection cleared.
		if(_weapon.isExpCard)
		{
			return;
			
		}
		
		if(friendPic != null)
		{
			friendPic.SetActive(false);
			friendValue.Text = string.Empty;
		}
		
		btnInfo.gameObject.SetActive(false);

		text_WeaponSkillLevel.gameObject.SetActive(false);

		if(obj_EquipParent != null)
		{
			obj_EquipParent.SetActive(false);
		}
		
		if(lockPic!= null && unlockPic!= null)
		{
			// locked 1 shows the lock; any other value hides both icons. The unlock icon is shown
			// only by LockWeapon.
			if(_weapon.locked == 1)
			{
				lockPic.SetActive(true);
				unlockPic.SetActive(false);
			}
			else
			{
				lockPic.SetActive(false);
				unlockPic.SetActive(false);
			}
		}
		
		if(beEquipPic != null)
		{	
			isEquip = false;
			// The card counts as equipped when _index appears anywhere in currentEquips.
			foreach(int i in GameRunningData.m_pIns.package.currentEquips)
			{
				if(_index == i)
				{
					isEquip = true;
				}
			}
			if(isEquip)
			{
				beEquipPic.SetActive(true);
			}
			else
			{
				beEquipPic.SetActive(false);
			}
		}

		if(obj_LansquenetParent != null)
		{
			obj_LansquenetParent.SetActive(false);
		}

		switch (_way)
		{
			case WayToWeaponList.None:
			
				break;
			case WayToWeaponList.Stage_FriendSelect:

				SetNameFormat();

				btnInfo.gameObject.SetActive(true);
				btnInfo.transform.localPosition = new Vector3(btnInfo.transform.localPosition.x, -50, btnInfo.transform.localPosition.z);
				btnInfo.scriptWithMethodToInvoke = this;
				// UIButton invokes the named method with the value in parentheses as its string
				// argument, here the card's index.
				btnInfo.methodWithParam = "Invoke_FriendSelect(" + index.ToString()+ ")";

				//注意：在关卡界面显示佣兵的花费，只需要加下面一行
				DisplayLansquenetMoney();
				break;
			case WayToWeaponList.Equip_CurEquipment://显示武器CP
				{
					lockPic.SetActive(false);//暂时不显示武器锁头
					curSelectWeaponIndex = UIMenu_Equip.singleton.CurSelectWeaponFrame();
					DiaplayEquipmentWeapon(_index, _weapon, curSelectWeaponIndex);

			}
				break;
			case WayToWeaponList.Equip_Evolution:


				break;

			case WayToWeaponList.Equip_Strength_Base://强化武器
			case WayToWeaponList.Equip_Strength_Item:
				lockPic.SetActive(false);//暂时不显示武器锁头
				// These star and SkillLevel checks read the weapon field, not _weapon, so an
				// earlier Init must have set it. Skill level is shown only above one star, and 10
				// or more displays "0", so 12 shows "0".
				if(weapon.star > 1)
				{
				    text_WeaponSkillLevel.gameObject.SetActive(true);
				    text_WeaponSkillLevel.transform.localPosition = new Vector3(66, 
				                                   text_WeaponSkillLevel.transform.localPosition.y,
				                                   text_WeaponSkillLevel.transform.localPosition.z);
					if((int)weapon.SkillLevel >= 10)
						text_WeaponSkillLevel.Text = "0";
					else
					text_WeaponSkillLevel.Text = weapon.SkillLevel + "";
				}
					
				// The info button appears only while tutorialProgress is negative.
				if(GameRunningData.m_pIns.userInfo.tutorialProgress < 0)
				{
					btnInfo.gameObject.SetActive(true);
					btnInfo.transform.localPosition = new Vector3(btnInfo.transform.localPosition.x, -60, btnInfo.transform.localPosition.z);
					btnInfo.scriptWithMethodToInvoke = this;
					btnInfo.methodWithParam = "Invoke_StrengthDetailInfo("+index+")";
				}
				break;
			
			case WayToWeaponList.Equip_WeaponSkill_Base:
			case WayToWeaponList.Equip_WeaponSkill_Item:
				if(weapon.star > 1)
				    {
					    text_WeaponSkillLevel.gameObject.SetActive(true);
					    text_WeaponSkillLevel.transform.localPosition = new Vector3(66, 
					                                   text_WeaponSkillLevel.transform.localPosition.y,
					                                   text_WeaponSkillLevel.transform.localPosition.z);
							if((int)weapon.SkillLevel >= 10)
								text_WeaponSkillLevel.Text = "0";
							else
						text_WeaponSkillLevel.Text = weapon.SkillLevel + "";
						}
				break;

			case WayToWeaponList.Equip_Sell:
			break;
			case WayToWeaponList.Equip_Package:
			if(weapon.star > 1)
			    {
				    text_WeaponSkillLevel.gameObject.SetActive(true);
				    text_WeaponSkillLevel.transform.localPosition = new Vector3(66, 
				                                   text_WeaponSkillLevel.transform.localPosition.y,
				                                   text_WeaponSkillLevel.transform.localPosition.z);
								if((int)weapon.SkillLevel >= 10)
								text_WeaponSkillLevel.Text = "0";
								else
					text_WeaponSkillLevel.Text = weapon.SkillLevel + "";

					}
				break;

			case WayToWeaponList.Gashapon:
				// Gacha cards hide the equipped badge even for equipped weapons.
				beEquipPic.SetActive(false);
				break;

				case WayToWeaponList.Social_MyFriend://社交界面

				break;
				case WayToWeaponList.Social_SearchFriend:
				break;
				case WayToWeaponList.Social_FriendRequset:
				SetNameFormat();
				break;
				default:
				break;
		}
	}

	private void SetNameFormat()
	{

		if(weaponName != null)
			weaponName.Text = string.Empty;
		friendName.Text = string.Empty;
		
		try
		{
			// Names with no Japanese text go to weaponName at 1.1 scale. Other names go to
			// friendName, scaled 0.8 at 9 or more characters, 0.9 at 8, and 1 otherwise. Any
			// exception falls back to showing friendId at 1.1 scale.
			if(GameConstant.IsTextAllNotJapanese(friendInfo.name))
			{
				weaponName.transform.localScale = new Vector3(1.1f, 1.1f, 1);
				weaponName.Text = friendInfo.name;
			}
			else
			{
				if(friendInfo.name.Length >= 9)
				{
					friendName.transform.localScale = new Vector3(0.8f, 0.8f, 1);
				}
				else if(friendInfo.name.Length >= 8)
				{
					friendName.transform.localScale = new Vector3(0.9f, 0.9f, 1);
				}
				else
				{
					friendName.transform.localScale = new Vector3(1, 1, 1);
				}
				
				friendName.Text = friendInfo.name;
			}
		}
		catch(Exception)
		{
			friendName.transform.localScale = new Vector3(1.1f, 1.1f, 1);
			friendName.Text = friendInfo.friendId;
		}		
	}
	
	public bool SetWeaponMakeup()
	{
		// The assignment expression returns the new value, so callers get the highlight state
		// after the toggle.
		return selectPic.active = !selectPic.active;
	}
	
	public void ClearWeaponMakeup()
	{
		selectPic.active = false;
	}
	
	public bool SetFriendMakeUp()
	{
		return selectPic.active = !selectPic.active;
	}
	
	public int SelectIt()//选中当前武器
	{
		selectPic.active = true;
		// index must be numeric, or int.Parse throws.
		return int.Parse(index);
	}
	
	public void LockWeapon()
	{
		// Toggles between 0 and 1. Any other value leaves the icons alone but is still written
		// back to the package below.
		if(weapon.locked == 0)//根据服务器返回0&1，显示相应的lock状态
		{
			weapon.locked = 1;
			lockPic.SetActive(true);
			unlockPic.SetActive(false);
		}
		else if(weapon.locked == 1)
		{
			weapon.locked = 0;
			lockPic.SetActive(false);
			unlockPic.SetActive(true);
		}
		GameRunningData.m_pIns.package.weapons[int.Parse(index)] = weapon;
	}
	
	public void Invoke_FriendDetailInfo(string _id)
	{
		SoundController.m_pIns.PlaySoundByName ("Select");
		UIMenu_Social.singleton.MyFriendInfo (_id);
	}
	
	public void Invoke_FriendSelect(string _id)
	{
		SoundController.m_pIns.PlaySoundByName ("Select");
		UIMenu_Stage.singleton.LookUpFriendInfo(_id);
	}
	
	//强化武器中的进入按钮回调处理
	public void Invoke_StrengthDetailInfo(string _id)
	{
		SoundController.m_pIns.PlaySoundByName ("Select");
		UIMenu_Equip.singleton.Strength_CheckWeaponInfo(int.Parse(_id));
	}

	/// <summary>
	/// The slots are 1 primary, 2 secondary and 3 third, and -1 marks an empty slot. The branches
	/// show selecting text for the weapon in the slot being edited, "equipped" or enough-CP for
	/// weapons held in other slots, and an unload button for slot 2 or 3's own weapon. Unequipped
	/// weapons are checked against the leadership still free.
	/// </summary>
	public void DiaplayEquipmentWeapon(int _num, Weapon _singleWeapon, int _curSelected)//_curSelect当前选择的武器栏
	{
		ActivateParentObj();

		int firstWeaponIndex = GameRunningData.m_pIns.curPriWeaponIndex;
		int secWeaponIndex = GameRunningData.m_pIns.curSecWeaponIndex;
		int thiWeaponIndex = GameRunningData.m_pIns.curThiWeaponIndex;
		
		obj_Parent_CPFrame.SetActive(true);
		

		text_CP.Text = GlobalText.User_CP_Name + _singleWeapon.cp.ToString();
		// The mask starts on, and only an unequipped weapon that fits the free leadership removes
		// it.
		obj_BigMask.active = true;

		GameConstant.SettingWeaponFrame(_singleWeapon, obj_GoldCP, obj_SilverCP, obj_CopperCP);


		if(_num == firstWeaponIndex && _curSelected == 1)
		{
			obj_SelectingText.gameObject.SetActive(true);		
		}
		else if(_num == firstWeaponIndex)
		{
		    // When the player is choosing an empty slot 2 or 3, the primary weapon is marked as
		    // already equipped.
		    if((_curSelected == 2 && secWeaponIndex == -1) || (_curSelected == 3 && thiWeaponIndex == -1))
			{
				obj_SelectedText.SetActive(true);//"已装备"	
			}
			else
			{
				obj_EnoughCP.SetActive(true);
			}
		}
		else if((_num == secWeaponIndex && _curSelected == 2)|| (_num == thiWeaponIndex && _curSelected == 3))
		{
			obj_SelectingBtn.gameObject.SetActive(true);
			obj_SelectingText.gameObject.SetActive(true);		
			obj_SelectingBtn.scriptWithMethodToInvoke = this;
			obj_SelectingBtn.methodWithParam = "Invoke_UnloadWeapon(" + _curSelected.ToString() + ")";
		}
		else if(_num == secWeaponIndex)
		{
		    if(_curSelected == 3 && thiWeaponIndex == -1)
		    {
			obj_SelectedText.SetActive(true);//"已装备"	
		    }
			else
			{
				obj_EnoughCP.SetActive(true);
			}			
		}
		else if(_num == thiWeaponIndex)
		{
			obj_EnoughCP.SetActive(true);
		}
		else
		{
			// Free leadership is the level cap minus what is in use. With a cap of 100, 80 used
			// and weapon cp 15, 20 is at least 15, so the mask is removed.
			int calculateCp = GameConstant.GetLeaderShip_UpperLimit(GameRunningData.m_pIns.userInfo.level)
				- GameRunningData.m_pIns.curLeaderShip;
			int singlePower = _singleWeapon.cp;

			if(calculateCp >= singlePower)
			{
				obj_BigMask.active = false;
			}
			else
			{
				obj_LittleCP.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Resets the equip panel so that each display starts from the same visible set.
	/// </summary>
	public void ActivateParentObj()
	{
		obj_EquipParent.SetActive(true);

		obj_Parent_CPFrame.SetActive(false);
		obj_Parent_EnoughCP.SetActive(false);
		obj_Parent_UnenoughCP.SetActive(false);
		obj_Parent_Selecting.SetActive(true);

		obj_SelectingBtn.gameObject.SetActive(false);
		obj_SelectingText.gameObject.SetActive(false);	
		obj_SelectedText.gameObject.SetActive(false);	
	}

	
	private void Invoke_UnloadWeapon(string _curSelected)
	{
		SoundController.m_pIns.PlaySoundByName("Back");
		// The card's index is taken out of the equip list before the slot numbers are updated.
		GameRunningData.m_pIns.package.currentEquips.Remove(int.Parse(index));
		
		if(_curSelected == "3")
		{
			GameRunningData.m_pIns.curThiWeaponIndex = -1;
		}
		else if(_curSelected == "2")
		{
			// Unloading slot 2 moves the third weapon up and empties slot 3, so no gap is left
			// between the slots.
			GameRunningData.m_pIns.curSecWeaponIndex = GameRunningData.m_pIns.curThiWeaponIndex;
			GameRunningData.m_pIns.curThiWeaponIndex = -1;
		}
	
		UIMenu_Equip.singleton.DirectToEquipment();
	}

	//选择好友界面出现的金钱显示
	private void DisplayLansquenetMoney()
	{
		obj_LansquenetParent.SetActive(true);
		obj_Free.SetActive(true);
		obj_NoneFree.SetActive(true);
		lansCoinText.gameObject.SetActive(true);
		lansGemText.gameObject.SetActive(true);
		// Unknown hides the cost group and leaves the free mark. The veteran types show a coin
		// cost and the special troop a gem cost.
		if(friendInfo.lansquenetType==LansquenetType.Unknown)
		{
			obj_NoneFree.SetActive(false);
		}
		else if(friendInfo.lansquenetType==LansquenetType.Veteran_3Star)
		{
			obj_Free.SetActive(false);
			lansGemText.gameObject.SetActive(false);
			lansCoinText.Text=GameConstant.Lansquenet_CostCoins_3Star+"";
		}
		else if(friendInfo.lansquenetType==LansquenetType.Veteran_4Star)
		{
			obj_Free.SetActive(false);
			lansGemText.gameObject.SetActive(false);
			lansCoinText.Text=GameConstant.Lansquenet_CostCoins_4Star+"";
		}
		else if(friendInfo.lansquenetType==LansquenetType.SpecialTroop)
		{
			obj_Free.SetActive(false);
			lansCoinText.gameObject.SetActive(false);
			lansGemText.Text=GameConstant.Lansquenet_CostGems+"";
		}
		// Fight value comes from the friend's weapon star and level, so friendInfo.weapon must be
		// set.
		fightText.Text=GameConstant.Lansquenet_GetFight(friendInfo.weapon.star, friendInfo.weapon.Level)+"";
	}

}
