/*
 * Fills the shop's gift and gem pages and sends purchase buttons to ShopController. EnterBagGift
 * reads a saved flag and lays out the new-player gift, the generic gift and the item panel to
 * match, and fills their price texts. That flag, stored in isBuyNewGift, later blocks the
 * new-player gift button. EnterGemsShop copies the gem counts and prices from ShopController into
 * the labels in reverse order.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopCity_Gift : MonoBehaviour {
	public GameObject obj_NewPlayerGift;
	public GameObject obj_GenericGift;
	public GameObject obj_ScreenItem;
	
	public List<SpriteText> bagGiftPrices;
	public SpriteText screenItemCounts;

	private bool isBuyNewGift;

	public SpriteText button_NewPlayerText;

	public List<SpriteText> gemCountsText;
	public List<SpriteText> gemPricesText;
	private int[] gemNums;
	private float[] gemPrices;
	
	public void EnterBagGift(){

		// A nonzero saved value means the new-player gift is taken, which shows the generic gift
		// beside it and changes the button text.
		isBuyNewGift = (ProfileManager.GetSingleton().GetInt("IsGettingNewPlayerGift", 0) == 0 )? false : true;

		if(isBuyNewGift){
			obj_GenericGift.SetActive(true);
			
			obj_NewPlayerGift.transform.localPosition = new Vector3(-108, 0, 0);
			obj_GenericGift.transform.localPosition = new Vector3(147, 0, 0);
			obj_ScreenItem.transform.localPosition = new Vector3(85, 0, 0);
			button_NewPlayerText.Text = GlobalText.Gift_BuyIt;
		}else{
		
			obj_GenericGift.SetActive(false);
			
			obj_NewPlayerGift.transform.localPosition = new Vector3(0, 0, 0);
			obj_ScreenItem.transform.localPosition = new Vector3(-20, 0, 0);
		}
		
		bagGiftPrices[0].Text = ""+GameConstant.NewPlayerGift_RMB;
		bagGiftPrices[1].Text = ""+GameConstant.GenericGift_RMB;
		bagGiftPrices[2].Text = ""+GameConstant.Gift_ItemPrices;

		
		screenItemCounts.Text = "x"+GameConstant.Gift_ItemCounts;
	}

	private void Invoke_BuyNewPlayerGift(){
		// Depends on EnterBagGift having set isBuyNewGift first.
		if(isBuyNewGift)
			return;

		GoToShop();
	}

	private void Invoke_BuyGenericGift(){
		GoToShop();
	}
	
	private void Invoke_BuyGemsGift(){
		SoundController.m_pIns.PlaySoundByName("Select");
		ShopController.instance.ShowShopPanel(2);
	}

	public void EnterGemsShop(){
		gemNums = ShopController.instance.GetGemsCounts();
		gemPrices = ShopController.instance.GetGemsPrice();
		int counts = gemNums.Length;
		
		for(int i=0;i<gemCountsText.Count;i++){
			// Labels take entries from the end, so with 5 packs label 0 shows entry 4; both arrays
			// need at least as many entries as gemCountsText, and gemPricesText at least as many
			// labels.
			gemCountsText[i].Text = (gemNums[counts-i-1]) +"" ;
			gemPricesText[i].Text = (gemPrices[counts-i-1]) +"" ;
		}
	}
	
	private void Invoke_BuyGems(string _index){
		ShopController.instance.Invoke_Purchase(_index);
	}


	private void GoToShop(){
		SoundController.m_pIns.PlaySoundByName("Select");
		ShopController.instance.ShowShopPanel();
	}
}
