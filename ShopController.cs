/*
 * Runs the gem shop panel and its one-off bundles. Opening the panel picks which item rows and
 * which gift offer to show. Gem purchases go from a confirmation dialog to BillingManager, whose
 * result comes back through PurchaseGemSuccess or PurchaseGemFailed. The success path credits
 * gems, logs analytics events and saves the profile. currentPurchaseIndex and isBuySuccess carry
 * state between these callbacks, and CloseShopPanel uses isBuySuccess to choose which caller
 * callback to run. Gift and item purchases have their own billing callbacks, which grant rewards
 * directly.
 */
using UnityEngine;
using System.Collections.Generic;


public class ShopController : MonoBehaviour
{

    public GameObject ShopPanel;
    public Animation showAnim;
    public GameObject[] Items;
    public GameObject[] GemNums;
    public GameObject[] Moneys;
    public GameObject[] Dis;
    public GameObject[] Discounts;
    public SpriteText[] giveGems;
    public static ShopController instance;
    public bool freeGem = false;
	
	/// <summary>
	/// gemNums, moneys, giveCounts and shopId are indexed by slot; a slot's gem credit is gemNums
	/// plus giveCounts.
	/// </summary>
	public int[] gemNums = new int[]{2, 10, 20, 130, 300, 570};
	public float[] moneys = new float[]{100f, 500f, 1000f, 6f, 12f, 20f};
	public float[] discounts = new float[]{1f, 0.83f, 0f, 8f, 0.76f, 0.73f, 0.71f};
	public int[] shopId = new int[]{1634, 4, 67, 17, 45, 632};
	public int[] giveCounts = new int[6];
	
	BuySuccessCallBack buysuccessCallBack;
	BuyFailedCallBack buyFailedCallBack;
	
	/// <summary>
	/// One-based slot chosen by the player, or -1 before any purchase; billing results are matched
	/// against it minus one.
	/// </summary>
	public int currentPurchaseIndex = -1;
	/// <summary>
	/// Reset to false in Purchase and set to true in PurchaseSuccess; CloseShopPanel reads it to
	/// pick a callback.
	/// </summary>
	bool isBuySuccess;
	
	public GameObject obj_NewPlayerParent;
	public GameObject obj_GenericGiftPar;
	public SpriteText newGift_Gems;
	public SpriteText newGift_Coins;
	public SpriteText newGift_AwardD;
	
	public SpriteText gift_Gems;
	public SpriteText gift_AwardD;
	public SpriteText gift_Cards;
	public SpriteText gift_ScreenItems;
	public SpriteText SomeGift_RMB;
	public UIButton buyBtn;
	
	public GameObject NBombItem;
	public SpriteText itemCounts;
	public SpriteText itemPrice;
	// Use this for initialization
	void Start () {
		instance = this;
		// Keeps the shop alive across scene loads, so the static instance stays usable.
		DontDestroyOnLoad (this);
		
		SetGemNums(gemNums);
		SetMoneys(moneys);
		SetDiscount(discounts);
		SetGiveGems(giveCounts);
		ShopPanel.SetActive(false);
		buysuccessCallBack = null;
		buyFailedCallBack = null;
		isBuySuccess = false;
		DisplaySimpleItems ();
	}
	
	public void ShowShopPanel()
	{
		
		ShowShopPanel(1);
	}
	
	public void ShowShopPanel(int _type)
	{
        // Type 2 disables the panel animation so the panel appears without it; every other type
        // plays it.
        if (_type == 2)
        {
            showAnim.playAutomatically = false;
            showAnim.enabled = false;
        }
        else
        { 
            showAnim.playAutomatically = true;
            showAnim.enabled = true;
        }
        ShopPanel.SetActive(true);
		// Callbacks are cleared so closing this panel cannot fire callbacks left by an earlier
		// caller.
		buysuccessCallBack=null;
		buyFailedCallBack=null;
		
		CheckType(_type);
		SetDiscount(discounts);
	}
	
