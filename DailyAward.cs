/*
 * Runs the once-per-day login reward and the popups that follow it. DistinguishDailyReward
 * compares today's date with the stored last login. On a new day it updates the streak, month and
 * total counters, credits and shows the reward through DistributeDailyAward, then saves; otherwise
 * it goes straight to the menu tutorials, which confirming the reward panel also reaches. A
 * separate chain shows queued server gem gifts one at a time, crediting each. After the last one
 * it hands over to PopupNoticeContent, which opens the web notice once per set login flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyAward : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the last instance to wake is the one other scripts reach.
	/// </summary>
	public static DailyAward singleton;

	public string dailyReward_1;
	//每日奖励
	public GameObject obj_DailyLogin;
	public SpriteText text_Head;
	public SpriteText text_TotalLoginDays;
	public SpriteText text_DurationLoginDays;
	public SpriteText text_GetGoldCoins_BG;
	public SpriteText text_GetGoldCoins_1;
	public SpriteText text_GetGoldCoins_2;
	public SpriteText text_GetGems_1;
	public SpriteText text_GetGems_2;
	public SpriteText text_MonthLoginDays;
	
	public GameObject pic_GoldCoin;
	public GameObject pic_Gem;
	public GameObject pic_FriendValue;

	public string dailyReward_2;
	//友情点奖励
	public GameObject obj_HelpReward;
	public SpriteText text_HelpReward_Head;
	public SpriteText text_HelpFriend_Text;
	public SpriteText text_HelpFriend_Content;
	public SpriteText text_HelpStranger_Text;
	public SpriteText text_HelpStranger_Content;
	public SpriteText text_HelpFriendValue_Text;
	public SpriteText text_HelpFriendValue_Content;

	public string dailyReward_3;
	//服务器活动
	public GameObject obj_ServerActivityParent;
	public SpriteText serverActivity_Head;
	public SpriteText serveerActivity_Content;
	public SpriteText serverActivity_GemCount;
	/// <summary>
	/// Index of the next server gift in the three parallel lists below. It only grows, and
	/// gemsDescribe and gemsTitle must be at least as long as gemsList for it to stay valid.
	/// </summary>
	private int curServerActivityCount;

	private List<Dictionary<string,string>> serverActivityList;
	private List<int> gemsList;
	private List<string> gemsDescribe;
	private List<string> gemsTitle;


	private UserInfo userInfo;
	private System.DateTime curLoginTime;
	private System.DateTime lastLoginTime;


	void Awake()
	{
		singleton = this;
		serverActivityList = new List<Dictionary<string,string>>();
		curServerActivityCount = 0;

		gemsList = new List<int>();
		gemsDescribe = new List<string>();
		gemsTitle = new List<string>();
	}

	
	void Start () {
	
	}

	/// <summary>
	/// 判断是否需要显示每日奖励
	/// </summary>
	public void DistinguishDailyReward()
	{
		userInfo = GameRunningData.m_pIns.userInfo;
		
		curLoginTime = System.DateTime.Now;
		// This all-zero timestamp marks a player with no previous login. It maps to the earliest
		// DateTime, so neither the streak check nor the month check matches and both counters
		// restart at 1.
		if("0000-00-00 00:00:00" == userInfo.lastLoginTime)
		{
			lastLoginTime = System.Convert.ToDateTime("0001-01-01 00:00:00");
		}
		else
		{
			lastLoginTime = System.Convert.ToDateTime(userInfo.lastLoginTime);
		}
		
		// The check compares dates and ignores the time of day, so logins at 23:59 and 00:01 count
		// as two days. The gem tutorial flag grants the reward even on the same day.
		if(curLoginTime.Date != lastLoginTime.Date || GameRunningData.m_pIns.isEndGemTutorial)
		{
			SoundController.m_pIns.PlaySoundByName("GainGems");
			// A login the day after the last one carries the streak on; a missed day starts it again.
			userInfo.persistenceLoginDays = curLoginTime.Date.AddDays(-1) == lastLoginTime.Date ? userInfo.persistenceLoginDays + 1 : 1;
			// The month counter grows only while both month and year match the last login. A last
			// login on 31 March followed by one on 1 April resets it to 1.
			userInfo.monthLoginDays = curLoginTime.Month == lastLoginTime.Month && curLoginTime.Year == lastLoginTime.Year ? userInfo.monthLoginDays + 1 : 1;
			userInfo.totalLoginDays++;
			// DistributeDailyAward reads the counters just updated, so they must be set before
			// this call.
			DistributeDailyAward();
			GameRunningData.m_pIns.isTodayFirstLogin = true;
			// The time is stored as DateTime.ToString text and parsed back by Convert.ToDateTime
			// on the next call, so both depend on the current culture's format.
			GameRunningData.m_pIns.userInfo.lastLoginTime = curLoginTime.ToString();
			ProfileManager.GetSingleton().SaveUserInfo();
		}
		else
		{
			// No reward panel opens here, so the tutorials that would otherwise wait for
			// Invoke_ConfirmReward start now.
			OpenOtherTutorials();
		}
	}

	/// <summary>
	/// 派发每日奖励
	/// </summary>
	public void DistributeDailyAward()
	{
		int gold = 0;
		int gem = 0;
		int friend = 0;
		int totalDays = GameRunningData.m_pIns.userInfo.totalLoginDays;
		int persistenceDay = GameRunningData.m_pIns.userInfo.persistenceLoginDays;
		int monthDay = GameRunningData.m_pIns.userInfo.monthLoginDays;
		
		// Streak days 1 to 6 scale linearly: day 3 gives 100+150=250 gold and 350+150=500 gems,
		// and day 6 gives 400 gold and 650 gems. From day 7 on the reward is fixed at 600 gold and
		// 1000 gems.
		if(persistenceDay < 7)
		{
			gold = 100 + persistenceDay * 50;
			gem = 350 + persistenceDay * 50;
		}
		else
		{
			gem = 1000;
			gold = 600;
		}
		//加上活动奖励的钻石
		friend += GameRunningData.m_pIns.specilAwardGem;
		text_Head.Text = GlobalText.DailyLogin_Head;
		text_TotalLoginDays.Text = GlobalText.DailyLogin_TotalDays_1 + totalDays + GlobalText.DailyLogin_TotalDays_2;
		text_DurationLoginDays.Text = persistenceDay + GlobalText.DailyLogin_ContinueDays;
		// friend holds only the event bonus from specilAwardGem. When it is zero the gem icon and
		// both gem texts are cleared; otherwise it is shown here and added to gems below.
		if(friend == 0)
		{
			pic_Gem.SetActive(false);
			text_GetGems_1.Text = "";
			text_GetGems_2.Text = "";
		}
		else
		{
			pic_Gem.SetActive(true);
			text_GetGems_1.Text = GlobalText.DailyLogin_Reward_Gems_1;
			text_GetGems_2.Text = GlobalText.DailyLogin_Reward_Gems_2 + friend + GlobalText.DailyLogin_Reward_Gems_2_1;
		}
		text_GetGoldCoins_BG.Text = GlobalText.DailyLogin_Reward_GoldCoins_1;
		// The first coin label shows gems and the second shows gold.
		text_GetGoldCoins_1.Text = "" + gem;
		text_GetGoldCoins_2.Text = "" + gold;
		text_MonthLoginDays.Text = GlobalText.DailyLogin_MonthDays_1 + monthDay + GlobalText.DailyLogin_MonthDays_2; 
		obj_DailyLogin.SetActive(true);

		// Currency is credited as soon as the panel opens, before the player confirms.
		GameRunningData.m_pIns.userInfo.gold += gold;
		GameRunningData.m_pIns.userInfo.gem += gem + friend;
		UIMenuControl.singleton.RefreshUserInfoData();
		UIMenuControl.singleton.UpdateMenuLottery ();
	}

	/// <summary>
	/// 点击确认每日奖励
	/// </summary>
	private void Invoke_ConfirmReward()
	{
		SoundController.m_pIns.PlaySoundByName("Select");
		obj_DailyLogin.SetActive(false);
		// Runs only after the reward panel closes, so a tutorial never starts underneath it.
		OpenOtherTutorials();
	}

	/// <summary>
	/// 打开其他的相关新手教程
	/// </summary>
	private void OpenOtherTutorials()
	{
		// At most one tutorial starts, and the weapon skill tutorial takes precedence over the
		// evolution one.
		if(MenuTutorialLogic.singleton.IsBeginningWeaponSkillTutorial())
		{
			MenuTutorialLogic.singleton.StartingFirstSkillStep();
		}
		else if(MenuTutorialLogic.singleton.IsBeginningEvolutionTutorial())
		{
			MenuTutorialLogic.singleton.StartingFirstEvolutionStep();
		}
	}

	private void Invoke_CloseHelpRewardPanel()
	{
		obj_HelpReward.SetActive(false);
		RefreshServerActivity();
	}

	/// <summary>
	/// 每日奖励-系统发放道具活动
	/// </summary>
	public void DisplayServerDailyActivity()
	{
		// With no gifts queued the panel stays hidden and the flow moves on to the web notice.
		if(gemsList.Count <= 0)
		{
			obj_ServerActivityParent.SetActive(false);
			PopupNoticeContent();
		}
		else
		{
			obj_ServerActivityParent.SetActive(true);
			serverActivity_GemCount.Text = "x" + gemsList[curServerActivityCount];
			serveerActivity_Content.Text =  gemsDescribe[curServerActivityCount];
			serverActivity_Head.Text = gemsTitle[curServerActivityCount];
			// Each gift is credited when shown. Advancing the index afterwards keeps the same
			// entry from being shown or credited twice.
			GameRunningData.m_pIns.userInfo.gem += gemsList[curServerActivityCount];
			UIMenuControl.singleton.RefreshUserInfoData();
			curServerActivityCount++;
		}
	}

	/// <summary>
	/// 弹出网页的提示内容
	/// </summary>
	public void PopupNoticeContent()
	{
		// The flag is cleared before scheduling, so the notice is attempted once per time the flag
		// is set, even when no web view exists.
		if(GameRunningData.m_pIns.isLoginIn)
		{
			GameRunningData.m_pIns.isLoginIn = false;
			if(WebViewManager.instance != null)
			{
				// MonoBehaviour.Invoke looks up ShowWebView by name after 2 seconds, so renaming
				// that method breaks this call.
				base.Invoke("ShowWebView",2);
			}
		}
	}

	/// <summary>
	/// 显示WebView
	/// </summary>
	public void ShowWebView()
	{
		WebViewManager.instance.Show();
	}

	/// <summary>
	/// 关闭网页
	/// </summary>
	public void Invoke_CloseWebMediator()
	{
		if(WebViewManager.instance != null)
		{
			WebViewManager.instance.Hide();
		}
	}

	private void RefreshServerActivity()
	{
		PopupNoticeContent();
	}

	public void Invoke_CloseServerActivity()
	{
		obj_ServerActivityParent.SetActive(false);

		// Each close shows the next queued gift or, after the last one, opens the web notice.
		if(curServerActivityCount >= gemsList.Count)
		{
			//弹出网页的活动
			PopupNoticeContent();
		}
		else
		{
			DisplayServerDailyActivity();
		}
	}
}
