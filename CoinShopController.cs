/*
 * Sells coins for gems inside the game. Start fills six slots of labels from three parallel
 * arrays. Invoke_PurchaseCoin takes a one-based slot index from the UI, checks the gem balance and
 * asks for confirmation, and PurchaseSuccess applies the trade, logs it and saves the profile. The
 * chosen slot is held in currentIndex between the confirmation dialog and its callback, so each
 * array access uses currentIndex - 1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CoinShopController : MonoBehaviour {
	
    public static CoinShopController instance;
    public GameObject ShopPanel;
    public GameObject[] disCount;
    public SpriteText[] disCountText;
    public SpriteText[] coinText; 
    public SpriteText[] gemText; 
    /// <summary>
    /// coin_num, cost_gem and dis_num are parallel: slot i sells coin_num[i] plus dis_num[i] coins
    /// for cost_gem[i] gems, and Start reads six entries from each.
    /// </summary>
    public int[] coin_num = new int[6];
    public int[] cost_gem = new int[6];
    public int[] dis_num=new int[6];
    private int currentIndex;
    void Start()
    {
        instance = this;
        for (int i = 0; i < 6; i++)
        {
            disCountText[i].Text = "" + dis_num[i];
            // A bonus of zero or less hides the slot's badge, though its text is still written.
            if (dis_num[i] <= 0)
            {
                disCount[i].SetActive(false);
            }
            coinText[i].Text = "" + coin_num[i];
            gemText[i].Text = "" + cost_gem[i];
        }
    }
    
    public void Invoke_PurchaseCoin(string _index)
    {
        currentIndex = int.Parse(_index);
        SoundController.m_pIns.PlaySoundByName("SelectCard");
        
        // With too few gems nothing is charged; confirming this dialog closes the coin panel and
        // opens the gem shop instead.
        if (GameRunningData.m_pIns.userInfo.gem < cost_gem[currentIndex - 1])
        {
            DialogManager.instance.Init(GlobalText.Dialog_Shop_FailBuy, GlobalText.User_Gem_Shop, delegate { ClosePanel(); ShopController.instance.ShowShopPanel(); },null);
            return;
        }
        // Placeholders x and y in the template receive the gem cost and the coin count;
        // PurchaseSuccess runs only if the player confirms.
        DialogManager.instance.Init(GlobalText.Dialog_Shop_SureBuy, GlobalText.Shop_Dialog_Buy2.Replace("x", cost_gem[currentIndex - 1] + "").Replace("y", coin_num[currentIndex - 1] + ""), delegate { PurchaseSuccess(); }, null);
    }
    private void PurchaseSuccess(params string[] strs)
    {
        // The bonus comes on top of the base amount: 500 coins with dis_num 50 credits 550, while
        // the gem charge stays the plain cost.
        int fact = coin_num[currentIndex - 1] + dis_num[currentIndex - 1];
        GameRunningData.m_pIns.userInfo.gold += fact;
        GameRunningData.m_pIns.userInfo.gem -= cost_gem[currentIndex - 1];
        Dictionary<string, string> para = new Dictionary<string, string>();
        para.Add("CoinNum", ""+fact);
        FlurryAgent.logEvent("BuyCoin", para);
        MobclickAgent.onEvent("BuyCoin", para);
        UIMenuControl.singleton.RefreshUserInfoData();
        SoundController.m_pIns.PlaySoundByNameSolo("GainGold");
        // The profile is saved only after both balances have changed, so gold and gems are stored
        // together.
        ProfileManager.GetSingleton().SaveUserInfo();
        DialogManager.instance.Init(GlobalText.Dialog_Shop_SuccessBuy,GlobalText.Shop_Dialog_BuySuccess,null);
    }
    private void PurchaseFailed(params string[] strs) {
        ServerLoading.instance.Hidden();
        if (strs.Length == 2)
        {
            GameRunningData.m_pIns.userInfo.gem = int.Parse(strs[0]);
            GameRunningData.m_pIns.userInfo.gold = int.Parse(strs[1]);
        }
        UIMenuControl.singleton.RefreshUserInfoData();
        DialogManager.instance.Init(GlobalText.Dialog_Shop_FailBuy,GlobalText.Shop_Dialog_BuyFailed,ClosePanel);
    }
    private void ClosePanel()
    {
        SoundController.m_pIns.PlaySoundByName("Back");
        ShopPanel.SetActive(false);
    }
    public void ShowShopPanel()
    {
        ShopPanel.SetActive(true);
    }
}