	public void ShowShopPanel(int _type,BuySuccessCallBack _success,BuyFailedCallBack _failed)
	{
		buysuccessCallBack=_success;
		buyFailedCallBack=_failed;

        if (_type == 2)
        {
            showAnim.playAutomatically = false;
            showAnim.enabled = false;
        }
        else
        { 
            showAnim.playAutomatically = true;
            showAnim.enabled = true;
        }
		ShopPanel.SetActive(true);
		CheckType(_type);
	}
	
	void CheckType(int _type)
	{
		// Type 1 shows item rows 3 to 5 and hides the bomb item, and type 2 does the reverse.
		// Other values leave the rows unchanged but still pick a gift offer.
		if (_type == 1)
		{
			for (int i = 3; i<6; i++)
			{
				Items[i].SetActive(true);
			}
			NBombItem.SetActive(false);
		}
		else if (_type == 2)
		{
			NBombItem.SetActive(true);
			for (int i = 3; i<6; i++)
			{
				Items[i].SetActive(false);
			}
		}
		
		// A stored 0 means the newbie gift has not been bought; Successs_NewPlayerGift writes 1,
		// after which the generic gift is shown.
		int nums=ProfileManager.GetSingleton() .GetInt("IsGettingNewPlayerGift",0);
		obj_NewPlayerParent.SetActive(false);
		obj_GenericGiftPar.SetActive(false);
		if (nums==0)
		{
			DisplayNewPlayerGift();
		}
		else
		{
			DisplayGenericGift();
		}
	}
	
	void Invoke_CloseShopPanel()
	{
		CloseShopPanel();
		SoundController.m_pIns.PlaySoundByName("Back");
	}
	/// <summary>
	/// CloseThe ShopPanel with BuySuccess call back or BuyFailed callBack
	/// </summary>
	public void CloseShopPanel()
	{
		
		if (isBuySuccess)
		{
			if (buysuccessCallBack != null)
			{
				buysuccessCallBack();
			}
		}
		else
		{
			
			if (buyFailedCallBack != null)
			{
				buyFailedCallBack();
			}
		}
		CloseRealShop();
	}
	/// <summary>
	/// CloseThe ShopPanel  without BuySuccess call back or BuyFailed callBack
	/// </summary>
	void CloseRealShop()
	{
		ShopPanel.SetActive(false);
		// Stops any pending scheduled call of DisplayShopActivity, so it cannot fire after the
		// panel is hidden.
		CancelInvoke("DisplayShopActivity");
	}
	/// <summary>
	/// 设置商品ID
	/// </summary>
	/// <param name="_ids">所有道具的商品ID</param>
	public void SetShopId(int[] _ids)
	{
		// Copies only as many ids as are given; more ids than shopId holds throws an index
		// exception.
		for (int i = 0; i < _ids.Length; i++)
		{
			shopId[i] = _ids[i];
		}
	}
	/// <summary>
	/// 设置赠送金币数量
	/// </summary>
	/// <param name="_gives"></param>
	public void SetGiveGems(int[] _gives)
	{
		for (int i = 0; i < _gives.Length; i++)
		{
			// The label text comes from the giveCounts field, while the argument only sets how
			// many labels are written; each one reads like "5!".
			giveGems[i].Text = "" + giveCounts[i] + "!";
		}
	}
	/// <summary>
	/// 设置所有金币数量
	/// </summary>
	/// <param name="_nums"></param>
	public void SetGemNums(int[] _nums)
	{
		// The loop bound is the number of label objects, so _nums must be at least that long;
		// stored values feed dialogs and gem crediting.
		for (int i = 0; i < GemNums.Length; i++)
		{
			SpriteText gems = GemNums[i].GetComponent<SpriteText>();
			gems.Text = "" + _nums[i];
			gemNums[i] = _nums[i];
		}
	}
	/// <summary>
	/// 设置所有金币对应价格
	/// </summary>
	/// <param name="_moneys"></param>
	public void SetMoneys(float[] _moneys)
	{
		for (int i = 0; i < Moneys.Length; i++)
		{
			SpriteText buyMoney = Moneys[i].GetComponent<SpriteText>();
			buyMoney.Text = "\\" + _moneys[i];
			moneys[i] = _moneys[i];
		}
	}
	/// <summary>
	/// 设置所有道具折扣
	/// </summary>
	/// <param name="_discount"></param>
	public void SetDiscount(float[] _discount)
	{
		for (int i = 0; i < _discount.Length; i++)
		{
			
			// Only an exact 0 hides a badge; with the default array, the third entry hides Dis[2].
			if (_discount[i] == 0)
			{
				Dis[i].SetActive(false);
			}
			else
			{
				Dis[i].SetActive(true);
			}
			discounts[i] = _discount[i];
		}
	}
	
