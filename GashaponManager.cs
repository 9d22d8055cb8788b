using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The draw of the lottery screen. A draw is paid in gold ("friend value" draws, as the panel
/// shows: Gashapon_CostGold each) or in gems (Gashapon_costGem each); ten draws cost the single
/// price times Gashapon_FriValueDiscount or Gashapon_GemDiscount. Gold draws use the
/// Gashapon_FriendValue table, one gem draw Gashapon_Gem, ten gem draws Gashapon_Gem2. The prizes
/// go into the package and the save at once, then UIMenu_Gashapon reveals lotteryWeaponsList.
/// </summary>
public class GashaponManager : MonoBehaviour
{
	public static GashaponManager singleton;

	//抽奖提示框（抽奖界面上的）
	public GameObject obj_TipDialog;

	//本次抽到的武器和材料，按抽到的顺序
	public List<LotteryItemInfo> lotteryWeaponsList = new List<LotteryItemInfo>();

	//本次抽的次数（1或10）
	public int curGashaponTime;

	private EggType curEggType;

	void Awake()
	{
		singleton = this;
	}

	/// <summary>
	/// Shows a prize list that was not drawn here (the boxes opened after a battle).
	/// </summary>
	public void DesignGashaponList(List<LotteryItemInfo> _list)
	{
		lotteryWeaponsList.Clear();
		lotteryWeaponsList.AddRange(_list);
	}

	public void RefushDataDisplay()
	{
		UIMenuControl.singleton.RefreshUserInfoData();
	}

	/// <summary>
	/// Asks before a draw. Too little gold or too few gems only says so; nothing is spent.
	/// </summary>
	public void GashaponPromptDialog(EggType _type)
	{
		curEggType = _type;
		UserInfo user = GameRunningData.m_pIns.userInfo;
		string _content;

		if(IsFriendValue(_type))
		{
			if(user.gold < GetCost(_type))
			{
				DialogManager.instance.Init(GlobalText.Gashapon_HeadTitle, GlobalText.User_Coin_NotEnough);
				return;
			}
			_content = GlobalText.Gashapon_FriendValue_Content_Line1 + "\n"
				+ GlobalText.Gashapon_FriendValue_Content_Line2_2 + GlobalText.Gashapon_FriendValue_Content_Line2_1 + user.gold + "\n"
				+ GlobalText.Gashapon_FriendValue_Content_Line3_2 + UIMenuControl.singleton.GetGashaponCounts(EggWay.FriendValue) + GlobalText.Gashapon_FriendValue_Content_Line3_1;
		}
		else
		{
			if(user.gem < GetCost(_type))
			{
				DialogManager.instance.Init(GlobalText.Gashapon_HeadTitle, GlobalText.User_Gem_Shop, delegate() {
					ShopController.instance.ShowShopPanel();
				}, null);
				return;
			}
			_content = GlobalText.Gashapon_Gem_Content_Line1 + "\n"
				+ GlobalText.Gashapon_Gem_Content_Line2_1 + GlobalText.Gashapon_Gem_Content_Line2_2 + user.gem + "\n"
				+ GlobalText.Gashapon_Gem_Content_Line3_2 + UIMenuControl.singleton.GetGashaponCounts(EggWay.Gem) + GlobalText.Gashapon_Gem_Content_Line3_1;
		}

		if(GetTimes(_type) > 1)
		{
			_content = GetTimes(_type) + GlobalText.Gashapon_TenLottery + "\n" + _content;
		}

		DialogManager.instance.Init(GlobalText.Gashapon_HeadTitle, _content, StartLottery, null);
	}

	//确认抽奖：扣费、抽奖、放入背包，然后开始开箱动画
	private void StartLottery()
	{
		UserInfo user = GameRunningData.m_pIns.userInfo;
		if(IsFriendValue(curEggType))
		{
			user.gold -= GetCost(curEggType);
		}
		else
		{
			user.gem -= GetCost(curEggType);
		}

		curGashaponTime = GetTimes(curEggType);
		lotteryWeaponsList.Clear();

		List<BagIDWeaponID> _prizes = GameRunningData.m_pIns.lotteryXMLInfo.Lottery(GetPool(curEggType), curGashaponTime, GameRunningData.m_pIns.package.MaxIndex);
		foreach(BagIDWeaponID _prize in _prizes)
		{
			//bagID为-1的是素材
			if(_prize.bagID == "-1")
			{
				ProfileManager.GetSingleton().AddMaterialInfo(MaterialReader.Instance().GetMaterialById(_prize.weaponID));
				lotteryWeaponsList.Add(new LotteryItemInfo(1, _prize.weaponID));
			}
			else
			{
				ProfileManager.GetSingleton().AddWeapon(WeaponFactory.Instance().CreateWeapon(_prize.weaponID));
				lotteryWeaponsList.Add(new LotteryItemInfo(0, _prize.weaponID));
			}
		}

		RefushDataDisplay();
		UIMenu_Gashapon.singleton.StartGasahpon();
	}

	private bool IsFriendValue(EggType _type)
	{
		return _type == EggType.FriendValues_One || _type == EggType.FriendValues_Ten;
	}

	private int GetTimes(EggType _type)
	{
		if(_type == EggType.FriendValues_Ten || _type == EggType.Gems_Ten)
			return 10;
		return 1;
	}

	private int GetCost(EggType _type)
	{
		switch(_type)
		{
			case EggType.FriendValues_One:
				return GameConstant.Gashapon_CostGold;
			case EggType.FriendValues_Ten:
				return GameConstant.Gashapon_CostGold * GameConstant.Gashapon_FriValueDiscount;
			case EggType.Gems_One:
				return GameConstant.Gashapon_costGem;
			default:
				return GameConstant.Gashapon_costGem * GameConstant.Gashapon_GemDiscount;
		}
	}

	//LotteryXMLInfo.Lottery的表：1 好友值，2 宝石，3 宝石2
	private int GetPool(EggType _type)
	{
		if(IsFriendValue(_type))
			return 1;
		if(_type == EggType.Gems_One)
			return 2;
		return 3;
	}
}
