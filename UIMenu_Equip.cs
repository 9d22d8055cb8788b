using UnityEngine;

/// <summary>
/// The equip panel: its main page with the equipment, strengthen, evolution and skill-up
/// buttons, and the switch to each of those pages (EquipUIState). On the equipment page a slot
/// (1 primary, 2, 3) opens the package list; a tapped weapon goes into that slot when it is not
/// equipped already, is no energy card, is not the same model as another slot's weapon and fits
/// the free leadership (the level's CP cap minus the CP in use, as the list cards show it). The
/// equipped slots are saved at once.
/// </summary>
public class UIMenu_Equip : MonoBehaviour
{
	public static UIMenu_Equip singleton;

	//主页按钮
	public GameObject button_Equipment;
	public GameObject button_Strengthen;
	public GameObject button_Evolution;
	public GameObject button_SkillUp;
	//等级不够时按钮上的锁
	public GameObject obj_SkillUpLock;

	//各页面
	public GameObject Root_Main;
	public GameObject Root_Equipment;
	public GameObject Root_Strength;
	public GameObject Root_Evolution;
	public GameObject Root_WeaponSkill;
	public GameObject Root_Sell;

	//强化页面（新手引导会把它们提到遮罩前）
	public GameObject obj_BaseSelect;
	public GameObject obj_ItemSelect;
	public GameObject button_ConfirmItem;
	public GameObject button_StartStrength;

	[HideInInspector]
	public EquipUIState curState = EquipUIState.None;
	//详细信息关闭后回到的页面
	private EquipUIState backState = EquipUIState.None;
	//正在选择武器的装备栏 1~3
	private int curSelectWeaponFrame = 1;
	private bool isSelectingWeapon = false;
	private Vector3 listOldPos = Vector3.zero;

	void Awake()
	{
		singleton = this;
	}

	public void CommenChangeState(EquipUIState _state)
	{
		curState = _state;
		HideAll();
		int tutorial = GameRunningData.m_pIns.userInfo.tutorialProgress;
		switch(_state)
		{
			case EquipUIState.Equip:
				Root_Main.SetActive(true);
				int level = GameRunningData.m_pIns.userInfo.level;
				obj_SkillUpLock.SetActive(true);
				if(level >= GameConstant.UnlockLevel_UpgradeSkill)
					UnlockSkillUpBtn();

				if(tutorial == 7)
					UIMenu_Tutorial.singleton.Equip_BrightEquipmentBtn();
				else if(tutorial == 12)
					UIMenu_Tutorial.singleton.Strength_BrightStrengthenBtn();
				else if(tutorial == GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode)
					UIMenu_Tutorial.singleton.Equip_WeaponSkill_UpgradeBtn();
				else if(tutorial == GameConstant.Tutorial_Evolution_BeginningTeachNode)
					UIMenu_Tutorial.singleton.Equip_EvolutionBtn();
				break;

			case EquipUIState.State_Equipment:
				Root_Equipment.SetActive(true);
				// The slots follow the saved list; the panel drops slots over the CP cap and the
				// result is saved.
				GameRunningData.m_pIns.SetCurEquipWeapon();
				Equip_SelectEquipment.singleton.Init_EquipmentPlane();
				ProfileManager.GetSingleton().SaveCurrentEquipWeapon();
				if(tutorial == 7)
					UIMenu_Tutorial.singleton.Equip_BrightSubWeaponColumn();
				break;

			case EquipUIState.State_Strength:
				Root_Strength.SetActive(true);
				if(tutorial == 12)
					GameTutorialManager.singleton.Strength_IntroduceDilog();
				break;

			case EquipUIState.State_Sell:
				Root_Sell.SetActive(true);
				break;

			case EquipUIState.State_Evolution:
				Root_Evolution.SetActive(true);
				if(tutorial == GameConstant.Tutorial_Evolution_BeginningTeachNode)
				{
					UIMenu_Tutorial.singleton.Equip_Evolution_SelectWeapon();
					GameTutorialManager.singleton.Evolution_SelectWeapon();
				}
				break;

			case EquipUIState.State_WeaponSkill:
				Root_WeaponSkill.SetActive(true);
				UIMenu_WeaponSkill.singleton.EnterSkillMenu();
				break;
		}
	}

