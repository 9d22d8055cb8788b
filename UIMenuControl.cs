/*
 * Fills the top bar from GameRunningData.m_pIns.userInfo and recomputes stamina once a second in
 * Update through GetCurFtg, which also writes recovered points back into userInfo. Start picks the
 * first panel from the flags a battle leaves in GameRunningData, then resets GameOverSelect. Every
 * panel switch runs HideAllPanels first, then activates one panel and calls that panel's entry
 * method. Button mark counts come from pending friend requests, a saved count of new weapons, and
 * how many draws the current gold and gems can pay for.
 */
using UnityEngine;
using System;

/// <summary>
/// The menu's frame: the user's gold, gems, level and stamina at the top, the marks on the menu
/// buttons, the shared weapon detail plane, and the switch between the stage, equipment,
/// lottery, social and others panels.
/// Stamina (fatigue): userInfo.fatigue is the stamina held at userInfo.lastServerTime. Below the
/// level's cap one point comes back every ftgRecoverSeconds of server time; GetCurFtg adds the
/// points earned so far and moves lastServerTime on by the time they took.
/// </summary>
public class UIMenuControl : MonoBehaviour
{
	public static UIMenuControl singleton = null;

	//用户信息
	public GameObject obj_UserInfo;
	public SpriteText text_Gold;
	public SpriteText text_Gem;
	public SpriteText text_Level;
	public SpriteText text_FTG;

	//体力值恢复一点所需秒数
	public int ftgRecoverSeconds = 300;

	//按钮上的提示
	public GameObject obj_AwardMark;
	public SpriteText text_AwardCount;
	public GameObject obj_RequestMark;
	public SpriteText text_RequestCount;
	public GameObject obj_LotteryMark;
	public SpriteText text_LotteryCount;
	public GameObject obj_PackageMark;
	public SpriteText text_PackageCount;

	//奖励系统界面
	public GameObject obj_AwardSystem;

	//各界面
	public GameObject obj_StagePanel;
	public GameObject obj_EquipPanel;
	public GameObject obj_LotteryPanel;
	public GameObject obj_SocialPanel;
	public GameObject obj_OthersPanel;

	//武器详细信息
	public GameObject WeaponInfoPlane;
	public GameObject WeaponInfoPlane_UpCom;
	public GameObject WeaponInfoPlane_DownCom;

	//武器列表（与ScrollListManager的列表相同）
	public ScrollList normalWeaponSrollList;
	public ScrollList friendHelpWeaponScrollList;
	public ScrollList LotteryWeaponScrolllist;

	/// <summary>
	/// Used to write lastServerTime, which GetCurFtg later reads back with Convert.ToDateTime.
	/// </summary>
	private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
	private Vector3 awardSystemPos;
	private float ftgShowTime = 0;

	void Awake()
	{
		singleton = this;
		// Captured before anything moves the award panel, so RestoreAwardSystemPos can return it
		// here.
		awardSystemPos = obj_AwardSystem.transform.localPosition;
	}

	/// <summary>
	/// After a battle that opened boxes the prizes are shown first; after a lost battle the panel
	/// the player chose (GameOverSelect: 1 lottery, 2 strengthen); otherwise the stage panel.
	/// </summary>
	void Start()
	{
		RefreshUserInfoData();
		RefreshRequestCount();
		// Also rebuilds ScrollListManager's package cards with the Equip_Package way.
		RefreshPackageWeapons();
		UpdateMenuLottery();
		// This branch opens the lottery panel directly instead of through Invoke_LotteryPanel,
		// which would clear isDisplayingLottery and call EnterGashaponMenu rather than
		// EnterDisplayLottery.
		if(GameRunningData.m_pIns.isDisplayingLottery)
		{
			HideAllPanels();
			obj_LotteryPanel.SetActive(true);
			UIMenu_Gashapon.singleton.EnterDisplayLottery();
		}
		else if(GameRunningData.m_pIns.GameOverSelect == 1)
		{
			Invoke_LotteryPanel();
		}
		else if(GameRunningData.m_pIns.GameOverSelect == 2)
		{
			ToEquip_StrengthPanel();
		}
		else
		{
			Invoke_StagePanel();
		}
		// Reset so that a later entry into the menu opens the stage panel unless a battle sets it
		// again.
		GameRunningData.m_pIns.GameOverSelect = 0;
	}

