using UnityEngine;

/// <summary>
/// The social panel; a card in the friend list shows that friend's weapon in detail.
/// </summary>
public class UIMenu_Social : MonoBehaviour
{
	public static UIMenu_Social singleton;

	void Awake()
	{
		singleton = this;
	}

	//_id: 好友ID
	public void MyFriendInfo(string _id)
	{
		UIMenuControl.singleton.DisplayDetailWeaponInfo(GameRunningData.m_pIns.friends[_id].weapon);
		UIMenu_DetailWeaponInfo.singleton.HideWeaponLock();
	}
}
