/*
 * Builds, updates and reorders the DisplaySpirit cards held in four ScrollLists. Each card's
 * string index is its key, and GetItem, RemoveWeapon and the button callbacks all look cards up by
 * it. Package cards follow GameRunningData.m_pIns.package.weapons, helper cards come from a friend
 * dictionary, and lottery cards come from GashaponManager's lotteryWeaponsList. Every change of
 * visibility or order ends in RefushChildernPosition, so the layout follows the spirits list order
 * and hidden cards take no slot. Taps are routed by SetButton, which writes a target script and a
 * "method(arg)" string onto the card's mask UIButton.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the menu's card lists: the package weapons, the hired helpers, the lottery prizes and
/// the social friends. Package cards carry their package index as index, helper cards the friend
/// id, lottery cards their place in the prize list. Each card's mask button is pointed at the
/// screen that opened the list.
/// </summary>
public class ScrollListManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, which Unity runs before the Start of the scene's active objects, so
	/// UIMenuControl.Start and HideAllPanels can reach the lists through it.
	/// </summary>
	public static ScrollListManager instance;

	public ScrollList packageList;
	public ScrollList helpPartnerList;
	public ScrollList lotteryList;
	public ScrollList friendList;

	/// <summary>
	/// Prefabs cloned for each new card: weapon cards through NewWeaponSpirit, material cards in
	/// UpdateLotteryWeaponList.
	/// </summary>
	public WeaponSpirit pre_WeaponSpirit;
	public MaterialSprite pre_MaterialSprite;

	//列表显示时的位置
	public Vector3 listShowPos = Vector3.zero;

	[HideInInspector]
	public WayToWeaponList curUIPanel = WayToWeaponList.None;

	/// <summary>
	/// Hidden lists are parked off screen rather than deactivated, and their dragging is switched
	/// off.
	/// </summary>
	private Vector3 listHidePos = new Vector3(-1000, -500, 0);

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// Package cards are built once with no screen-specific buttons, then all four lists start
		// parked.
		UpdatePackageWeaponElements(WayToWeaponList.None);
		HidePackageList(packageList);
		HidePackageList(helpPartnerList);
		HidePackageList(lotteryList);
		HidePackageList(friendList);
	}

	#region 显示
	public void ShowPackageList(ScrollList _list)
	{
		// The position is set before InitList because InitList records the current localPosition
		// as the list origin, which is the right-hand drag limit; in the reverse order the hidden
		// position would become the origin.
		_list.transform.localPosition = listShowPos;
		_list.InitList();
		_list.isEnableMoving = true;
	}

	//回到保存的滚动位置
	public void ShowPackageList(ScrollList _list, Vector3 _pos)
	{
		// Calling the first overload first makes listShowPos the origin, then the saved scroll
		// position is put back; it is not clamped until the next drag goes through
		// ScrollList.MoveTo.
		ShowPackageList(_list);
		_list.transform.localPosition = _pos;
	}

	public void HidePackageList(ScrollList _list)
	{
		_list.transform.localPosition = listHidePos;
		_list.isEnableMoving = false;
	}
	#endregion

	#region 背包武器
	/// <summary>
	/// Makes the package list match the package again (new cards for new weapons, none for removed
	/// ones), shows every card in package order and sets it up for the screen that opens it.
	/// </summary>
	public void UpdatePackageWeaponElements(WayToWeaponList _way)
	{
		Dictionary<int, Weapon> weapons = GameRunningData.m_pIns.package.weapons;
		// Iterates over a copy because removing from spirits while enumerating it would throw;
		// package card indexes are the package keys written as strings.
		foreach(DisplaySpirit s in packageList.spirits.ToArray())
		{
			if(!weapons.ContainsKey(int.Parse(s.index)))
			{
				packageList.spirits.Remove(s);
				s.DestoryIt();
			}
		}
		// Cards are collected in the dictionary's enumeration order, and SetActive(true) brings
		// back cards hidden by earlier filters such as HideAllExpCard.
		List<DisplaySpirit> ordered = new List<DisplaySpirit>();
		foreach(KeyValuePair<int, Weapon> kv in weapons)
		{
			WeaponSpirit spirit = packageList.GetItem(kv.Key.ToString()) as WeaponSpirit;
			if(spirit == null)
			{
				spirit = NewWeaponSpirit(packageList);
			}
			spirit.gameObject.SetActive(true);
			spirit.Init(kv.Key.ToString(), kv.Value);
			spirit.Init(_way, kv.Key, kv.Value);
			// Only the two weapon-skill ways rewire the mask button here; for other ways the
			// button is left as Init set it.
			if(_way == WayToWeaponList.Equip_WeaponSkill_Base)
				SetButton(spirit.mask, UIMenu_WeaponSkill.singleton, "CurrentSelectedUpgradeWeapon", spirit.index);
			else if(_way == WayToWeaponList.Equip_WeaponSkill_Item)
				SetButton(spirit.mask, UIMenu_WeaponSkill.singleton, "CurrentSelectTheItem", spirit.index);
			ordered.Add(spirit);
		}
		// Refilling from ordered puts the list in package order and drops nothing that survived
		// the removal pass above.
		packageList.spirits.Clear();
		packageList.spirits.AddRange(ordered);
		packageList.RefushChildernPosition();
	}

	public void AddWeapon(int _index, Weapon _weapon)
	{
		// Reusing the card with the same index means a second call for one index updates the card
		// instead of adding a duplicate; a new card goes to the end of the list.
		WeaponSpirit spirit = packageList.GetItem(_index.ToString()) as WeaponSpirit;
		if(spirit == null)
		{
			spirit = NewWeaponSpirit(packageList);
		}
		spirit.Init(_index.ToString(), _weapon);
		spirit.Init(WayToWeaponList.None, _index, _weapon);
		packageList.RefushChildernPosition();
	}

	public void RemoveWeapon(string[] _indexs)
	{
		foreach(string _index in _indexs)
		{
			// Indexes with no card are skipped.
			DisplaySpirit s = packageList.GetItem(_index);
			if(s != null)
			{
				packageList.spirits.Remove(s);
				s.DestoryIt();
			}
		}
		packageList.RefushChildernPosition();
	}

	//经验卡不能用于技能升级
	public void HideAllExpCard()
	{
		// The cast holds because cards reach packageList only through NewWeaponSpirit.
		foreach(DisplaySpirit s in packageList.spirits)
		{
			if(((WeaponSpirit)s).weapon.isExpCard)
				s.gameObject.SetActive(false);
		}
		packageList.RefushChildernPosition();
	}

	//已装备的武器按装备顺序排在最前
	public void EquipedWeaponAtHead(ScrollList _list)
	{
		List<DisplaySpirit> head = new List<DisplaySpirit>();
		// Head order follows currentEquips; equipped indexes without a card are skipped.
		foreach(int i in GameRunningData.m_pIns.package.currentEquips)
		{
			DisplaySpirit s = _list.GetItem(i.ToString());
			if(s != null)
				head.Add(s);
		}
		SetToHead(_list, head);
	}

	//_id: 武器ID的开头
	public void OneWeaponSetToHead(string _id, ScrollList _list)
	{
		// Takes the first card in list order whose weapon id starts with _id; with no match the
		// order is unchanged.
		DisplaySpirit s = _list.spirits.Find(x => x is WeaponSpirit && ((WeaponSpirit)x).weapon.id.StartsWith(_id));
		if(s != null)
			SetToHead(_list, new List<DisplaySpirit>(){ s });
	}

	/// <summary>
	/// Leaves only cards that can feed the chosen weapon's skill: the chosen weapon itself,
	/// experience cards and weapons without a skill are hidden.
	/// </summary>
	public void OnlyLeaveSameSkillWeapons(int _selectedIndex, Weapon _weapon)
	{
		foreach(DisplaySpirit s in packageList.spirits)
		{
			Weapon w = ((WeaponSpirit)s).weapon;
			// Visibility is recomputed for every card. For example, with _selectedIndex 3, card
			// "3" is hidden, as are any experience card and any weapon whose skillId is empty.
			s.gameObject.SetActive(s.index != _selectedIndex.ToString() && !w.isExpCard && w.skillId != string.Empty);
		}
		packageList.RefushChildernPosition();
	}

	//同技能的武器排在最前，返回是否有同技能的武器
	public bool SameSkillWeaponAtHead(ScrollList _list, Weapon _weapon)
	{
		// Only active cards are considered, so cards hidden by OnlyLeaveSameSkillWeapons stay
		// where they are; an empty head leaves the order unchanged and returns false.
		List<DisplaySpirit> head = _list.spirits.FindAll(x => x.gameObject.activeSelf && ((WeaponSpirit)x).weapon.skillId.Equals(_weapon.skillId));
		SetToHead(_list, head);
		return head.Count > 0;
	}
	#endregion

	#region 助战好友
	public void InitWithHelpPartnerWeapons()
	{
		foreach(KeyValuePair<string, FriendInfo> kv in GameRunningData.m_pIns.helpPartnerDic)
		{
			// Each helper gets a new card whose index is the friend id key.
			WeaponSpirit spirit = NewWeaponSpirit(helpPartnerList);
			spirit.Init(kv.Key, kv.Value.weapon);
		}
		helpPartnerList.RefushChildernPosition();
	}

	public void UpdateFriendWeaponElements(WayToWeaponList _way, ScrollList _list, Dictionary<string, FriendInfo> _friends)
	{
		foreach(KeyValuePair<string, FriendInfo> kv in _friends)
		{
			// Cards are matched by friend id; cards whose id is not in _friends stay in the list
			// untouched.
			WeaponSpirit spirit = _list.GetItem(kv.Key) as WeaponSpirit;
			if(spirit == null)
			{
				spirit = NewWeaponSpirit(_list);
			}
			spirit.Init(_way, kv.Value, kv.Value.weapon);
			// Stage selection calls UIMenu_Stage, while the social list calls
			// Invoke_FriendDetailInfo on the card itself.
			if(_way == WayToWeaponList.Stage_FriendSelect)
				SetButton(spirit.mask, UIMenu_Stage.singleton, "Invoke_SelectFriendWeapon", kv.Key);
			else if(_way == WayToWeaponList.Social_MyFriend)
				SetButton(spirit.mask, spirit, "Invoke_FriendDetailInfo", kv.Key);
		}
		_list.RefushChildernPosition();
	}
	#endregion

	#region 扭蛋
	//抽到的武器和材料，按抽到的顺序
	public void UpdateLotteryWeaponList(WayToWeaponList _way)
	{
		// Earlier prize cards are destroyed first. The index i is the prize's position, so a prize
		// of another type creates no card but still uses a number: types [0, 2, 1] give cards "0"
		// and "2".
		lotteryList.RemoveAll();
		List<LotteryItemInfo> items = GashaponManager.singleton.lotteryWeaponsList;
		for(int i = 0; i < items.Count; i++)
		{
			if(items[i].type == 0)
			{
				Weapon weapon = WeaponFactory.Instance().CreateWeapon(items[i].itemId);
				WeaponSpirit spirit = NewWeaponSpirit(lotteryList);
				spirit.Init(i.ToString(), weapon);
				spirit.Init(_way, i, weapon);
				// Routed through this class because the button passes only a string, which
				// Invoke_SelectLotteryWeapon parses back to the int position.
				SetButton(spirit.mask, this, "Invoke_SelectLotteryWeapon", spirit.index);
			}
			else if(items[i].type == 1)
			{
				// Material cards get their mask button later, from SettingWayToMaterialList.
				MaterialSprite sprite = (MaterialSprite)Instantiate(pre_MaterialSprite, new Vector3(-1000, -1000, 0), Quaternion.identity);
				lotteryList.AddItem(sprite);
				sprite.Init(i.ToString(), MaterialReader.Instance().GetMaterialById(items[i].itemId));
			}
		}
		lotteryList.RefushChildernPosition();
	}

	public void SettingWayToMaterialList(WayToMaterialList _way)
	{
		foreach(DisplaySpirit s in lotteryList.spirits)
		{
			MaterialSprite sprite = s as MaterialSprite;
			// Only material cards are wired, and only for Material_Lottery; any other way leaves
			// their buttons as they are.
			if(sprite != null && _way == WayToMaterialList.Material_Lottery)
				SetButton(sprite.mask, UIMenu_Gashapon.singleton, "Invoke_CheckMaterial", sprite.index);
		}
	}

	//按钮只能传字符串参数
	private void Invoke_SelectLotteryWeapon(string _index)
	{
		UIMenu_Gashapon.singleton.Invoke_SelectWeapon(int.Parse(_index));
	}
	#endregion

	private WeaponSpirit NewWeaponSpirit(ScrollList _list)
	{
		// Spawned off screen; AddItem reparents the card to the list, and the caller's
		// RefushChildernPosition gives it its slot.
		WeaponSpirit spirit = (WeaponSpirit)Instantiate(pre_WeaponSpirit, new Vector3(-1000, -1000, 0), Quaternion.identity);
		_list.AddItem(spirit);
		return spirit;
	}

	private void SetToHead(ScrollList _list, List<DisplaySpirit> _head)
	{
		// Head cards are removed and reinserted at the front in _head's order, and the rest keep
		// their relative order: [A, B, C, D] with head [C, A] becomes [C, A, B, D].
		_list.spirits.RemoveAll(s => _head.Contains(s));
		_list.spirits.InsertRange(0, _head);
		_list.RefushChildernPosition();
	}

	private static void SetButton(UIButton _btn, MonoBehaviour _script, string _method, string _arg)
	{
		_btn.scriptWithMethodToInvoke = _script;
		// The argument is put into the string as it is; for example, index 5 gives
		// "CurrentSelectTheItem(5)".
		_btn.methodWithParam = _method + "(" + _arg + ")";
	}
}