	//体力值随时间恢复，每秒刷新显示
	void Update()
	{
		ftgShowTime += Time.deltaTime;
		if(ftgShowTime >= 1)
		{
			// Resetting to zero instead of subtracting one drops the leftover fraction, so
			// refreshes come at least a second apart.
			ftgShowTime = 0;
			ShowFtg(GetCurFtg());
		}
	}

	#region 用户信息
	public void RefreshUserInfoData()
	{
		UserInfo user = GameRunningData.m_pIns.userInfo;
		text_Gold.Text = user.gold.ToString();
		text_Gem.Text = user.gem.ToString();
		text_Level.Text = user.level.ToString();
		ShowFtg(GetCurFtg());
	}

	public int GetCurFtg()
	{
		UserInfo user = GameRunningData.m_pIns.userInfo;
		int limit = GameConstant.GetAP_UpperLimit(user.level);
		// At or above the cap no points are added and lastServerTime does not move.
		if(user.fatigue < limit)
		{
			DateTime last = Convert.ToDateTime(user.lastServerTime);
			// With 300 seconds per point, a stamp of 10:00:00 and a server time of 10:12:30, 750
			// seconds truncate to 2 points and the stamp moves to 10:10:00, so 150 seconds carry
			// toward the next point. At fatigue 9 with cap 10 the result is 10, but the stamp
			// still moves by both points.
			int points = (int)((GetServerTime() - last).TotalSeconds / ftgRecoverSeconds);
			if(points > 0)
			{
				user.fatigue = Math.Min(limit, user.fatigue + points);
				user.lastServerTime = last.AddSeconds((double)points * ftgRecoverSeconds).ToString(TimeFormat);
			}
		}
		return user.fatigue;
	}

	//体力值改为_ftg（由调用者保存）
	public void SetFTGChange(int _ftg)
	{
		// Neither saves nor touches lastServerTime.
		GameRunningData.m_pIns.userInfo.fatigue = _ftg;
		ShowFtg(_ftg);
	}

	//体力值改为_ftg并保存
	public void SetFTGRealChange(int _ftg)
	{
		SetFTGChange(_ftg);
		ProfileManager.GetSingleton().SaveUserInfo();
	}

	//体力值从满值开始消耗时，恢复计时从现在开始
	public void SetLastTime()
	{
		// Without this, GetCurFtg would count from a stamp that stood still while stamina was at
		// the cap, and would grant those points at once.
		GameRunningData.m_pIns.userInfo.lastServerTime = GetServerTime().ToString(TimeFormat);
	}

	private void ShowFtg(int _ftg)
	{
		text_FTG.Text = _ftg + "/" + GameConstant.GetAP_UpperLimit(GameRunningData.m_pIns.userInfo.level);
	}

	private DateTime GetServerTime()
	{
		// Estimates server time as the last synced server time plus the local time elapsed since
		// that sync: synced at 12:00 server time while local time read 11:58, a local time of
		// 12:05 gives 12:07.
		return DailyTime.m_pIns.m_currentDateTime.Add(DateTime.Now.Subtract(DailyTime.m_pIns.m_currentLocalDateTime));
	}
	#endregion

	#region 提示数量
	public void RefreshAwardCounts(int _count)
	{
		text_AwardCount.Text = _count.ToString();
		obj_AwardMark.SetActive(_count > 0);
	}

	public void HideAwardMarkTexture()
	{
		obj_AwardMark.SetActive(false);
	}

	public void RestoreAwardSystemPos()
	{
		obj_AwardSystem.transform.localPosition = awardSystemPos;
	}

	//好友申请数量
	public void RefreshRequestCount()
	{
		int count = GameRunningData.m_pIns.friendsRequest.Count;
		text_RequestCount.Text = count.ToString();
		obj_RequestMark.SetActive(count > 0);
	}

	//背包中的新武器数量
	public void RefreshPackageWeapons()
	{
		ScrollListManager.instance.UpdatePackageWeaponElements(WayToWeaponList.Equip_Package);
		// The count is read from the profile key, with 0 when the key is absent.
		int count = ProfileManager.GetSingleton().GetInt("PackageNewWeaponCount", 0);
		text_PackageCount.Text = count.ToString();
		obj_PackageMark.SetActive(count > 0);
	}

