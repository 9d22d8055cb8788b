using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// loan 雇佣系统: makes the helpers offered on the helper screen, one lansquenet of each kind,
/// best first (special troop, 4-star veteran, 3-star veteran, recruit), each lending a weapon of
/// its kind's stars (5, 4, 3, 2) at the player's level (at most the weapon's top level), named
/// from GlobalText's lansquenet titles and names. The kind sets the hire price (UIMenu_Stage,
/// MenuStageManager); the recruit is free.
/// </summary>
public static class LansquenetSystem
{
	private static LansquenetType[] lansquenetTypes = { LansquenetType.SpecialTroop, LansquenetType.Veteran_4Star, LansquenetType.Veteran_3Star, LansquenetType.Recruit };
	private static int[] weaponStars = { 5, 4, 3, 2 };

	public static void CreateLansquenetInfo()
	{
		GameRunningData.m_pIns.helpPartnerDic.Clear();

		int _level = GameRunningData.m_pIns.userInfo.level;
		string[] _names = SplitText(GlobalText.Lansquenet_Names);

		for(int i = 0; i < lansquenetTypes.Length; i++)
		{
			FriendInfo _info = new FriendInfo();
			_info.friendId = "Lansquenet" + (int)lansquenetTypes[i];
			_info.name = RandomItem(SplitText(GetPrefix(lansquenetTypes[i]))) + RandomItem(_names);
			_info.level = _level;
			_info.isFriend = 0;
			_info.lansquenetType = lansquenetTypes[i];

			//武器：名称+颜色+星级+等级+经验+锁+po+技能等级
			List<string> _weaponNames = GetWeaponNames(weaponStars[i]);
			int _weaponLevel = System.Math.Min(_level, 10 + weaponStars[i] * 10);
			_info.weaponId = RandomItem(_weaponNames.ToArray()) + UnityEngine.Random.Range(1, 4) + weaponStars[i] + _weaponLevel.ToString("00") + "00000001";
			_info.weapon = WeaponFactory.Instance().CreateWeapon(_info.weaponId);

			GameRunningData.m_pIns.helpPartnerDic.Add(_info.friendId, _info);
		}

		ScrollListManager.instance.helpPartnerList.RemoveAll();
		ScrollListManager.instance.InitWithHelpPartnerWeapons();
		ScrollListManager.instance.UpdateFriendWeaponElements(WayToWeaponList.Stage_FriendSelect, ScrollListManager.instance.helpPartnerList, GameRunningData.m_pIns.helpPartnerDic);
	}

	private static string GetPrefix(LansquenetType _type)
	{
		if(_type == LansquenetType.SpecialTroop)
			return GlobalText.Lansquenet_Prefix_SpecialTroop;
		if(_type == LansquenetType.Recruit)
			return GlobalText.Lansquenet_Prefix_Recruit;
		return GlobalText.Lansquenet_Prefix_Veteran;
	}

	//"a/b/c/" → a, b, c
	private static string[] SplitText(string _text)
	{
		return _text.Split(new char[]{'/'}, System.StringSplitOptions.RemoveEmptyEntries);
	}

	private static string RandomItem(string[] _items)
	{
		return _items[UnityEngine.Random.Range(0, _items.Length)];
	}

	//武器表中该星级的武器名称（两位）
	private static List<string> GetWeaponNames(int _star)
	{
		List<string> _weaponNames = new List<string>();
		TextAsset _ta = (TextAsset)Resources.Load("Weapon/WeaponInfo", typeof(TextAsset));
		XmlDocument _xmlDoc = new XmlDocument();
		_xmlDoc.LoadXml(_ta.text);
		foreach(XmlNode _node in _xmlDoc.SelectSingleNode("Weapons").ChildNodes)
		{
			XmlElement _element = _node as XmlElement;
			if(_element != null && _element.GetAttribute("type") != "NONE" && _element.GetAttribute("star") == _star.ToString())
			{
				_weaponNames.Add(_element.GetAttribute("id").Substring(0, 2));
			}
		}
		return _weaponNames;
	}
}