	public void Invoke_Purchase(string _index)
	{
		SoundController.m_pIns.PlaySoundByName("SelectCard");
		currentPurchaseIndex = int.Parse(_index);
		
		// x in the template becomes the base gem count, without the bonus; Purchase runs only on
		// confirm.
		DialogManager.instance.Init(GlobalText.Dialog_Shop_SureBuy, GlobalText.Shop_Dialog_Buy1.Replace("x",gemNums[currentPurchaseIndex-1]+""), Purchase, null);
	}
	
	public void Purchase()
	{
		isBuySuccess = false;
		// The slot is passed zero-based; BillingManager reports back through PurchaseGemSuccess or
		// PurchaseGemFailed.
		BillingManager.instance.BuyGem(currentPurchaseIndex - 1, PurchaseGemSuccess, PurchaseGemFailed);
		Dictionary<string , string> para = new Dictionary<string , string>();
		para.Add("PlayerID",""+GameRunningData.m_pIns.userInfo.userId);
		// The logged amount includes the bonus: slot 1 with 2 gems and giveCounts 0 logs "Gem :
		// 2".
		para.Add("IAP","Gem : "+(gemNums[currentPurchaseIndex-1]+giveCounts[currentPurchaseIndex-1]));
		FlurryAgent.logEvent("ClickIAP",para);
		MobclickAgent.onEvent("ClickIAP",para);
		
	}
	
	public void PurchaseSuccess()
	{
		isBuySuccess = true;
		SoundController.m_pIns.PlaySoundByNameSolo("GainGems");
		// Setting isBuySuccess first means that confirming the dialog below closes the panel
		// through the success callback.
		GameRunningData.m_pIns.userInfo.gem += gemNums[currentPurchaseIndex - 1]+giveCounts[currentPurchaseIndex-1];
		DialogManager.instance.Init(GlobalText.Dialog_Shop_SuccessBuy,GlobalText.Shop_Dialog_BuySuccess , CloseShopPanel);
		Dictionary<string , string> para = new Dictionary<string , string>();
		para.Add("PlayerID",""+GameRunningData.m_pIns.userInfo.userId);
		para.Add("IAP","Gem : "+(gemNums[currentPurchaseIndex-1]+giveCounts[currentPurchaseIndex-1]));
		FlurryAgent.logEvent("FinishIAP",para);
		MobclickAgent.onEvent("FinishIAP",para);
		// isGemBought starts at 0, so only the first successful purchase logs UniquePayingUser
		// before the counter rises.
		if (GameRunningData.m_pIns.userInfo.isGemBought == 0)
		{
			FlurryAgent.logEvent("UniquePayingUser",para);
			MobclickAgent.onEvent("UniquePayingUser",para);
			GameRunningData.m_pIns.userInfo.isGemBought += 1;
		}
		ProfileManager.GetSingleton().SaveUserInfo();
		UIMenuControl.singleton.RefreshUserInfoData ();
	}