	//现有金币、宝石可以抽几次
	public int GetGashaponCounts(EggWay _way)
	{
		// Integer division gives whole draws: 250 gold at a cost of 100 gives 2. FriendValue pays
		// in gold, and every other way pays in gems.
		if(_way == EggWay.FriendValue)
			return GameRunningData.m_pIns.userInfo.gold / GameConstant.Gashapon_CostGold;
		return GameRunningData.m_pIns.userInfo.gem / GameConstant.Gashapon_costGem;
	}

	public void UpdateMenuLottery()
	{
		int count = GetGashaponCounts(EggWay.FriendValue) + GetGashaponCounts(EggWay.Gem);
		// Counts of ten or more show as "10+": for example, 7 + 5 gives "10+".
		text_LotteryCount.Text = count >= 10 ? "10+" : count.ToString();
		obj_LotteryMark.SetActive(count > 0);
	}
	#endregion

	#region 武器详细信息
	public void DisplayDetailWeaponInfo(Weapon _weapon)
	{
		WeaponInfoPlane.SetActive(true);
		WeaponInfoPlane_UpCom.SetActive(true);
		// The upper part's scale is reset to one each time the plane is shown.
		WeaponInfoPlane_UpCom.transform.localScale = Vector3.one;
		WeaponInfoPlane_DownCom.SetActive(true);
		UIMenu_DetailWeaponInfo.singleton.DisplayDetailInfo(_weapon, false);
	}

	public void HiddDeatilWeaponInfo()
	{
		UIMenu_DetailWeaponInfo.singleton.HiddDetailInfo();
		WeaponInfoPlane.SetActive(false);
	}

	//属性动画名
	public string GetWeaponAttribute(WEAPON_COLOR _color)
	{
		switch(_color)
		{
			case WEAPON_COLOR.RED:		return "Weapon_Fire";
			case WEAPON_COLOR.BLUE:		return "Weapon_Water";
			case WEAPON_COLOR.GREEN:	return "Weapon_Tree";
			// Any other colour gets an empty animation name.
			default:					return string.Empty;
		}
	}
	#endregion

	#region 界面切换
	public void Invoke_StagePanel()
	{
		HideAllPanels();
		obj_StagePanel.SetActive(true);
		UIMenu_Stage.singleton.EnterMapMenu();
	}

	public void Invoke_LotteryPanel()
	{
		HideAllPanels();
		// Entering normally clears the flag, so a later menu Start does not replay the prize
		// display.
		GameRunningData.m_pIns.isDisplayingLottery = false;
		obj_LotteryPanel.SetActive(true);
		UIMenu_Gashapon.singleton.EnterGashaponMenu();
	}

	public void Invoke_EquipPanel()
	{
		HideAllPanels();
		obj_EquipPanel.SetActive(true);
		UIMenu_Equip.singleton.CommenChangeState(EquipUIState.Equip);
	}

	public void Invoke_OthersPanel()
	{
		HideAllPanels();
		obj_OthersPanel.SetActive(true);
	}

	public void ToEquip_SellPanel()
	{
		HideAllPanels();
		obj_EquipPanel.SetActive(true);
		UIMenu_Equip.singleton.CommenChangeState(EquipUIState.State_Sell);
	}

	public void ToEquip_StrengthPanel()
	{
		HideAllPanels();
		obj_EquipPanel.SetActive(true);
		UIMenu_Equip.singleton.CommenChangeState(EquipUIState.State_Strength);
	}

	private void HideAllPanels()
	{
		// The panels, the detail plane, the package, helper and lottery lists and their scroll
		// buttons are all put away; the panel entered next shows what it needs again.
		obj_StagePanel.SetActive(false);
		obj_EquipPanel.SetActive(false);
		obj_LotteryPanel.SetActive(false);
		obj_SocialPanel.SetActive(false);
		obj_OthersPanel.SetActive(false);

		WeaponInfoPlane.SetActive(false);
		ScrollListManager.instance.HidePackageList(ScrollListManager.instance.packageList);
		ScrollListManager.instance.HidePackageList(ScrollListManager.instance.helpPartnerList);
		ScrollListManager.instance.HidePackageList(ScrollListManager.instance.lotteryList);
		normalWeaponSrollList.HideWeaponScrollBtn();
		friendHelpWeaponScrollList.HideWeaponScrollBtn();
		LotteryWeaponScrolllist.HideWeaponScrollBtn();
	}
	#endregion
}
