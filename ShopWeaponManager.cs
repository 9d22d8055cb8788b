/*
 * Builds and runs the weapon shop screen, plus gift and gem sub-panels created on first use. Start
 * sets the singleton, fills the scroll list from the fixed weapons table and parks the list
 * off-screen. The list is shown and hidden by moving it, not by deactivating it. Clicking an entry
 * opens its detail view. Buying goes through a confirm dialog to the billing manager, whose
 * success callback adds a cloned weapon, takes the cost by currency type, saves and logs analytics
 * events. backType records which screen is open, so Invoke_Back knows whether to return to the
 * list or to the main panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// Pairs a weapon created from its id with the currency type and price the shop charges.
/// BuyWeaponSuccess treats type 1 as gold, 2 as gems and 3 as deducting nothing.
/// </summary>
public class ShopWeaponInfo
{

	public Weapon weapon;
	
	public int type;
	public int cost;

	public ShopWeaponInfo(string _id, int _type, int _cost){
		weapon = WeaponFactory.Instance().CreateWeapon(_id);
		type = _type;
		cost = _cost;
	}

}

public class WeaponShopManager : MonoBehaviour {
	
	public static WeaponShopManager	instance;
	
	public WeaponShopSprite	sprite;
	
	public ScrollList	scrollList;
	
	public GameObject	obj_ShopParent;
	
	public GameObject	obj_Back;

	[HideInInspector]
	public	GameObject	obj_BagGiftPanel;
	[HideInInspector]
	public	GameObject	obj_GemsPanel;
	
	public Animation	anim_Head;
	public Animation	anim_List;
	
	public GameObject	obj_ShopWeaponParent;
	public Animation	obj_MainPanel;

	public GameObject	pre_BagGift;
	public GameObject	pre_Gems;

	public SpriteText	weaponPrice;

	/// <summary>
	/// EnterWeaponShop resets this to zero, and zero is read as nothing saved, so a list really
	/// sitting at the origin is not restored.
	/// </summary>
	Vector3	oldWeaponListPos;

	BackType_Shop	backType;

	private ShopCity_Gift ShopCity_BagGift;
	private ShopCity_Gift ShopCity_Gems;

	/// <summary>
	/// Maps a weapon colour to the attribute prefix in the purchase prompt. A colour missing here
	/// makes BuyWeapon fall back to the text without a prefix.
	/// </summary>
	private static Dictionary<WEAPON_COLOR,string> colorDic = new Dictionary<WEAPON_COLOR, string>(){
		{WEAPON_COLOR.RED,"火属性"},
		{WEAPON_COLOR.BLUE,"水属性"},
		{WEAPON_COLOR.GREEN,"木属性"},
		{WEAPON_COLOR.WHITE,""},
		{WEAPON_COLOR.NONE,""}
	};

	/// <summary>
	/// Each entry's position is the index used by the buttons, the price label and billing, so the
	/// order matters.
	/// </summary>
	private ShopWeaponInfo[] weapons = new ShopWeaponInfo[]
	{
		new ShopWeaponInfo ("13152000000003", 3, 20),
		new ShopWeaponInfo ("13252000000003", 3, 20),
		new ShopWeaponInfo ("13352000000003", 3, 20),
		new ShopWeaponInfo ("02152000000003", 3, 20),
		new ShopWeaponInfo ("02252000000003", 3, 20),
		new ShopWeaponInfo ("02352000000003", 3, 20),
		new ShopWeaponInfo ("07152000000003", 3, 20),
		new ShopWeaponInfo ("07252000000003", 3, 20),
		new ShopWeaponInfo ("07352000000003", 3, 20)
	};
	
	void 	Start () 
	{
		instance = this;
		InitShopItems();

		HideWeaponShop();
	}
	
	public void EnterWeaponShop()
	{
		HideAllPanels();

		obj_Back.SetActive(false);
		weaponPrice.gameObject.SetActive(false);

		obj_MainPanel.gameObject.SetActive(true);

		oldWeaponListPos = Vector3.zero;

		backType = BackType_Shop.None;

		scrollList.RestoreMovingPos();

		obj_MainPanel.Play();

		anim_Head.Play();
	}

	public void ResetWeaponShop()
	{
		if(!obj_MainPanel.gameObject.activeSelf)
		{
			EnterWeaponShop();

			UIMenu_DetailWeaponInfo.singleton.HiddDetailInfo();
		}
	}

	public void SetShopWeaponHide()
	{
		obj_ShopWeaponParent.SetActive(false);
	}
	
	
	/// <summary>
	/// There is one call per table entry, indexes 0 to 8, so adding a weapon to the table needs a
	/// matching call here.
	/// </summary>
	void InitShopItems()
	{
		ShowShopItem(0,weapons[0]);
		ShowShopItem(1,weapons[1]);
		ShowShopItem(2,weapons[2]);
		ShowShopItem(3,weapons[3]);
		ShowShopItem(4,weapons[4]);
		ShowShopItem(5,weapons[5]);
		ShowShopItem(6,weapons[6]);
		ShowShopItem(7,weapons[7]);
		ShowShopItem(8,weapons[8]);

		scrollList.transform.position = new Vector3(0,0,0);
		scrollList.RefushChildernPosition();
	}
	
	
	public void ShowShopItem(int _index, ShopWeaponInfo info)
	{
		// Spawned far off-screen so it is not seen before the scroll list positions it.
		WeaponShopSprite spirte = (WeaponShopSprite)Instantiate(sprite, new Vector3(-1000, -1000,0), Quaternion.identity);
		
		spirte.Init(info.weapon, info.type, info.cost);
		
		spirte.index = "" + _index;
		spirte.button.scriptWithMethodToInvoke = this;
		// The button passes the index back as text, which Invoke_ClickWeaponShopPanel parses with
		// int.Parse.
		spirte.button.methodWithParam = "Invoke_ClickWeaponShopPanel(" + _index + ")";
		
		scrollList.AddItem(spirte);
	}

	public void ShowWeaponShop()
	{
		anim_Head.gameObject.SetActive(true);
		anim_Head.Play();

		// Moves the list into view; HideWeaponShop parks it at (-1000,-500), so position alone
		// decides visibility.
		scrollList.transform.localPosition = new Vector3(15.0f,6.0f,0);

		scrollList.InitList();
		
		scrollList.Mousecount = 0;
		scrollList.isEnableMoving = true;
		scrollList.ShowRightScrollBtn();

		weaponPrice.gameObject.SetActive(true);
		// The label always shows the first entry's cost, written after a single backslash
		// character.
		weaponPrice.Text = "\\" + weapons[0].cost + "";
	}
	
	public void HideWeaponShop()
	{
		scrollList.transform.localPosition = new Vector3(-1000,-500,0);

		scrollList.isEnableMoving = false;
	}


	public void Invoke_ClickWeaponShopPanel(string _index)
	{
		SoundController.m_pIns.PlaySoundByName("SelectCard");

		anim_Head.gameObject.SetActive(false);
		
		// Saved before HideWeaponShop moves the list away, so Invoke_Back can put it back.
		oldWeaponListPos = scrollList.transform.localPosition;
		
		backType = BackType_Shop.DetailInfo;

		HideWeaponShop();
	
		obj_Back.SetActive(true);
		
		UIMenu_DetailWeaponInfo.singleton.DisplayDetailInfo(weapons[int.Parse (_index)].weapon, false);
		UIMenu_DetailWeaponInfo.singleton.HideWeaponLock();
		
		scrollList.MovingOnePos();
	}

	public void BuyWeapon(int _index)
	{
		string content;
		try{
			// Replace swaps every "x" in the template for the first entry's price. If the colour
			// has no dictionary entry, the indexer throws and the catch rebuilds the text without
			// the prefix.
			content = GlobalText.WeaponShop_Content.Replace("x",""+weapons[0].cost) + colorDic[weapons[_index].weapon.Color] + weapons[_index].weapon.name + "？";

		}catch{
			content = GlobalText.WeaponShop_Content.Replace("x",""+weapons[0].cost) + weapons[_index].weapon.name + "？";
		}



		DialogManager.instance.Init(GlobalText.WeaponShop_TipHead
			,content,
			delegate(){
				// Billing starts only when the dialog's confirm delegate fires; the second action
				// is null.
				BillingManager.instance.BuyShop(_index, new EventResult(BuyWeaponSuccess), new EventResult(BuyWeaponFailed));
				},
			null
			);


	}

	public void BuyWeaponSuccess(params string[] strs)
	{

		// Billing passes the purchased table index back as the first string.
		int index = int.Parse(strs[0]);


		//Add Weapon
		int nnn = ProfileManager.GetSingleton().AddWeapon(weapons[index].weapon.Clone());
		// AddWeapon received a clone of the table weapon, so the player's copy is separate from
		// the shop template. The package index it returned locates the new weapon for the scroll
		// list.
		ScrollListManager.instance.AddWeapon(nnn,GameRunningData.m_pIns.package.weapons[nnn]);

		switch(weapons[index].type)
		{
			case 1:
				GameRunningData.m_pIns.userInfo.gold -= weapons[index].cost;
				break;
			case 2:
				GameRunningData.m_pIns.userInfo.gem -= weapons[index].cost;
				break;
			case 3:
				
				break;

		}

		// Saved after the currency change, so any deduction persists together with the new weapon.
		ProfileManager.GetSingleton().SaveUserInfo();

		DialogManager.instance.Init(string.Empty, GlobalText.BoughtGame_Success,null);


		Dictionary<string,string> paramDic = new Dictionary<string, string>();
		paramDic.Add("PlayerID",""+GameRunningData.m_pIns.userInfo.userId);
		paramDic.Add("WeaponName",""+weapons[index].weapon.name);

		FlurryAgent.logEvent("BuyWeaponSuccess",paramDic);
		MobclickAgent.onEvent("BuyWeaponSuccess",paramDic);

	}
	
	public void BuyWeaponFailed(params string[] strs)
	{
		DialogManager.instance.Init(string.Empty, GlobalText.BoughtGame_Failed,null);
	}


	public void RefreshGiftShop()
	{
		if(ShopCity_BagGift != null)
		{
			ShopCity_BagGift.EnterBagGift();
		}
	}

	#region Invoke gift button

	void HideAllPanels()
	{
		obj_MainPanel.gameObject.SetActive(false);
		obj_ShopWeaponParent.SetActive(false);
		if(obj_BagGiftPanel != null)
		{
			obj_BagGiftPanel.SetActive(false);
		}
		if(obj_GemsPanel != null)
		{
			obj_GemsPanel.SetActive(false);
		}

		ScrollListManager.instance.friendList.HideWeaponScrollBtn();
	}

	void Invoke_BuyWeaponBtn()
	{
		HideAllPanels();

		obj_ShopWeaponParent.SetActive(true);

		obj_Back.SetActive(true);

		ShowWeaponShop();
		anim_List.Play();

		backType = BackType_Shop.Weapon;
	}

	void Invoke_BuyGiftsBtn()
	{
		HideAllPanels();

		// Created from its prefab on first use and reused afterwards; HideAllPanels null-checks it
		// because it may not exist yet.
		if(obj_BagGiftPanel == null)
		{
			obj_BagGiftPanel = (GameObject)Instantiate(pre_BagGift);
			obj_BagGiftPanel.transform.parent = obj_ShopParent.transform;

			ShopCity_BagGift = obj_BagGiftPanel.GetComponent <ShopCity_Gift>();

		}

		obj_Back.SetActive(true);


		obj_BagGiftPanel.SetActive(true);

		ShopCity_BagGift.EnterBagGift();
		
		anim_Head.Play();

		backType = BackType_Shop.Gift;
	}

	void Invoke_BuyGemsBtn()
	{
		HideAllPanels();
		
		obj_Back.SetActive(true);
		
		if(obj_GemsPanel == null)
		{
			obj_GemsPanel = (GameObject)Instantiate(pre_Gems);
			obj_GemsPanel.transform.parent = obj_ShopParent.transform;

			ShopCity_Gems = obj_GemsPanel.GetComponent <ShopCity_Gift>();
		}
		
		obj_GemsPanel.SetActive(true);
		
		ShopCity_Gems.EnterGemsShop();

		anim_Head.Play();

		backType = BackType_Shop.Gems;
	}

	void Invoke_Back()
	{
		// Runs in every case. In the DetailInfo branch the saved position then replaces the
		// default (15,6) set here.
		ShowWeaponShop();

		SoundController.m_pIns.PlaySoundByName("Back");

		if(backType == BackType_Shop.DetailInfo)
		{
			if(oldWeaponListPos != Vector3.zero)
			{
				scrollList.transform.localPosition = oldWeaponListPos;
			}

			anim_Head.gameObject.SetActive(true);
			anim_Head.Play();

			UIMenu_DetailWeaponInfo.singleton.HiddDetailInfo();
	
			scrollList.RestoreMovingPos();

			backType = BackType_Shop.Weapon;

			weaponPrice.gameObject.SetActive(false);

		}else if(backType == BackType_Shop.Gift || backType == BackType_Shop.Gems || backType == BackType_Shop.Weapon)
		{
			// Leaving the list, gift or gem screen returns to the main panel, and EnterWeaponShop
			// resets backType to None.
			obj_Back.SetActive(false);

			HideAllPanels();

			EnterWeaponShop();
		}	


	}


	#endregion
}