	public void DirectToEquipment()
	{
		CommenChangeState(EquipUIState.State_Equipment);
	}

	public int CurSelectWeaponFrame()
	{
		return curSelectWeaponFrame;
	}

	public void UnlockSkillUpBtn()
	{
		obj_SkillUpLock.SetActive(false);
	}

	#region 装备武器
	/// <summary>
	/// A slot was tapped: the package list opens with each card showing its CP state for that
	/// slot, and a card tap comes back to Invoke_SelectEquipWeapon.
	/// </summary>
	public void Invoke_EquipWeapon(string _num)
	{
		SoundController.m_pIns.PlaySoundByName("Select");
		curSelectWeaponFrame = int.Parse(_num);
		isSelectingWeapon = true;

		ScrollListManager list = ScrollListManager.instance;
		list.curUIPanel = WayToWeaponList.Equip_CurEquipment;
		list.UpdatePackageWeaponElements(WayToWeaponList.Equip_CurEquipment);
		foreach(DisplaySpirit spirit in list.packageList.spirits)
		{
			UIButton button = ((WeaponSpirit)spirit).mask;
			button.scriptWithMethodToInvoke = this;
			button.methodWithParam = "Invoke_SelectEquipWeapon(" + spirit.index + ")";
		}
		list.EquipedWeaponAtHead(list.packageList);
		list.ShowPackageList(list.packageList);
		if(list.packageList.spirits.Count > 4)
			UIMenuControl.singleton.normalWeaponSrollList.ShowWeaponScrollBtn();

		if(GameRunningData.m_pIns.userInfo.tutorialProgress == 7)
			UIMenu_Tutorial.singleton.Equip_BrightOneWeapon();
	}

	//列表中点击的武器放入当前装备栏
	public void Invoke_SelectEquipWeapon(string _index)
	{
		GameRunningData data = GameRunningData.m_pIns;
		int index = int.Parse(_index);
		Weapon weapon = data.package.weapons[index];
		int freeCP = GameConstant.GetLeaderShip_UpperLimit(data.userInfo.level) - data.curLeaderShip;
		if(weapon.isExpCard || data.package.currentEquips.Contains(index) || freeCP < weapon.cp)
		{
			SoundController.m_pIns.PlaySoundByName("Locked");
			return;
		}

		// Slots fill in order, so the third slot chosen while the second is empty fills the second.
		int slot = curSelectWeaponFrame;
		if(slot == 3 && data.curSecWeaponIndex == -1)
			slot = 2;
		int[] equips = { data.curPriWeaponIndex, data.curSecWeaponIndex, data.curThiWeaponIndex };
		for(int i = 0; i < 3; i++)
		{
			if(i != slot - 1 && equips[i] != -1 && data.package.weapons[equips[i]].WeaponName == weapon.WeaponName)
			{
				DialogManager.instance.Init(GlobalText.Equip_Title, GlobalText.Equipment_OnlyWeapon);
				return;
			}
		}

		SoundController.m_pIns.PlaySoundByName("Select");
		if(slot == 1)
			data.curPriWeaponIndex = index;
		else if(slot == 2)
			data.curSecWeaponIndex = index;
		else
			data.curThiWeaponIndex = index;
		data.SetEquipInfo();

		// The equip guide ends with the first weapon put into a slot; 8 is the next guide's step.
		bool isTutorialEnd = data.userInfo.tutorialProgress == 7;
		if(isTutorialEnd)
		{
			data.userInfo.tutorialProgress = 8;
			ProfileManager.GetSingleton().SaveUserInfo();
		}

		DirectToEquipment();

		if(isTutorialEnd)
			GameTutorialManager.singleton.EndTutorial_EquipWeapon();
	}