	public void PurchaseGemSuccess(params string[] str)
	{
		// str[0] holds the zero-based slot the store completed. If the player picked "3", billing
		// must report "2". With no purchase started (-1), the result is ignored.
		int _id = int.Parse(str[0]);
		if(currentPurchaseIndex!=-1)
		{
		if (_id == currentPurchaseIndex - 1)
		{
			PurchaseSuccess ();
		}
		else
		{
			DialogManager.instance.Init(GlobalText.Dialog_Shop_FailBuy,GlobalText.Shop_Dialog_BuyFailed,CloseShopPanel);
		}
		}
	}
	
	public void PurchaseGemFailed (params string[] strs)
	{
		ServerLoading.instance.Hidden ();
		DialogManager.instance.Init(GlobalText.Dialog_Shop_FailBuy,GlobalText.Shop_Dialog_BuyFailed,CloseShopPanel);
	}

	void DisplayNewPlayerGift()
	{
		obj_NewPlayerParent.SetActive(true);
		obj_GenericGiftPar.SetActive(false);

		newGift_Gems.Text = GameConstant.NewPlayerGift_Gems+"";
		newGift_Coins.Text = GameConstant.NewPlayerGift_Coins+"";
		newGift_AwardD.Text = GameConstant.NewPlayerGift_AwardDTimes+"";
		SomeGift_RMB.Text = GameConstant.NewPlayerGift_RMB+"";

		// The same buy button serves both offers; its method string passes "0" or "1" to
		// Invoke_PurchaseGift.
		buyBtn.methodWithParam = "Invoke_PurchaseGift(0)";
	}
	
	void DisplayGenericGift()
	{
		obj_NewPlayerParent.SetActive(false);
		obj_GenericGiftPar.SetActive(true);
		gift_Gems.Text = GameConstant.GenericGift_Gems+"";
		gift_Cards.Text = GameConstant.GenericGift_Cards+"";
		gift_ScreenItems.Text = GameConstant.GenericGift_ClearItem+"";
		gift_AwardD.Text = GameConstant.GenericGift_AwardD+"";
		SomeGift_RMB.Text = "\\"+GameConstant.GenericGift_RMB;
		buyBtn.methodWithParam = "Invoke_PurchaseGift(1)";
	}
	
	void Invoke_PurchaseGift(string _index)
	{
		SoundController.m_pIns.PlaySoundByName("Select");
		// Any string other than "0" or "1" starts no purchase.
		if (_index == "0") //买新手礼包
		{
			BillingManager.instance.BuyNewbieGift (Successs_NewPlayerGift,Purchase_Failed);
		}
		else if (_index == "1") //买普通礼包
		{
			BillingManager.instance.BuyNormalGift (Success_GenericGift,Purchase_Failed);
		}
	}
	
	void Successs_NewPlayerGift(params string[] str)
	{
		// The dialog is set up first and the rewards are granted right after it; closing the
		// dialog switches the display to the generic gift and closes the panel.
		DialogManager.instance.Init (GlobalText.Reward_TipHead, GlobalText.NewPlayerGift,()=>{SoundController.m_pIns.PlaySoundByName("GainGems");DisplayGenericGift();CloseShopPanel();});
		GameRunningData.m_pIns.userInfo.gem += GameConstant.NewPlayerGift_Gems;
		GameRunningData.m_pIns.userInfo.gold += GameConstant.NewPlayerGift_Coins;
		GameRunningData.m_pIns.userInfo.DoubleReward += GameConstant.NewPlayerGift_AwardDTimes;
		ProfileManager.GetSingleton ().SaveUserInfo ();
		// The flag is written after the save, so later openings show the generic gift.
		ProfileManager.GetSingleton ().SetInt("IsGettingNewPlayerGift",1);
		// The empty catch lets a failing menu refresh pass, so the gift shop refresh and analytics
		// still run.
		try{
			UIMenuControl.singleton.RefreshUserInfoData ();
		}
		catch{
		}
		WeaponShopManager.instance.RefreshGiftShop();
		Dictionary<string , string> para = new Dictionary<string , string>();
		para.Add("PlayerID",""+GameRunningData.m_pIns.userInfo.userId);
		FlurryAgent.logEvent("BuyNewbieGiftSuccess",para);
		MobclickAgent.onEvent("BuyNewbieGiftSuccess",para);
	}
	
