/*
 * Routes in-game purchases to SMSIAPManager.m_pIns.BuyItemTrigger, with each public Buy method
 * passing a fixed item number. Most methods hand the caller's callbacks straight through. BuyShop
 * and BuyGem instead keep the chosen index and the callbacks in fields and pass their own
 * handlers, which report that index back as a string. The object persists across scene loads and
 * publishes itself through instance in Start.
 */
using UnityEngine;

public class BillingManager : MonoBehaviour {

	public static BillingManager instance;
	private EventResult successCallBack;
	private EventResult failedCallBack;

	/// <summary>
	/// Pending shop index, where -1 means nothing is pending. The result handlers check it so only
	/// the first result of a purchase reaches the caller, then reset it to -1.
	/// </summary>
	private int weaponIndex = -1;
	private int gemIndex = -1;

	void Awake()
	{
		DontDestroyOnLoad (this);
	}
		
	void Start(){
		instance = this;
	}
	public void BuyGame(EventResult success,EventResult failed){
		this.successCallBack = success;
		this.failedCallBack = failed;
		
		SMSIAPManager.m_pIns.BuyItemTrigger(0, success, failed);
	}

	public void Resurgence(EventResult success,EventResult failed){
		this.successCallBack = success;
		this.failedCallBack = failed;

		SMSIAPManager.m_pIns.BuyItemTrigger(6, success, failed);
	}

	public void SuperStrenght(EventResult success,EventResult failed){
		this.successCallBack = success;
		this.failedCallBack = failed;

		SMSIAPManager.m_pIns.BuyItemTrigger(2, success, failed);
	}

	public void BuyShop(int _index,EventResult success,EventResult failed){
		this.successCallBack = success;
		this.failedCallBack = failed;
		weaponIndex = _index;
		
		// Example: BuyShop(3, ok, fail) triggers item 1, and a later success calls ok with "3".
		SMSIAPManager.m_pIns.BuyItemTrigger(1, new EventResult(BuyShopSuccess), new EventResult(BuyShopFailed));
	}
	public void BuyShopSuccess(params string[] strs){
		if(weaponIndex != -1)
		{
			successCallBack.Invoke(""+weaponIndex);
			weaponIndex = -1;
		}
	}
	public void BuyShopFailed(params string[] strs){
		if(weaponIndex != -1)
		{
			failedCallBack.Invoke(""+weaponIndex);
			weaponIndex = -1;
		}
	}

	public void BuyGem(int _index,EventResult success,EventResult failed){
		this.successCallBack = success;
		this.failedCallBack = failed;
		gemIndex = _index;

		// The item number is the gem index plus 4, so gem index 2 triggers item 6. The callback
		// fields are shared with BuyShop, so starting one purchase before the other's result
		// arrives replaces its callbacks.
		SMSIAPManager.m_pIns.BuyItemTrigger(gemIndex + 4, new EventResult(BuyGemSuccess), new EventResult(BuyGemFailed));
	}
	public void BuyGemSuccess(params string[] strs){
		if(gemIndex != -1){
			successCallBack.Invoke(""+gemIndex);
			gemIndex = -1;
		}
	}
	public void BuyGemFailed(params string[] strs){
		if(gemIndex != -1){
			failedCallBack.Invoke(""+gemIndex);
			gemIndex = -1;
		}
	}

	public void BuyNewbieGift(EventResult success,EventResult failed){
		this.successCallBack = success;
		this.failedCallBack = failed;
		
		SMSIAPManager.m_pIns.BuyItemTrigger(3, success, failed);
	}
	
	public void BuyNormalGift(EventResult success,EventResult failed){
		this.successCallBack = success;
		this.failedCallBack = failed;
		
		SMSIAPManager.m_pIns.BuyItemTrigger(4, success, failed);
	}
	
	public void BuyNBomb(EventResult success,EventResult failed){
		this.successCallBack = success;
		this.failedCallBack = failed;
		
		
		SMSIAPManager.m_pIns.BuyItemTrigger(5, success, failed);
	}
	
}
