/*
 * Drives the stage-selection menu as a state machine over MapUIState. Button callbacks record the
 * chosen chapter or sub-stage, then call StateTranslation, which maps the current state and the
 * pressed MapUIButton to EntryAction. EntryAction records the new state, hides the shared panels
 * through HideUI_All, shows the panels for that state and fills them from GameRunningData.m_pIns.
 * Update shows the Back button again after a short delay and rotates the notice images. The
 * chapter callbacks must set currentStage and lastTotalStages before the transition, because
 * Init_SubStage and DisplayStageState read both to lay out and lock the sub-stage nodes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Publishes itself through the static singleton set in Awake, so the instance that wakes last
/// replaces any earlier one.
/// </summary>
public class UIMenu_Stage : MonoBehaviour
{
	//Loading场景
	public string NextScene;
	
	public string storyPlotScene;
	
	/// <summary>
	/// Used for GetTotalStage, SetStageDataInfo, IsEnoughAP and GoToBattle, while some calls in
	/// this class go through MenuStageManager.instance instead.
	/// </summary>
	public MenuStageManager menuStageManager;
	#region UI
	
	//UI根目录
	public GameObject obj_Root;
	
	//Stage选定部分
	public GameObject Root_Stage;
	/// <summary>
	/// Root of the event chapter list. HideUI_All does not touch it, so the sub-stage states switch
	/// it off themselves.
	/// </summary>
	public GameObject Root_StageEvent;

	
	//子Stage部分
	public GameObject Root_StageSub;
	/// <summary>
	/// HideUI_All switches this off on every transition, and only SubStageSelect_Event switches it
	/// back on.
	/// </summary>
	public GameObject Root_StageSub_Event;
	
	//好友列表
	public GameObject Root_FriendSelect;
	
	//确认ui
	public GameObject Root_Confirming;
	
	//预置确认ui
	public GameObject Pre_Confirming;
	
	//返回按钮
	public GameObject Button_Back;
	public GameObject obj_GetFriendValue;

	//切换按钮
	public UIStateToggleBtn Button_Event;
	//活动界面标题
	public SpriteText Title_Event;
	//主线关卡标题
	public SpriteText Title_Normal;
	//礼包按钮
	public GameObject obj_GiftBag;
	//奖励按钮
	public GameObject obj_AwardBtn;
	//等待加载界面
	public GameObject obj_LoadingTexture;
	//主线章节，背景图片
	public GameObject obj_backgroundPic_Chapter;
	
	#region 主线关卡UI
	// 主线关卡：已解锁的关卡UI节点
	public List<GameObject> Area1_Stage_UnlockObj;
	// 主线关卡：已解锁的关卡UI节点
	public List<GameObject> Area1_Stage_LockedObj;

	//主线关卡：关卡节点
	public List<GameObject> totalSubStages;
	//主线关卡：已解锁的小关卡节点
	public List<GameObject> SubStage_UnlockObj;
	//主线关卡：已锁定的小关卡节点
	public List<GameObject>	SubStage_LockedObj;
	//主线关卡：AP标记
	public List<SpriteText> SubStage_AP;
	//主线关卡：等级标记
	public List<SpriteText> text_MonsterLevel;
	// 主线关卡：怪物颜色
	public List<PackedSprite> monsterColor;
	//主线关卡：Press Tip
	public GameObject obj_StageProgress;
	//主线关卡：积分榜标识
	public GameObject obj_GemTip_Three;
	/// <summary>
	/// DisplayStageState shows this for the current or a later chapter and hides it for chapters
	/// the player has already passed.
	/// </summary>
	public GameObject Pic_GemTip_Six;
	//主线关卡：每日任务标识
	public GameObject obj_DailyTexture;
	//主线关卡：僵尸
	public GameObject obj_Zombie_Activity;
	#endregion
	//公告按钮（更新）
	public UIButton noticeBtnChange;
	//公告
	private List<string> eventString;
	#endregion
	
	#region 动画
	// 主线关卡 —— 开头、循环动画
	public Animation anim_NormalStage_Head;
	/// <summary>
	/// Played together with its head animation each time SubStageSelect is entered.
	/// </summary>
	public Animation anim_NormalStage_Main;
	// 活动关卡 —— 开头、循环动画
	public Animation anim_ActivityStage_Head;
	public Animation anim_ActivityStage_Main;
	// 雇佣僵尸小伙伴 —— 开头循环动画
	public Animation anim_HelpPartner_Head;
	public Animation anim_HelpPartner_Main;
	// 确认出战人员 —— 开头循环动画
	public Animation anim_Confirm_Head;
	public Animation anim_Confirm_Main;
	
	#region 其他关卡杂乱动画
	// 主线关卡 & 活动关卡的切换动画
	public Animation anim_Stage;
	/// <summary>
	/// The two are played with the clips "anim_UpToDown" and "anim_DownToBottom" in opposite pairs,
	/// so one list slides in while the other slides out.
	/// </summary>
	public Animation anim_Activity;
	// 僵尸出场
	public Animation anim_Stage_Zombie;
	public Animation anim_Activity_Zombie;
	// 活动按钮出场
	public Animation anim_Activity_Stage;
	/// <summary>
	/// Played when switching back to the main line and stopped when going to the event list.
	/// </summary>
	public EasyMotion2D.SpriteAnimation anim_ActivityBtn;
	
    /// <summary>
    /// Reset to GlobalText.Battle_RefreshFriends on every entry to FriendSelect.
    /// </summary>
    public SpriteText text_RefreshFriend;
	
	#endregion
	#endregion
	
	#region UI数据显示
	//主线小关
	public SpriteText Tittle_CurStage;
	//活动小关
	public SpriteText Tittle_CurStageSub;
	
	//子Stage节点
	public GameObject obj_substage;
	
	//AP不足动画
	public Animation anim_TipStage;
	/// <summary>
	/// Prefab that IsUnlockAllStages instantiates into anim_TipStage the first time it is needed,
	/// when anim_TipStage has no assigned value.
	/// </summary>
	public GameObject pre_TipStage;
	#endregion
	
	#region 数据定义
	
	/// <summary>
	/// Receives Init(currentStage) when chapterConfig has an entry for the chapter and
	/// CloseActivity otherwise.
	/// </summary>
	public UIMenu_ChapterActivity normalStageActivityController;

	/// <summary>
	/// Shows or hides the event map and lays out the event sub-stages for the chosen event chapter.
	/// </summary>
	public Stage_ActivityEvent activityStageEventController;

	// 活动主线的横向菜单
	public UIMenu_ChapterActivity eventStageSmallActivityController;
	
	//界面显示
	public UserInfo userInfo;
	//UI状态
	public MapUIState UIState;
	//按钮状态
	MapUIButton UIButton;
	
	/// <summary>
	/// Holds the state from the previous EntryAction. The zombie and chapter entry animations play
	/// only when StageSelect_Normal is reached from a different state, and resetting this to None
	/// makes them play again.
	/// </summary>
	MapUIState lastState;
	
	//是否正常主线
	public bool isNormalStage;
	
	//当前第几大关卡
    public int currentStage;
	
	//当前第几子关卡
	public int currentStageSub;
	
	//上一大关卡子关卡的总数
    private int lastTotalStages;
	//当前开启几个子关卡
	private int curSubStageCounts;
	//关卡最高开启数（3或6）
	private int maxSubStageCounts;
	
	//当前开启几个子关卡
	private int curSubStageEventCounts;
	//活动关卡最高开启数（3或6）
	private int maxSubStageEventCounts;
	
	/// <summary>
	/// Seconds between two notice rotations in Update. tempActivityTime builds up toward this
	/// value.
	/// </summary>
	private float tempActivityInteral = 5;
	private float tempTime = 5;
	
	//是否可点击返回
	private bool isBackBtnEnabled;
	
	//当前选定的武器
	private Weapon curSelectFriendWeapon;	

	// 通知显示的按钮  滚动显示 > 3 eg. 绘本，活动，每日奖励，搜索：TotalNoticeCount
	private List<GameObject> obj_NoticeTexture;
	
	/// <summary>
	/// Set from the notice list count in RepeatPointAnim. Update rotates notices only while it is
	/// at least 2.
	/// </summary>
	private int noticeCount;
	
	/// <summary>
	/// Scroll position saved by LookUpFriendInfo before the helper list is hidden. FriendSelect
	/// restores it once and then clears it. Vector3.zero counts as no saved position, so a list
	/// sitting exactly at the origin is not restored.
	/// </summary>
	private Vector3 friendHelpartnerListOldPos;
	
	/// <summary>
	/// Build-up timer for the delayed Back button. It is cleared each time the button reappears.
	/// </summary>
	private float tempTimes;

	/// <summary>
	/// Build-up timer for the notice rotation. It advances only on frames where the rotation
	/// conditions hold.
	/// </summary>
	private float tempActivityTime;
	//公告编号
	private int turnNumber;
	
	/// <summary>
	/// Set by Confirm_InquireWeapon and shown by the Confirm_Inquire state.
	/// </summary>
	private Weapon curInquireWeapon;
	
	/// <summary>
	/// Lets other menu scripts reach this screen without a scene reference.
	/// </summary>
	public static UIMenu_Stage singleton = null;
	
	#endregion

	/// <summary>
	/// Delay in seconds before the Back button shows again. At 60 fps, about 0.0167 s passes per
	/// frame, so it reappears after roughly 18 to 19 frames.
	/// </summary>
	float intervalTime = 0.3f;
	bool isFirstChange = true;

	/// <summary>
	/// Sets up the singleton and the lists before any Start, Update or callback runs. Update and
	/// RepeatPointAnim use obj_NoticeTexture and eventString without checking for null.
	/// </summary>
	private void Awake ()
	{
		singleton = this;
		isNormalStage = true;
		obj_NoticeTexture = new List<GameObject>();
		eventString = new List<string>();
		// Vector3.zero marks the absence of a saved scroll position.
		friendHelpartnerListOldPos = Vector3.zero;
	}
	
	// Use this for initialization
	void Start ()
	{
		//初始默认开启6个子关卡
		
		curSubStageCounts = 6;
		// Upper bound for the loop that hides surplus sub-stage nodes. DisplayStageState
		// recomputes curSubStageCounts for each chapter.
		maxSubStageCounts = 6;
		
		curSubStageEventCounts = 3;
		maxSubStageEventCounts = 3;
		
		// Cached reference. Init_SubStage compares against this copy, while most other code reads
		// GameRunningData.m_pIns.userInfo directly.
		userInfo = GameRunningData.m_pIns.userInfo;
		// Only logs the problem, and start-up carries on.
		if(userInfo.chapterProgress < 1) {
			Debug.LogError("Unlock Chapter is 0?");
		}
		
		// The loading overlay starts hidden.
		ControlLoadingPanel(false);
		
		// With None, the first StageSelect_Normal entry plays the zombie and chapter animations.
		lastState = MapUIState.None;
		GameConstant.SelectHelper();
	}
	
	//屏蔽loading界面--暂时屏蔽
	public void ControlLoadingPanel(bool isShow)
	{
		// Shows and hides by scale instead of SetActive, so the overlay object stays active in the
		// hierarchy.
		if(isShow) {
			obj_LoadingTexture.transform.localScale = Vector3.one;
		}else{
			obj_LoadingTexture.transform.localScale = Vector3.zero;
		}
		
	}
	/// <summary>
	/// Entry point for showing the map. It opens the list that matches isNormalStage, clears the
	/// chapter selection, then starts either the tutorial or the daily award.
	/// </summary>
	public void EnterMapMenu ()
	{
		if(isNormalStage) {
			EntryAction(MapUIState.StageSelect_Normal);
			Button_Event.renderer.enabled = false;
		}else{
			// When already on the event list, only the toggle button is shown again. The return
			// also skips clearing the selection and the tutorial or award checks.
			if(UIState != MapUIState.StageSelect_Event) {
				EntryAction(MapUIState.StageSelect_Event);
			}else{
				UIState = MapUIState.StageSelect_Event;
				
				Button_Event.renderer.enabled = true;
				return;//离开活动界面，要重置显示状态，需留在活动界面
			}
		}
		
		// EntryAction has just stored its state in lastState. Clearing it makes the next
		// normal-list entry play the entry animations again.
		lastState = MapUIState.None;
		
		
		
		// -1 stands for no chapter or sub-stage selected. It is mirrored into GameRunningData so
		// other scenes see the same value.
		currentStage = -1;
		currentStageSub = -1;
		
		GameRunningData.m_pIns.currentSubStage = -1;
		GameRunningData.m_pIns.currentStage = -1;
		
		DateTime now2 = System.DateTime.Now;
		
		//开始新手引导
		int step = GameRunningData.m_pIns.userInfo.tutorialProgress;
		// A non-negative tutorialProgress means the first guide is unfinished. Only when it is
		// negative does the daily award come, which then hands on to the skill and evolution guides.
		if(step >= 0) {//开始新手引导
			MenuTutorialLogic.singleton.IsBeginningMenuTutorial();//检查是否开启新手第二阶段引导
		}else {
			DailyAward.singleton.DistinguishDailyReward();
		}
		
		//关卡内获得宝石提示
		if(GameRunningData.m_pIns.isEndGemTutorial) {
			//刷新请求次数
			UIMenuControl.singleton.RefreshRequestCount();
			//战斗按钮重置
			UIMenu_Tutorial.singleton.ResetBattleBtn();
			
			// The flag is cleared so the refresh and battle-button reset run once per finished gem
			// tutorial.
			GameRunningData.m_pIns.isEndGemTutorial = false;
		}
		
	}
	
	/// <summary>
	/// Forgets the previous state, so the next StageSelect_Normal entry replays the zombie and
	/// chapter animations.
	/// </summary>
	public void SetBattleLastState()
	{
		lastState = MapUIState.None;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// EntryAction sets isBackBtnEnabled after HideUI_All has hidden Button_Back. The button
		// returns once intervalTime has passed, which keeps it from being pressed during the
		// transition.
		if(isBackBtnEnabled) {
			tempTimes += Time.deltaTime;
			if(tempTimes > intervalTime) {
				tempTimes = 0;
				isBackBtnEnabled = false;
				Button_Back.SetActiveRecursively(true);
			}
		}
		
		//公告定时滚动
		if((noticeCount >= 2) && (Root_Stage != null) && Root_Stage.activeSelf && (UIState == MapUIState.StageSelect_Normal) && 
			(obj_NoticeTexture.Count > 0)) {
			// The timer advances only while the main list is visible and at least two notices
			// exist, so time spent elsewhere does not count toward the interval.
			tempActivityTime += Time.deltaTime;
			if(tempActivityTime >= tempActivityInteral) {
				tempActivityTime = 0;
				//隐藏所有图片
				foreach(GameObject _obj in obj_NoticeTexture) {
					_obj.SetActive(false);
				}
				//显示编号图片
				if(turnNumber >= obj_NoticeTexture.Count) {
					// The index wraps before use because RepeatPointAnim may rebuild the list
					// shorter. With two notices, turnNumber shows 0, then 1, then reaches 2 and
					// wraps to 0.
					turnNumber = 0;
				}
				obj_NoticeTexture[turnNumber].SetActive(true);
				// eventString runs parallel to obj_NoticeTexture. The same index gives the visible
				// image and the method name the notice button will call.
				noticeBtnChange.methodToInvoke = eventString[turnNumber];
				turnNumber ++;
			}		
		}
				
	}
	
	private void QuitMapMenu()
	{
		UIState = MapUIState.None;
	}

	// 切换 UIState
	private void StateTranslation(MapUIButton _button)
	{
		// Transition table keyed on the current UIState. Any state and button pair not listed here
		// does nothing.
		if(UIState == MapUIState.StageSelect_Normal) {
			if(_button == MapUIButton.StageNormal) {
				EntryAction(MapUIState.SubStageSelect);
			}
			// 返回主页面→游戏结束
			else if(_button == MapUIButton.AndroidSystem_BackKey) {
				// EntryAction has no case for MessageBox_QuitGame, so this only hides the shared
				// panels and records the state.
				EntryAction(MapUIState.MessageBox_QuitGame);
			}
		}
		else if(UIState == MapUIState.StageSelect_Event) {
			if(_button == MapUIButton.StageEvent) {
				EntryAction(MapUIState.SubStageSelect_Event);
			}
			// 返回主页面
			else if(_button == MapUIButton.AndroidSystem_BackKey) {
				EntryAction(MapUIState.StageSelect_Normal);
			}
		}
		else if(UIState == MapUIState.SubStageSelect || UIState == MapUIState.SubStageSelect_Event) {
			if(_button == MapUIButton.Back || _button == MapUIButton.AndroidSystem_BackKey) {
				// Back returns to whichever chapter list matches isNormalStage.
				if(isNormalStage) {
					EntryAction(MapUIState.StageSelect_Normal);
				}else{
					EntryAction(MapUIState.StageSelect_Event);
				}
			}
		}
		else if(UIState == MapUIState.FriendSelect) {
			if(_button == MapUIButton.Back || _button == MapUIButton.AndroidSystem_BackKey) {
				if(isNormalStage) {
					EntryAction(MapUIState.SubStageSelect);
				}else{
					EntryAction(MapUIState.SubStageSelect_Event);
				}
			}else if(_button == MapUIButton.Friend) {
				EntryAction(MapUIState.Confirming);
			}
		}
		else if(UIState == MapUIState.DetailInfo) {
			if(_button == MapUIButton.Back) {
				EntryAction(MapUIState.FriendSelect);
			}
		}
		else if(UIState == MapUIState.Confirming) {
			if(_button == MapUIButton.Start){
				// Start hands off to the battle loader without changing UIState here.
				menuStageManager.GoToBattle();
			}else if(_button == MapUIButton.Back || _button == MapUIButton.AndroidSystem_BackKey){
				EntryAction(MapUIState.FriendSelect);
			}
		}
		else if(UIState == MapUIState.Confirm_Inquire) {
			if(_button == MapUIButton.Back) {
				EntryAction(MapUIState.Confirming);
			}
		}
		else if(UIState == MapUIState.LoadingGameScene) {
			if(_button == MapUIButton.Back) {//loading界面，去掉返回按钮
			}
		}
		
	}
	
	// 转换 对应状态 动作操作
	private void EntryAction(MapUIState _state) //转换对应状态动作操作
	{
		// UIState is set before HideUI_All because HideUI_All reads it to decide whether to show
		// or hide the map background.
		UIState = _state;
		HideUI_All();
		switch(_state) {
			// 主首页
			case MapUIState.StageSelect_Normal:
				Root_Stage.SetActiveRecursively(true);
				// Returning to the main list discards any saved helper scroll position.
				friendHelpartnerListOldPos = Vector3.zero;
				//活动切换按钮可现在
				Button_Event.gameObject.SetActive(true);
				//礼包按钮出现
				if(GameRunningData.m_pIns.userInfo.tutorialProgress < 0) {
					obj_AwardBtn.SetActive(true);
				}else{
					obj_AwardBtn.SetActive(false);
				}
				obj_GiftBag.SetActive(true);
				
				Title_Event.Text = string.Empty;
				Title_Normal.Text = string.Empty;
				Button_Event.SetState(STATE_NAME.STATE_NAME_NORMAL);
				
				//僵尸出场动画
				if(lastState != MapUIState.StageSelect_Normal) {
					anim_Stage_Zombie.Play();
				
					//主线章节、背景
					UIMenu_SelectChapter.singleton.SetChapterAnim();
				}
				
				UIMenu_SelectChapter.singleton.Reset();
				
				UIMenu_SelectChapter.singleton.Area_ShowStageObj();
				
				// The event map is hidden because the main list shares the screen with it.
				activityStageEventController.HideEventMap();
				
				//设置每日提示和附件
				Stage_ActivityEvent.singleton.SetDailyNotice();
				UIMenuControl.singleton.HideAwardMarkTexture();
				obj_DailyTexture.SetActive(false);
				
				// Rebuilds the notice list and points the notice button at its first entry.
				RepeatPointAnim();
				
				// With gameState 0, the toggle button shown earlier in this case is hidden again,
				// so the event list cannot be reached from here.
				if(GameRunningData.m_pIns.userInfo.gameState == 0) {
					Button_Event.gameObject.SetActive(false);
				}else {
					Button_Event.gameObject.SetActive(true);
				}
				break;
				
			// 关卡事件页
			case MapUIState.StageSelect_Event:
				//活动切换按钮
				Button_Event.gameObject.SetActive(true);
				// Puts the toggle into its event state so its next click switches back to the main
				// line.
				Button_Event.SetState(STATE_NAME.STATE_NAME_EVENT);
				Button_Event.renderer.enabled = true;
				
				Root_StageEvent.SetActiveRecursively(true);
				
				//更改界面文字
				Title_Event.Text = string.Empty;
				Title_Normal.Text = GlobalText.Stage_NormalStage;
				
				//显示本日活动
				activityStageEventController.DisplayActivityOfCurDay();
				
				anim_Activity_Stage.Play();
				anim_Activity_Zombie.Play();
				
				//设置每日提示和附件
				Stage_ActivityEvent.singleton.SetDailyNotice();
				
				//隐藏主线章节、背景
				obj_Zombie_Activity.SetActive(false);				
				
				RepeatPointAnim();
				
				//礼包按钮出现
				if(GameRunningData.m_pIns.userInfo.tutorialProgress < 0) {
					obj_AwardBtn.SetActive(true);
				}else{
					obj_AwardBtn.SetActive(false);
				}
				obj_GiftBag.SetActive(true);
				break;
				
			// 二级分支子关卡
				
			case MapUIState.SubStageSelect:
				// Both chapter list roots are switched off explicitly, because HideUI_All leaves
				// them alone.
				Root_Stage.SetActiveRecursively(false);
				Root_StageEvent.SetActiveRecursively(false);
				Root_StageSub.SetActiveRecursively(true);
				//切换按钮不可见
				Button_Event.gameObject.SetActive(false);
				obj_AwardBtn.SetActive(false);
				obj_GiftBag.SetActive(false);
				
				// Starts the Update delay that brings the Back button back.
				isBackBtnEnabled = true;
				// Relies on currentStage and lastTotalStages set by Invoke_StageNormal before the
				// transition.
				Init_SubStage();
				
				anim_NormalStage_Head.Play();
				anim_NormalStage_Main.Play();
				
				// Publishes the chosen chapter for the battle scene.
				GameRunningData.m_pIns.currentStage = currentStage;
				break;
				
			// 二级分支活动子关卡
			case MapUIState.SubStageSelect_Event:
				Root_Stage.SetActiveRecursively(false);
				Root_StageEvent.SetActiveRecursively(false);
				// The chapter label is written here and again inside Init_SubStage.
				CurSelectStage();
				Root_StageSub_Event.SetActiveRecursively(true);
				//切换按钮不可见
				Button_Event.gameObject.SetActive(false);
				obj_AwardBtn.SetActive(false);
				obj_GiftBag.SetActive(false);
				isBackBtnEnabled = true;
				Init_SubStage();
				activityStageEventController.SetEventMap();
				
				anim_ActivityStage_Head.Play();
				anim_ActivityStage_Main.Play();
				break;
				
			// 帮手好友
			case MapUIState.FriendSelect:
				Root_FriendSelect.SetActiveRecursively(true);
				isBackBtnEnabled = true;
				text_RefreshFriend.Text = GlobalText.Battle_RefreshFriends;
			
				anim_HelpPartner_Head.Play();
			
				UIMenuControl.singleton.HiddDeatilWeaponInfo();
			
				// During the tutorial, at stageProgress 3 or 4, this restores the mask that
				// LookUpFriendInfo moved aside.
				int step = GameRunningData.m_pIns.userInfo.tutorialProgress;
				if(step > 0) {
					if(GameRunningData.m_pIns.userInfo.stageProgress == 3 || GameRunningData.m_pIns.userInfo.stageProgress == 4) {
						UIMenu_Tutorial.singleton.RestoreGeneralMaskPos();
					}
				}
			
				ScrollListManager.instance.curUIPanel = WayToWeaponList.Stage_FriendSelect;
				// Reopens the list at the position saved before a detail view, then clears it so a
				// later entry starts from the default position.
				if(friendHelpartnerListOldPos != Vector3.zero) {
					ScrollListManager.instance.ShowPackageList(ScrollListManager.instance.helpPartnerList, friendHelpartnerListOldPos);
					friendHelpartnerListOldPos = Vector3.zero;
				}else{
					ScrollListManager.instance.ShowPackageList(ScrollListManager.instance.helpPartnerList);
				}
				// Scroll buttons are shown only when there are more than four helpers, for example
				// five.
				if(GameRunningData.m_pIns.helpPartnerDic.Count > 4) {
					UIMenuControl.singleton.friendHelpWeaponScrollList.ShowWeaponScrollBtn();
				}
				break;
				
			// 详细信息
			case MapUIState.DetailInfo:
				// The helper list is hidden under the detail view and reopened when returning to
				// FriendSelect.
				ScrollListManager.instance.HidePackageList(ScrollListManager.instance.helpPartnerList);
				isBackBtnEnabled = true;
				// Uses the weapon that LookUpFriendInfo built from the helper's weaponId.
				UIMenuControl.singleton.DisplayDetailWeaponInfo(curSelectFriendWeapon);
				UIMenu_DetailWeaponInfo.singleton.HideWeaponLock();
				break;
				
			// 出战人员
			case MapUIState.Confirming:
				isBackBtnEnabled = true;
				// 隐藏好友列表
				ScrollListManager.instance.HidePackageList(ScrollListManager.instance.helpPartnerList);
				
				// 出现确认ui
				if(Root_Confirming != null) {
					Root_Confirming.SetActive(true);
				} else if(Pre_Confirming != null) {
					Root_Confirming = Instantiate(Pre_Confirming) as GameObject;
					Root_Confirming.transform.parent = obj_Root.transform;
					Root_Confirming.transform.localPosition = new Vector3(0, 0, 0);
				}
			
				//intailize confirm panel
				Stage_ConfirmWeapon.singleton.Init_ConfirmingPanel();
				
				break;
				// 介绍武器
			case MapUIState.Confirm_Inquire:
				isBackBtnEnabled = true;
				UIMenuControl.singleton.DisplayDetailWeaponInfo(curInquireWeapon);
				UIMenu_DetailWeaponInfo.singleton.HideWeaponLock();
				break;
				
			default:
				break;
		}
		// Recorded after the switch, so the cases above compare against the previous state.
		lastState = UIState;
	}
	
	/// <summary>
	/// Fills the sub-stage screen for currentStage. In normal mode it sets AP, monster level and
	/// colour per slot, shifts the node group, marks each slot locked or unlocked, and places the
	/// progress marker. In event mode it hands the work to the event controllers.
	/// </summary>
	private void Init_SubStage()
	{
		//根据当前选择的第几章初始化当前选择步骤
		CurSelectStage();
		// Sets curSubStageCounts, which the loops below use as their bound.
		DisplayStageState();
		
		
		if(isNormalStage) {
			//活动按钮初始化
			if(GameRunningData.m_pIns.chapterConfig.ContainsKey(currentStage)) {
				normalStageActivityController.Init(currentStage);
			}
			else {
				normalStageActivityController.CloseActivity();
			}
			
			//Ap消耗、怪物等级初始化
			for(int i = 0; i < 6; i ++) {
				//当前处于第几个子关卡
				int nthSubStage = lastTotalStages + i + 1;
				// Slots with no local config keep whatever text they showed before.
				if(GameRunningData.m_pIns.stage_LocalInfoDic.ContainsKey(nthSubStage)) {
					PreLoadConfig local = GameRunningData.m_pIns.stage_LocalInfoDic[nthSubStage];
					// AP
					SubStage_AP[i].Text = MenuStageManager.instance.RealGetStageAP(currentStage,nthSubStage) + string.Empty;
					// 怪物LV
					text_MonsterLevel[i].Text = local.monsterLevel.ToString();
					// 怪物颜色
					monsterColor[i].PlayAnim(local.enemyColor);
				}
			}
			
			//锁定节点显示
			if(currentStage <= 3) {//偏移位置
				// Chapters 1 to 3 have three sub-stages, so the nodes sit at y 60 instead of 130.
				obj_substage.transform.localPosition = new Vector3(0, 60f, 0);
			}else{
				obj_substage.transform.localPosition = new Vector3(0, 130f, 0);
			}
			// A chapter before chapterProgress is fully cleared, so every used slot shows as
			// unlocked.
			if(currentStage < userInfo.chapterProgress) {//e.g.从第二章 → 第一章
				for(int i = 0; i < curSubStageCounts; i ++) {
					SubStage_UnlockObj[i].active = true;
					SubStage_LockedObj[i].active = false;
				}
			}else{
				// Gives the number of slots opened in this chapter. With stageProgress 11 and an
				// offset of 9, the result is 2, so slots 0 and 1 are unlocked and the rest up to
				// curSubStageCounts are locked.
				int stageprogress = userInfo.stageProgress - menuStageManager.GetTotalStage(currentStage, true); //大关卡的进度数
				for(int i = 0; i < stageprogress ;i ++){
					SubStage_UnlockObj[i].active = true;
					SubStage_LockedObj[i].active = false;
				}
				
				for(int j = stageprogress; j < curSubStageCounts ;j ++){
					SubStage_UnlockObj[j].active = false;
					SubStage_LockedObj[j].active = true;
				}
			}
			
			//多余的子关卡隐藏
			for(int i = curSubStageCounts; i < maxSubStageCounts; i ++) {
				// Root_StageSub was just activated recursively, which turns on all six nodes, so
				// the surplus ones are switched off again. With three sub-stages, slots 3 to 5 are
				// hidden.
				totalSubStages[i].SetActiveRecursively(false);
			}

			// 新手阶段才有的
			if(GameRunningData.m_pIns.userInfo.tutorialProgress < 0
				&& currentStage >= GameRunningData.m_pIns.userInfo.chapterProgress) {
				//刷新父级父级节点
				obj_StageProgress.transform.parent = totalSubStages[GameRunningData.m_pIns.userInfo.stageProgress - lastTotalStages - 1].transform;
				obj_StageProgress.transform.localPosition = new Vector3(0, 0, 0);
			}else{
				obj_StageProgress.SetActive(false);
			}
			
		} else {
			//活动关卡二级分支 数据读取与界面初始化
			//通过目前活跃的一级分支数量 来确定二级分支数量排布
			activityStageEventController.InitOneActivitySubstage(currentStage);
			
			//活动按钮初始化
			if(GameRunningData.m_pIns.chapterConfig.ContainsKey(currentStage)) {
				eventStageSmallActivityController.Init(currentStage);
			}
			else {
				eventStageSmallActivityController.CloseActivity();
			}
			
		}
		
		
	}

	
	/// <summary>
	/// Chooses the gem tips and the sub-stage count for currentStage. It must run before the slot
	/// loops in Init_SubStage.
	/// </summary>
	private void DisplayStageState()
	{
		//当关卡未解锁（3 or 6、3积分榜）
		if(currentStage < GameRunningData.m_pIns.userInfo.chapterProgress) {
			obj_GemTip_Three.SetActive(false);
			Pic_GemTip_Six.SetActive(false);
		}
		 	
		//当关卡解锁时，根据大关卡进度，判断积分榜是否出现。（3 or 6）
		else {
			Pic_GemTip_Six.SetActive(true);
			
			int stageCounts = MenuStageManager.instance.GetTotalStage(currentStage, true);
			// The three-stage tip stays visible until stageProgress passes offset plus 3. With an
			// offset of 9, it is shown at 12 and hidden at 13.
			if(stageCounts + 3 < GameRunningData.m_pIns.userInfo.stageProgress) {
				obj_GemTip_Three.SetActive(false);
			}else {
				obj_GemTip_Three.SetActive(true);
			}
		}
		
		if(currentStage <= 3) {//第一、二、三章
			// Chapters 1 to 3 use three sub-stages, and every later chapter uses six.
			curSubStageCounts = 3;
			
			//新手引导-SP宝石引导-第二章直接打三关，不进行三关后的引导指示
			if(GameRunningData.m_pIns.userInfo.stageProgress == 3) {
				// At stageProgress 3, the tutorial goes straight through, so the three-stage tip
				// is suppressed.
				obj_GemTip_Three.SetActive(false);
			}
		}else {
			curSubStageCounts = 6;
		}
	}
	
	// 设置当前选择的是第几章
	private void CurSelectStage()
	{
		// Shows -1 when no chapter has been chosen yet.
		Tittle_CurStage.Text = currentStage.ToString();
	}

	public bool IsNormalStage()
	{
		return isNormalStage;
	}
	
	public void SetCurNormalStage()
    {
        isNormalStage = true;
    }
	
	//load next scene
	public void GoToNextScene()
	{
		// Records the menu as the previous scene before the load starts.
		GameRunningData.m_pIns.lastSceen = "menu";
		GameRunningData.m_pIns.LoadScene(NextScene, false);
	}
	
	//返回选择章节
	private void BackToChapter()
	{
		// Treated exactly like a Back press.
		StateTranslation(MapUIButton.Back);
	}
	
	//跳转到滚动列表
	public void GoToFriendHelp()
	{
		// Enters FriendSelect directly, without going through StateTranslation.
		ServerLoading.instance.Hidden();
		MenuTutorialLogic.singleton.Tutorial_AtSubstageBtn();
		EntryAction(MapUIState.FriendSelect);
	}
	
	//进入战斗
	public void GoToLoadingGameScene()
	{
		// Changes only the state, without redrawing. In this state Back is ignored and
		// Confirm_InquireWeapon returns early.
		UIState = MapUIState.LoadingGameScene;
	}
	
	/// <summary>
	/// Restores the state without calling EntryAction, so the panels are left as they are.
	/// </summary>
	public void BackToConfirmState()
	{
		UIState = MapUIState.Confirming;
	}
	
	public void BackToSubStage()
	{
		UIState = MapUIState.SubStageSelect;
	}
	
	//返回当前UI状态
	public MapUIState GetBattleCurState()
	{
		return UIState;
		
	}
	
	//暂时关闭UI
	private void HideUI_All()
	{
		// Turns off every panel that can belong to a sub-screen. Each EntryAction case then turns
		// on only what it needs.
		Root_StageSub.SetActiveRecursively(false);
		Root_FriendSelect.SetActiveRecursively(false);
		// Root_Confirming stays null until the Confirming state first instantiates it.
		if(Root_Confirming != null) {
			Root_Confirming.SetActive(false);
		}
		
		Button_Back.SetActiveRecursively(false);
		Root_StageSub_Event.SetActiveRecursively(false);
		
		ScrollListManager.instance.HidePackageList(ScrollListManager.instance.helpPartnerList);
		ScrollListManager.instance.packageList.HideWeaponScrollBtn();
		UIMenuControl.singleton.WeaponInfoPlane.SetActive(false);

		// In normal mode, every state except the main list shows the chapter map background, and
		// the main list hides it. In event mode, sub-screens leave it unchanged.
		if(isNormalStage && UIState != MapUIState.StageSelect_Normal) {
			UIMenu_SelectChapter.singleton.DisplayMap_BG();
			
		}else if(UIState == MapUIState.StageSelect_Normal) {
			UIMenu_SelectChapter.singleton.HideMap_BG();
		}
		
		UIMenuControl.singleton.friendHelpWeaponScrollList.HideWeaponScrollBtn();
		
	}
	
	/// <summary>
	/// Returns true, and opens a dialog offering sell, strengthen or expand, when the weapons plus
	/// materials reach the capacity for the player's level and bag expansions. With a limit of 50,
	/// 48 weapons and 2 materials already block entry. Callers stop on true.
	/// </summary>
	public bool HandlePackageUpperLimit()
	{
		int _weaponCount =  GameRunningData.m_pIns.package.weapons.Count;
		int _materialCount = GameRunningData.m_pIns.package.materials.Count;
		int _upperLimit = GameConstant.GetPackage_UpperLimit(GameRunningData.m_pIns.userInfo.level, GameRunningData.m_pIns.userInfo.bagEnlageTimes); 
		if(_upperLimit <= _weaponCount + _materialCount) {
				string _content = GlobalText.Package_UpperLimit_Count + (_weaponCount + _materialCount) 	+ "\n"
					+ GlobalText.Package_UpperLimit_Capacity + _upperLimit + "\n"
					+ GlobalText.Package_UpperLimit_Content;
				DialogManager.instance.Init(GlobalText.Package_UpperLimit_Head, _content,
				                            GlobalText.Dialog_Btn_Sell, GlobalText.Dialog_Btn_Strength, GlobalText.ExpandHead,
				                            GoToSell, GoToStrength, GoToExpand);
				return true;
		}else{
			return false;
		}
	}
	
	private void GoToSell()
	{
		UIMenuControl.singleton.ToEquip_SellPanel();
	}
	
	private void GoToStrength()
	{
		UIMenuControl.singleton.ToEquip_StrengthPanel();
	}
	
	private void GoToExpand()
	{
		UIMenuControl.singleton.Invoke_OthersPanel();
	}
	
	#region 按钮定时动画
	
	//公告滚动显示图片   Temp
	private void RepeatPointAnim()
	{
		obj_Zombie_Activity.SetActive(true);
		Stage_ActivityEvent.singleton.SetDailyNotice();
		
		// Both lists are cleared together to keep their indices paired.
		obj_NoticeTexture.Clear();
		eventString.Clear();
		//每日开关开启后，显示公告
		obj_NoticeTexture.Add(obj_DailyTexture);
		// This name is what noticeBtnChange calls, and it matches the private Invoke_ActivityPanel
		// in this class.
		eventString.Add("Invoke_ActivityPanel");
		//超过一个公告，激活滚动显示
		noticeCount = obj_NoticeTexture.Count;
		//显示公告图片
		obj_DailyTexture.SetActive(true);
		if(obj_DailyTexture.activeSelf) {
			// Points the button at the first notice right away, before Update has rotated
			// anything.
			noticeBtnChange.methodToInvoke = eventString[0];
		}
	}
	
	
	#endregion
	
	#region 回调方法
	//非活动状态，不点击按钮
	public void Invoke_NormalOrEvent()
	{
		PlaySelectAudio();
		StateTranslation(MapUIButton.NormalOrEvent);
		
	}
	
	public void Invoke_StageNormal(string _index)
	{
		// Chapter taps are ignored while the list animations are moving.
		if(GameRunningData.m_pIns.isAnimMoving) {
			return;
		}
		PlaySelectAudio();
		if(HandlePackageUpperLimit()) {
			return;
		}
		//get current chapter
		currentStage = int.Parse(_index);
		GameRunningData.m_pIns.isActivityStage = false;
		// The offset is computed before the transition because Init_SubStage and DisplayStageState
		// read it.
		lastTotalStages = menuStageManager.GetTotalStage(currentStage, true);
		menuStageManager.SetStageDataInfo(currentStage, true);
		//toggle UI state
		StateTranslation(MapUIButton.StageNormal);
		
		// 教学指示：在子关卡
		MenuTutorialLogic.singleton.Tutorial_AtChapterBtn();
	}
	
	public void Invoke_StageSub(string _index)
	{
		PlaySelectAudio();
		// Sub-stage taps count only on the normal sub-stage screen.
		if(UIState != MapUIState.SubStageSelect) {
			return;
		}
		
		currentStageSub = int.Parse(_index);
		
		//在未通关的情况下，去第6小关
		if(!IsUnlockAllStages()) {
			return;
		}
		
		if(UIState == MapUIState.SubStageSelect) //检查体力
			menuStageManager.IsEnoughAP(true, currentStage, currentStageSub, lastTotalStages);
	}
	
	public void Invoke_StageEvent(string _index)
	{
		PlaySelectAudio();
		if(HandlePackageUpperLimit()) {
			return;
		}
		//get current chapter
		currentStage = int.Parse(_index);
		GameRunningData.m_pIns.isActivityStage = true;
		lastTotalStages = menuStageManager.GetTotalStage(currentStage, false);
		menuStageManager.SetStageDataInfo(currentStage, false);
		//toggle UI state
		UIState = MapUIState.StageSelect_Event;
		StateTranslation(MapUIButton.StageEvent);
		
	}
	
	public void Invoke_StageSubEvent(string _index)
	{
		PlaySelectAudio();
		currentStageSub = int.Parse(_index);
		
		// Event sub-stages pass an offset of 0 instead of lastTotalStages.
		menuStageManager.IsEnoughAP(false, currentStage, currentStageSub, 0);
	}
	
	//未解锁的关卡
	public void Invoke_LockBtn()
	{
		SoundController.m_pIns.PlaySoundByName("Locked");
	}
	
	public void Invoke_SelectFriendWeapon(string _index)
	{
		// The index is stored before the affordability check, so it remains set even when the hire
		// is refused.
		GameRunningData.m_pIns.curFriendWeaponIndex = _index; 

		// The dictionary indexer throws KeyNotFoundException for an index that is not present.
		if(!DoesUseLansquenet(GameRunningData.m_pIns.helpPartnerDic[_index].lansquenetType)) {
			return;
		}
		GameRunningData.m_pIns.selectFriend = GameRunningData.m_pIns.helpPartnerDic[_index];
		ProfileManager.GetSingleton().SavePackageInfo();
		StateTranslation(MapUIButton.Friend);
		
		// 指示工作完成--选择朋友武器OK
		MenuTutorialLogic.singleton.Tutorial_AtConfirmBtn();
	}
	
	public void Invoke_Start()
	{
		PlaySelectAudio();
		
		// Start works only from the confirm screen, but the refresh counter below is cleared
		// either way.
		if(UIState == MapUIState.Confirming)
			StateTranslation(MapUIButton.Start);
		
		PlayerPrefs.SetInt("RefushFriendCount", 0); //回到主页面刷新记录清零
	}
	
	public void Invoke_Start_Test()
	{
		// Jumps straight to chapter 1, sub-stage 1, and loads the battle scene without going
		// through the state machine.
		currentStage = 1;
		currentStageSub = 1;
		GameRunningData.m_pIns.currentSubStage = 1;
		GameRunningData.m_pIns.currentStage = 1;
		GameRunningData.m_pIns.lastSceen = "menu";
		GameRunningData.m_pIns.LoadScene(NextScene, false);
	}
	
	
	
	public void Invoke_Back()
	{
		SoundController.m_pIns.PlaySoundByName("Back");
		StateTranslation(MapUIButton.Back);
	}
	
	public void LookUpFriendInfo(string _id)
	{
		// Saved before the detail view hides the list, so FriendSelect can reopen it at the same
		// place.
		friendHelpartnerListOldPos = ScrollListManager.instance.helpPartnerList.transform.localPosition;
		
		
		if(GameRunningData.m_pIns.userInfo.tutorialProgress > 0) {
			if(GameRunningData.m_pIns.userInfo.stageProgress == 3 || GameRunningData.m_pIns.userInfo.stageProgress == 4) {
				// Moves the tutorial mask off-screen during the detail view. FriendSelect restores
				// it.
				UIMenu_Tutorial.singleton.SetGeneralMaskPos(new Vector3(0, -600, 2));
			}
		} 
		
		curSelectFriendWeapon = WeaponFactory.Instance().CreateWeapon(GameRunningData.m_pIns.helpPartnerDic[_id].weaponId);
		EntryAction(MapUIState.DetailInfo);
	}
	
	public void Confirm_InquireWeapon(string _index)
	{
		//确认界面
		if(UIState == MapUIState.LoadingGameScene) {
			return;
		}
		SoundController.m_pIns.PlaySoundByName("SelectCard");
		int _pos = int.Parse(_index);
		Package tempPackage = GameRunningData.m_pIns.package;
		// Slots 1 to 3 are the player's own equipment. Slot 1 is always inspectable, while slots 2
		// and 3 need an equipped index other than -1. currentEquips[_pos - 1] gives the position
		// in the weapons list.
		if(_pos == 1 || ((_pos == 2) && (GameRunningData.m_pIns.curSecWeaponIndex != -1)) || ((_pos == 3) && (GameRunningData.m_pIns.curThiWeaponIndex != -1))) {
			curInquireWeapon = tempPackage.weapons[tempPackage.currentEquips[_pos - 1]];
			EntryAction(MapUIState.Confirm_Inquire);
		}else if(_pos == 4) {
			curInquireWeapon = WeaponFactory.Instance().CreateWeapon(GameRunningData.m_pIns.selectFriend.weaponId);
			EntryAction(MapUIState.Confirm_Inquire);
		}
		
	}
	
	// 前往活动主线
	public void GoToEventStage()
	{
		// Acts only from the main line, so a second call on the event list is ignored.
		if(isNormalStage) {
			anim_ActivityBtn.Stop();
			Button_Event.renderer.enabled = true;
			// 按钮变状态
			Button_Event.ToggleState();
			// 改变当前界面标识
			isNormalStage = false;
			
			Root_StageEvent.SetActiveRecursively(true);
			
			// The main list slides down and away while the event list drops into view.
			anim_Stage.Play("anim_DownToBottom");
			anim_Activity.Play("anim_UpToDown");
			
			EntryAction(MapUIState.StageSelect_Event);
		}
	}
	
#region daily
	#region 活动切换按钮点击回调
	private void ChangeActivityStage()
	{
		//动画抖动问题处理
		if(GameRunningData.m_pIns.isAnimMoving) {
			//回退状态
			Button_Event.ToggleState();
			return;
		}
		PlaySelectAudio();
		//活动切换按钮进行锁定
		GameRunningData.m_pIns.isAnimMoving = true;
		
		// 按钮状态判断
		if(Button_Event.StateName == "Normal") {
			//活动按钮提示特效：：先停止动画， 隐藏动画物体， 切换主线界面动画
			anim_ActivityBtn.Play();
			Button_Event.renderer.enabled = false;
			
			//修正坐标
			isNormalStage = true;
			// The main list is put back at its start position before its slide-in clip plays.
			Root_Stage.transform.localPosition = new Vector3(0, 475, 10);
			anim_Stage.Play("anim_UpToDown");
			anim_Activity.Play("anim_DownToBottom");
			EntryAction(MapUIState.StageSelect_Normal);
			
		}else if(Button_Event.StateName == "Event") {
			//活动按钮隐藏提示特效
			anim_ActivityBtn.Stop();
			Button_Event.renderer.enabled = true;
			
			isNormalStage = false;
			Root_StageEvent.SetActiveRecursively(true);
			anim_Stage.Play("anim_DownToBottom");
			anim_Activity.Play("anim_UpToDown");
			EntryAction(MapUIState.StageSelect_Event);
		}
	}
	#endregion
#endregion
	
	private void Invoke_Notice()
	{
		PlaySelectAudio();
		// The web view manager may not exist in this scene, so it is checked before use.
		if(WebViewManager.instance != null) {
			WebViewManager.instance.Show();
		}
	}
	
	//点击播放音效
	public void PlaySelectAudio()
	{
		SoundController.m_pIns.PlaySoundByName("Select");
	}
	
	//开始活动主线
	private void Invoke_ActivityPanel()
	{
		PlaySelectAudio();
		GoToEventStage();
	}
	
	private void Invoke_Notice_ToLotteryPanel()
	{
		UIMenuControl.singleton.Invoke_LotteryPanel();
	}
	
	#region 刷新好友列表
	public void Invoke_RefreshHelper()
	{
		// Deducts the refresh price without checking the balance. RefreshHelpFriendList checks it
		// before offering this as the confirm action.
		int refushFriendCount = PlayerPrefs.GetInt("RefushFriendCount", 0);
		LansquenetSystem.CreateLansquenetInfo();
		
		GameRunningData.m_pIns.userInfo.gold -= GameConstant.refreshFriendCoeffcient();
		UIMenuControl.singleton.RefreshUserInfoData();
		
		refushFriendCount ++;
		// The count persists across sessions and is cleared again by Invoke_Start.
		PlayerPrefs.SetInt("RefushFriendCount", refushFriendCount);
		
		ProfileManager.GetSingleton().SaveUserInfo(); 
	}
	
	private void RefreshHelpFriendList()
	{
		PlaySelectAudio();
		int refreshCost = GameConstant.refreshFriendCoeffcient();
		
		// Without enough gold, the dialog leads to the coin shop. Otherwise its confirm button
		// runs Invoke_RefreshHelper.
		if(GameRunningData.m_pIns.userInfo.gold < refreshCost) {
			DialogManager.instance.Init(GlobalText.Battle_RefreshFriends,
			                            GlobalText.Battle_RefreshPrice + " " + refreshCost + " " + GlobalText.Battle_RefreshNotEnough,
			                            delegate() {
				CoinShopController.instance.ShowShopPanel();
			}, null);
			
		} else {
			DialogManager.instance.Init(GlobalText.Battle_RefreshFriends,
			                            GlobalText.Battle_RefreshPrice + refreshCost + GlobalText.Battle_RefreshPrice_1,
			                            Invoke_RefreshHelper, null);
		}
		
		// The analytics event is logged each time the dialog opens, whether or not the player
		// confirms.
		Dictionary<string, string> parametersDic = new Dictionary<string, string>();
		parametersDic.Add("PlayerLevel", string.Empty + GameRunningData.m_pIns.userInfo.level);
		parametersDic.Add("StageLevel", string.Empty + GameRunningData.m_pIns.currentSubStage);
		FlurryAgent.logEvent("FriendRefresh", parametersDic);
		MobclickAgent.onEvent("FriendRefresh", parametersDic);
	}
	
	/// <summary>
	/// loan 雇佣系统
	/// </summary>
	/// <returns><c>true</c>, if use lansquenet was done, <c>false</c> otherwise.</returns>
	/// <param name="_type">Type.</param>
	private bool DoesUseLansquenet(LansquenetType _type)
	{
		// Only checks affordability and deducts nothing here. Three-star and four-star veterans
		// cost coins, SpecialTroop costs gems, and any other type passes.
		bool _isOK = false;
		int _userCoins = GameRunningData.m_pIns.userInfo.gold;
		int _userGems = GameRunningData.m_pIns.userInfo.gem;
		
		// && binds tighter than ||, so each type is paired only with its own coin price.
		if (_type == LansquenetType.Veteran_3Star && _userCoins < GameConstant.Lansquenet_CostCoins_3Star ||
			_type == LansquenetType.Veteran_4Star && _userCoins < GameConstant.Lansquenet_CostCoins_4Star) {
			
			DialogManager.instance.Init(GlobalText.Reward_TipHead, 
			                            GlobalText.Equip_WeaponSkill_TipNoEnoughCoins,
			                            delegate() {
				CoinShopController.instance.ShowShopPanel();
			}, null);
			return false;
			
		}else if (_type == LansquenetType.SpecialTroop && _userGems < GameConstant.Lansquenet_CostGems) {
			DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.User_Gem_Shop, 
			                            delegate() {
				ShopController.instance.ShowShopPanel();
			}, null);
			return false;
		}
		
		return true;
	}
#endregion

	#endregion

	#region 章节内动画
	//检查是否进入第六章
	private bool IsUnlockAllStages()
	{
		// On an unbought game, the sub-stage whose number plus the offset equals 5 is blocked.
		// With an offset of 3, sub-stage 2 shows the purchase tip and returns false.
		if(GameRunningData.m_pIns.userInfo.gameState == 0 && currentStageSub + lastTotalStages == 5 ){//进入第六关检测
			if(anim_TipStage == null) {
				anim_TipStage = ((GameObject)Instantiate(pre_TipStage)).GetComponent<Animation>();
			}
			anim_TipStage.gameObject.SetActive(true);
			anim_TipStage.Play();
			return false;
		}
		return true;
	}

	//购买点击
	void Invoke_BuyClick()
	{
		// On success, the tip is hidden, 100 gems are added, and gameState 1 is saved. That lifts
		// the IsUnlockAllStages block and lets the main list show the event toggle.
		BillingManager.instance.BuyGame(delegate(string[] param) {
			anim_TipStage.gameObject.SetActive(false);
			//奖励宝石
			GameRunningData.m_pIns.userInfo.gem += 100;
			GameRunningData.m_pIns.userInfo.gameState = 1;
			ProfileManager.GetSingleton().SaveUserInfo();
			DialogManager.instance.Init(string.Empty, GlobalText.BoughtGame_Success, null);
			//刷新界面
			UIMenuControl.singleton.RefreshUserInfoData();
			//激活码统计
			if(PlayerPrefs.GetInt("ActiveGameTJ", 0) == 0) {
				Dictionary<string, string> parametersDic = new Dictionary<string, string>();
				parametersDic.Add("PlayerID", string.Empty + GameRunningData.m_pIns.userInfo.userId);
				FlurryAgent.logEvent("ActiveGame", parametersDic);
				MobclickAgent.onEvent("ActiveGame", parametersDic);
				
				PlayerPrefs.SetInt("ActiveGameTJ", 111111);
			}	
		},delegate(string[] param) {
			// On failure, the dialog offers a retry that calls Invoke_BuyClick again, or a refusal
			// that closes the tip.
			DialogManager.instance.Init(string.Empty, GlobalText.BoughtGame_Failed, Invoke_BuyClick, Invoke_RefuseClick);
		});
	}
	void Invoke_RefuseClick()
	{
		// Assumes anim_TipStage was already created by IsUnlockAllStages, which shows the tip
		// before this button can be reached.
		anim_TipStage.gameObject.SetActive(false);
	}
	#endregion
}
