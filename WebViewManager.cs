/*
 * Wraps an Android web view that shows a remote notice board over a mask object. Start hides the
 * mask, builds the board URL and calls Init. On Android, Init places the view, loads the page,
 * registers URL keywords that call back into this object and leaves the view hidden. Show and Hide
 * switch the view and the mask together.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using P31;

/// <summary>
/// Web view manager.
/// </summary>
public class WebViewManager : MonoBehaviour {
	public static WebViewManager instance;

	/// <summary>
	/// The top end position.
	/// </summary>
	public Transform top_position;
	/// <summary>
	/// The bottom end position.
	/// </summary>
	public Transform bottom_position;

	/// <summary>
	/// The mask.
	/// </summary>
	public GameObject mask;

	string webViewUrl;
    
	void Start () {		
		ControlMask(false, false);
		instance = this;
		// GetInt returns 0 when BoardVersion was never stored, so the query then reads v=0.
		webViewUrl =  PGHighScoreBinding.sharedInstance.webDomainName + "boards/index.html?v=" + PlayerPrefs.GetInt("BoardVersion"); 
		Init();


	}

	/// <summary>
	/// Scale zero hides the mask visually. With isProccessActive false, its active state, which
	/// IsWebViewOpen reads, is left unchanged.
	/// </summary>
	public void ControlMask(bool isShow, bool isProccessActive = true)
	{

		if(isShow){
			mask.transform.localScale = Vector3.one;
		} else {
			mask.transform.localScale = Vector3.zero;
		}

		if(isProccessActive) 
		mask.SetActive(isShow);
	}

	/// <summary>
	/// Init this instance.
	/// </summary>
	public void Init () {
		if(Application.platform == RuntimePlatform.Android){

			Vector3 top_pos = Camera.main.WorldToScreenPoint(top_position.transform.position);
			Vector3 bottom_pos = Camera.main.WorldToScreenPoint(bottom_position.transform.position);
			// The margins come from the top marker's distance to the right and top screen edges,
			// since screen y grows upward. On 1280x720 with the marker at (1180,650) they are 100
			// and 70.
			int left = Screen.width - (int)top_pos.x;
			int bottom = Screen.height - (int)top_pos.y;
			WebMediator.Install();

			if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork){
				WebMediator.ClearCache();
			}

			WebMediator.SetMargin(left,bottom,left,(int)bottom_pos.y);
			WebMediator.LoadUrl(webViewUrl);
			
			string[] keyWordList = {"Event_Stage", "Event_Lottery"};
			string[] callBackList = {"GoToEventStage", "GoToLottery"};
			
			// Each keyword maps by position to a method name called on this GameObject, so the
			// entries must match GoToEventStage and GoToLottery.
			WebMediator.SetUrlEvent(keyWordList, gameObject.name, callBackList);
			
			WebMediator.Hide();
		}
	}
	
	/// <summary>
	/// Show this instance.
	/// </summary>
	public void Show(){
		if(Application.platform == RuntimePlatform.Android){

			ControlMask(true,true);

			WebMediator.Show();




		}
	}
	
	/// <summary>
	/// Hide this instance.
	/// </summary>
	public void Hide(){
		if(Application.platform == RuntimePlatform.Android){
			WebMediator.Hide();	
		}

		// The mask is reset even off Android, where no web view exists.
		ControlMask(false,true);
	}
	
	/// <summary>
	/// Clears the cache.
	/// </summary>
	public void ClearCache(){
		WebMediator.ClearCache();
	}


	private void Invoke_Close()
	{
		SoundController.m_pIns.PlaySoundByName("Back");
		Hide();
	}

	public bool IsWebViewOpen()
	{
		return mask.activeSelf;
	}

	#region Invoke Function From Javascript
	public void GoToEventStage()
	{
		UIMenu_Stage.singleton.GoToEventStage();
		
		Hide();
	}

	/// <summary>
	/// 显示lottery界面
	/// </summary>
	public void GoToLottery()
	{
		UIMenuControl.singleton.Invoke_LotteryPanel();
		Hide();
	}
	#endregion

}