	//装备栏中武器的详细信息
	public void Invole_WeaponInfo(string _num)
	{
		GameRunningData data = GameRunningData.m_pIns;
		int[] equips = { data.curPriWeaponIndex, data.curSecWeaponIndex, data.curThiWeaponIndex };
		int index = equips[int.Parse(_num) - 1];
		if(index == -1)
			return;

		SoundController.m_pIns.PlaySoundByName("Select");
		DisplayWeaponInfo(data.package.weapons[index]);
	}
	#endregion

	//强化列表中武器的详细信息；返回时列表回到原来的位置
	public void Strength_CheckWeaponInfo(int _index)
	{
		ScrollList list = ScrollListManager.instance.packageList;
		listOldPos = list.transform.localPosition;
		ScrollListManager.instance.HidePackageList(list);
		UIMenuControl.singleton.normalWeaponSrollList.HideWeaponScrollBtn();
		DisplayWeaponInfo(GameRunningData.m_pIns.package.weapons[_index]);
	}

	#region 按钮
	private void Invoke_Strengthen()
	{
		SoundController.m_pIns.PlaySoundByName("Select");
		CommenChangeState(EquipUIState.State_Strength);
	}

	private void Invoke_Evolution()
	{
		OpenFromLevel(GameConstant.UnlockLevel_Evolution, GlobalText.Equip_Evolution_Lock, EquipUIState.State_Evolution);
	}

	private void Invoke_SkillUp()
	{
		OpenFromLevel(GameConstant.UnlockLevel_UpgradeSkill, GlobalText.Equip_WeaponSkill_LockSkill, EquipUIState.State_WeaponSkill);
	}

	//等级不够时提示未解锁，否则打开该页面
	private void OpenFromLevel(int _unlockLevel, string _lockText, EquipUIState _state)
	{
		SoundController.m_pIns.PlaySoundByName("Select");
		if(GameRunningData.m_pIns.userInfo.level < _unlockLevel)
		{
			DialogManager.instance.Init(GlobalText.Reward_TipHead, _lockText);
			return;
		}
		CommenChangeState(_state);
	}

	//新手引导把技能升级按钮指向这里（UIMenu_Tutorial.Equip_WeaponSkill_UpgradeBtn）
	private void Invoke_SkillUP_Tutorial()
	{
		SoundController.m_pIns.PlaySoundByName("Select");
		button_SkillUp.GetComponent<UIButton>().methodToInvoke = "Invoke_SkillUp";
		CommenChangeState(EquipUIState.State_WeaponSkill);
	}

	private void Invoke_Back()
	{
		SoundController.m_pIns.PlaySoundByName("Back");
		if(curState == EquipUIState.DetailInfo)
		{
			UIMenuControl.singleton.HiddDeatilWeaponInfo();
			curState = backState;
			if(listOldPos != Vector3.zero)
			{
				ScrollListManager.instance.ShowPackageList(ScrollListManager.instance.packageList, listOldPos);
				listOldPos = Vector3.zero;
			}
		}
		else if(isSelectingWeapon)
		{
			DirectToEquipment();
		}
		else if(curState != EquipUIState.Equip)
		{
			CommenChangeState(EquipUIState.Equip);
		}
	}
	#endregion

	private void DisplayWeaponInfo(Weapon _weapon)
	{
		backState = curState;
		curState = EquipUIState.DetailInfo;
		UIMenuControl.singleton.DisplayDetailWeaponInfo(_weapon);
	}

	private void HideAll()
	{
		Root_Main.SetActive(false);
		Root_Equipment.SetActive(false);
		Root_Strength.SetActive(false);
		Root_Evolution.SetActive(false);
		Root_WeaponSkill.SetActive(false);
		Root_Sell.SetActive(false);
		isSelectingWeapon = false;
		listOldPos = Vector3.zero;

		ScrollListManager.instance.HidePackageList(ScrollListManager.instance.packageList);
		UIMenuControl.singleton.normalWeaponSrollList.HideWeaponScrollBtn();
		UIMenuControl.singleton.WeaponInfoPlane.SetActive(false);
	}
}