	void Success_GenericGift(params string[] str)
	{
		DialogManager.instance.Init (GlobalText.Reward_TipHead, GlobalText.GenericGift, ()=>{SoundController.m_pIns.PlaySoundByName("GainGems");CloseShopPanel();});
		// One weapon is created per card count and added to the profile. It is then appended to
		// the scroll list at the package's MaxIndex, and a list failure is ignored so the rest of
		// the rewards still apply.
		for(int i=0;i<GameConstant.GenericGift_Cards;i++)
		{
			Weapon weapon = WeaponFactory.Instance ().CreateWeapon (GameConstant.GenericGift_CardID);
			ProfileManager.GetSingleton ().AddWeapon (weapon);
			try{
				ScrollListManager.instance.AddWeapon(GameRunningData.m_pIns.package.MaxIndex,weapon);
			}
			catch{
			}
		}
		GameRunningData.m_pIns.userInfo.gem += GameConstant.GenericGift_Gems;
		GameRunningData.m_pIns.userInfo.DoubleReward += GameConstant.GenericGift_AwardD;
		GameRunningData.m_pIns.userInfo.NBombNum += GameConstant.GenericGift_ClearItem; 
		ProfileManager.GetSingleton().SaveUserInfo ();
		try{
			UIMenuControl.singleton.RefreshUserInfoData ();
		}
		catch{
		}
		Dictionary<string , string> para = new Dictionary<string , string>();
		para.Add("PlayerID",""+GameRunningData.m_pIns.userInfo.userId);
		FlurryAgent.logEvent("BuyNormalGiftSuccess",para);
		MobclickAgent.onEvent("BuyNormalGiftSuccess",para);
	}
	
	void DisplaySimpleItems()
	{
		itemCounts.Text = GameConstant.Gift_ItemCounts + "";
		itemPrice.Text = "\\" + GameConstant.Gift_ItemPrices;
	}
	
	void INvoke_SimpleClearScreenItem()
	{
		SoundController.m_pIns.PlaySoundByName("Select");
		BillingManager.instance.BuyNBomb(Purchase_ItemsSuccess,Purchase_Failed);
	}
	
	void Purchase_ItemsSuccess(params string[] str)
	{
		// Grants Gift_ItemCounts bombs and leaves the shop panel open; the dialog only plays a
		// sound.
		DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.BuyItemOver.Replace("x", GameConstant.Gift_ItemCounts + ""),()=>{SoundController.m_pIns.PlaySoundByName("GainGems");});
		GameRunningData.m_pIns.userInfo.NBombNum += GameConstant.Gift_ItemCounts;
		ProfileManager.GetSingleton ().SaveUserInfo ();
		Dictionary<string , string> para = new Dictionary<string , string>();
		para.Add("PlayerID",""+GameRunningData.m_pIns.userInfo.userId);
		FlurryAgent.logEvent("BuyNBombSuccess",para);
		MobclickAgent.onEvent("BuyNBombSuccess",para);
	}
	
	public void Purchase_Failed(params string[] str)
	{
		DialogManager.instance.Init("", GlobalText.BoughtGame_Failed, null);
	}
	
	/// <summary>
	/// Returns the field array itself, so a caller that changes it changes what the shop credits
	/// and shows.
	/// </summary>
	public int[] GetGemsCounts()
	{
		return gemNums;
	}
	
	public float[] GetGemsPrice()
	{
		return moneys;
	}
}
