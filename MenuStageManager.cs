/*
 * Drives the menu's path from picking a stage to loading the battle scene. IsEnoughAP records the
 * chosen chapter, stage and mode in fields that the later server callbacks read. It then compares
 * fatigue with the stage cost and either offers a gem purchase or moves on to friend selection or
 * GoToBattle. GoToBattle sets the current stage and sub stage and sends the stage request. Its
 * success callback deducts the cost, and GoToNextScene decides on a story plot, charges any chosen
 * helper and starts the async load of LoadingScene. Start must have run first, since it builds the
 * story plot lookup that GoToNextScene reads.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuStageManager : MonoBehaviour {
	
	public static MenuStageManager instance;

	public string LoadingScene;
	public string StoryPlotScene;
	
	public List<int> storyPlotStagesList;
	/// <summary>
	/// Built in Start from storyPlotStagesList; keyed by absolute sub stage number, valued with the
	/// plot ID string.
	/// </summary>
	public Dictionary<int, string> storyPlotStageDic;
	
	public int unlockStage_FriendHelp = 5;
	
	/// <summary>
	/// These four fields hold the selection made in IsEnoughAP so that callbacks such as
	/// BuyFatigueSuccess and SelectStageSuccess can act on it later.
	/// </summary>
	private int curSelectChapter;
	private int curSelectStage;
	private int lastTotalStages;
	private bool isNormalStage ;

	void Start () {
		instance = this;
		
		//正常关的章节故事情节ID
		storyPlotStageDic = new Dictionary<int, string>();
		// Each id N maps to "Chapter_Stage" followed by N, so 12 gives "Chapter_Stage12"; a
		// repeated id makes Dictionary.Add throw and stops the loop.
		for(int i=0; i<storyPlotStagesList.Count; i++){
			storyPlotStageDic.Add(storyPlotStagesList[i], "Chapter_Stage"+storyPlotStagesList[i]);
		}
	}
	
	#region 选择关卡进行进一步理解
	/// <summary>
	/// Sets the stage data info.
	/// </summary>
	public void SetStageDataInfo(int _chapter, bool _normal){
		// Loads the chapter's preloaded stage config into stage_LocalInfoDic, which RealGetStageAP
		// falls back on when the server AP list cannot supply a value.
		XMLInfo xmlInfo = new XMLInfo(_chapter);
		GameRunningData.m_pIns.stage_LocalInfoDic = xmlInfo.GetPreLoadConfig();
	}
	
	/// <summary>
	/// 获取该关卡的关数
	/// </summary>
	/// <returns>The total stage.</returns>
	public int GetTotalStage(int _chapter, bool _normal){
		// Returns how many normal stages come before the chapter: chapters 1 to 3 count 3 each and
		// later chapters 6 each, so chapter 2 gives 3, chapter 3 gives 6, chapter 4 gives 9 and
		// chapter 5 gives 15.
		if(_normal){
			if(_chapter >= 4){
				return 9+ (_chapter-4)*6;
			}else if(_chapter >= 2){
				return (_chapter-1)*3;
			}else{
				return 0;
			}
		}else{
			return 0;
		}
	}

	/// <summary>
	/// 是否开启了雇佣最佳赌注
	/// </summary>
	/// <returns><c>true</c>, if next stage friend help begining was ised, <c>false</c> otherwise.</returns>
	/// <param name="_chapter">Chapter.</param>
	/// <param name="_stage">Stage.</param>
	public bool IsBeginningFriendHelp(int _chapter, int _stage){

		int totalSubStage = 0;
		// Turns the chapter-relative stage into an absolute stage index so it can be compared with
		// the soloStages table.
		totalSubStage = GameConstant.GetLastChapterStages(_chapter) + _stage;
		
		int lastFriendHelpStage = CombatData.m_pIns.soloStages.Length;
		
		// Only the last soloStages entry matters: past it, friend help applies. soloStages must
		// hold at least one entry, or reading index Length-1 throws.
		if(totalSubStage > CombatData.m_pIns.soloStages[lastFriendHelpStage-1]){
			return true;
		}
		
		return false;
	}
	#endregion
	
	#region 战斗相关

	public void IsEnoughAP(bool _normal, int _chapter, int _stage, int _lastStages){
		
		curSelectChapter = _chapter;
		curSelectStage = _stage;
		lastTotalStages = _lastStages;
		isNormalStage = _normal;
		
		// The cost is looked up with the absolute stage lastTotalStages plus _stage, the same sum
		// SelectStageSuccess uses when deducting.
		GameRunningData.m_pIns.currentStage = _chapter;
		//增加噬神者任务关卡特殊处理
		int curFtgCost = RealGetStageAP(curSelectChapter, lastTotalStages+_stage);

		int curFtgCount = UIMenuControl.singleton.GetCurFtg();
		
		int limitFtg = GameConstant.GetAP_UpperLimit(GameRunningData.m_pIns.userInfo.level);
		
		if(_normal){
			
			// The cap test comes first, so a stage costing more than the level's maximum fatigue
			// shows the limit dialog even when the current count would otherwise be checked.
			if(limitFtg < curFtgCost){
				
				DialogManager.instance.Init(GlobalText.User_FTG_Limit, GlobalText.User_FTG_None);
				
			}else if(curFtgCount >= curFtgCost){
				
				WhetherGoToFriendSelect();
			
			}else if(curFtgCount < curFtgCost){
				
				// HandleLittleAP runs only if the player confirms this dialog.
				DialogManager.instance.Init(GlobalText.User_FTG_NotEnough, GlobalText.User_Gem_ConsumeOne,HandleLittleAP);
				
			}
			
		}else{//特殊关卡
			//噬神者任务关卡
			if(Stage_ActivityEvent.singleton.EventStage_LimitPlayerTime(_chapter,lastTotalStages+_stage)){ return;}
			
			if(limitFtg < curFtgCost){
				
				DialogManager.instance.Init(GlobalText.User_FTG_Limit, GlobalText.User_FTG_None);
				
			}else if(curFtgCount >= curFtgCost){
				
				UIMenu_Stage.singleton.GoToFriendHelp();
			
			}else if(curFtgCount < curFtgCost){
				
				DialogManager.instance.Init(GlobalText.User_FTG_NotEnough, GlobalText.User_Gem_ConsumeOne, HandleLittleAP);
			
			}
			
		}
	}
	
	/// <summary>
	/// AP是否足够
	/// </summary>
	/// <returns>The currency stage.</returns>
	public bool IsEnoughAP(int _totalStages){
		
		return true;
	}

	private void HandleLittleAP(){
		// With at least 10 gems fatigue is bought from the server; otherwise shop panel 1 opens
		// and refreshes the user info through RefushDataDisplay when it calls back.
		if(GameRunningData.m_pIns.userInfo.gem >= 10){
			HandleOneGem();
		}else{
			ShopController.instance.ShowShopPanel(1,RefushDataDisplay,null);
		}
	}

	private void HandleOneGem(){
		C2SManager.m_pIns.BuyFatigue(BuyFatigueSuccess, BuyFatigueFailed);
	}

	private void BuyFatigueSuccess(params string[] strs)
	{
		// The gem deduction and the refill to the level's fatigue cap are applied locally after
		// the server confirms, then the selection flow resumes using the mode saved in
		// isNormalStage.
		GameRunningData.m_pIns.userInfo.gem -= 10;
		UIMenuControl.singleton.SetFTGChange(GameConstant.GetAP_UpperLimit(GameRunningData.m_pIns.userInfo.level));
		SoundController.m_pIns.PlaySoundByNameSolo("ExpAdd");
		if(isNormalStage)
			WhetherGoToFriendSelect();
		else
			UIMenu_Stage.singleton.GoToFriendHelp();
		RefushDataDisplay();
		ProfileManager.GetSingleton().SaveUserInfo();

		Dictionary<string,string> dic = new Dictionary<string, string>();

		dic.Add("StageLevel", "" + GameRunningData.m_pIns.currentSubStage);
		dic.Add("PlayerLevel", "" + GameRunningData.m_pIns.userInfo.level);
		
		FlurryAgent.logEvent("BuyStamina", dic);
		MobclickAgent.onEvent("BuyStamina", dic);
	}
	
	private void BuyFatigueFailed(params string[] strs)
	{
		ServerLoading.instance.Hidden();
		
		// A reply starting with "101" sets the local gem count to zero and refreshes the display
		// before the generic connection error dialog.
		if (strs[0].StartsWith("101"))
		{
			GameRunningData.m_pIns.userInfo.gem = 0;
			UIMenuControl.singleton.RefreshUserInfoData();
		}

		
		DialogManager.instance.Init(GlobalText.Dialog_Network_ConnectError, GlobalText.Connect_Error);
	}

	public void RefushDataDisplay(){

		UIMenuControl.singleton.RefreshUserInfoData();

	}
	
	private void WhetherGoToFriendSelect(){

		if(GameRunningData.m_pIns.userInfo.tutorialProgress > 0 )
			UIMenu_Tutorial.singleton.Battle_ResetBtnPosZ();

		// Stages past the friend-help threshold go to the helper screen; earlier ones clear
		// selectFriend so GoToNextScene charges no helper cost, then start the battle request at
		// once.
		if(IsBeginningFriendHelp(curSelectChapter, curSelectStage)){
			
			UIMenu_Stage.singleton.GoToFriendHelp();
			
		}else{

			MenuTutorialLogic.singleton.Tutorial_AtSubstageBtn();

			GameRunningData.m_pIns.selectFriend = null;
			GoToBattle();
		}
	}
	
	/// <summary>
	/// 选择关卡请求成功的回调
	/// </summary>
	private void SelectStageSuccess(params string[] strs){

		ServerLoading.instance.Hidden();
		
		//跳转战斗场景
		UIMenu_Stage.singleton.GoToLoadingGameScene();

		int tutorial = GameRunningData.m_pIns.userInfo.tutorialProgress;
		int tutorialStage = GameRunningData.m_pIns.userInfo.stageProgress;
		
		if(tutorial > 0)
		{
			UIMenu_Tutorial.singleton.CloseTutorial();
			// Finishing a tutorial stage request sets tutorialProgress to 11.
			GameRunningData.m_pIns.userInfo.tutorialProgress = 11;
		}

		//剥出AP逻辑
		int curFtgCount = UIMenuControl.singleton.GetCurFtg();
		int curFtgCost = RealGetStageAP(curSelectChapter, lastTotalStages+curSelectStage);
		
		int limitFtg = GameConstant.GetAP_UpperLimit(GameRunningData.m_pIns.userInfo.level);

		// The recovery timer is set only when fatigue was at or above the cap, and before the cost
		// is taken off.
		if(curFtgCount >= limitFtg ){
			
			//设置恢复时间
			UIMenuControl.singleton.SetLastTime();
			
		}

		// For example 40 fatigue and a cost of 6 leave 34, which SetFTGRealChange then shows.
		curFtgCount -= curFtgCost;

		UIMenuControl.singleton.SetFTGRealChange(curFtgCount);
		GoToNextScene();
	}
	
	private void SelectStageFailed(params string[] strs){

		// Returns the UI to the screen the player came from: the helper confirm state for
		// friend-help stages, the sub stage list otherwise.
		if(IsBeginningFriendHelp(curSelectChapter, curSelectStage)){
			
			UIMenu_Stage.singleton.BackToConfirmState();
		}else{
			UIMenu_Stage.singleton.BackToSubStage();
		}

		// A "-5" reply gets its own dialog text; every other failure shows the connection error.
		if(strs[0] == "-5"){
			ServerLoading.instance.Hidden();
			DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Activity_SecondChapter_NotEnough);
		}else{
			ServerLoading.instance.Hidden();
			DialogManager.instance.Init(GlobalText.Dialog_Network_ConnectError, GlobalText.Connect_Error);
		}

		if(GameRunningData.m_pIns.userInfo.tutorialProgress > 0 )
		{
			//改变开始游戏效果
			int tutorialStage = GameRunningData.m_pIns.userInfo.stageProgress;
			
			// While the tutorial runs, the highlight shown depends on stageProgress: 1 and 2 light
			// their stage buttons, 3 and 4 light the start button.
			if(tutorialStage == 1)
				UIMenu_Tutorial.singleton.Battle_BrightFirstStage();
			else if(tutorialStage == 2)
				UIMenu_Tutorial.singleton.Battle_BrightSecondStage();
			else if(tutorialStage == 3 || tutorialStage == 4)
				UIMenu_Tutorial.singleton.Bright_StartGameBtn();
		}
	}
	
	public void GoToBattle(){

		//跳转战斗场景
		UIMenu_Stage.singleton.GoToLoadingGameScene();

		if(GameRunningData.m_pIns.userInfo.tutorialProgress > 0 )
			UIMenu_Tutorial.singleton.Battle_ResetBtnPosZ();

		
		if(!UIMenu_Stage.singleton.IsNormalStage()){
			//章节关卡坐标
			GameRunningData.m_pIns.currentSubStage = curSelectStage;
		}else{
			// Normal stages store an absolute index, so chapter 5 stage 2 becomes 15 plus 2, 17;
			// other stages keep the raw stage number.
			GameRunningData.m_pIns.currentSubStage = GetTotalStage(curSelectChapter, true) + curSelectStage;
		}
		
		GameRunningData.m_pIns.currentStage = curSelectChapter;

		ServerLoading.instance.Show();

		if(GameRunningData.m_pIns.userInfo.tutorialProgress > 0 ){
			// At tutorial step 10 the request succeeds into Tutorial_FriendAssistant, which posts
			// teaching node 11 before the usual SelectStageSuccess runs.
			if(GameRunningData.m_pIns.userInfo.tutorialProgress == 10){
				
				C2SManager.m_pIns.SelectStage(Tutorial_FriendAssistant, UploadTutorialFriend_Failed);
				
			}else{
				C2SManager.m_pIns.SelectStage(SelectStageSuccess, SelectStageFailed);
			}
			
		}else{
			C2SManager.m_pIns.SelectStage(SelectStageSuccess, SelectStageFailed);
		}
	}
	#endregion

	#region 跳转战斗场景
	
	/// <summary>
	/// 选择章节与关卡后准备切换场景
	/// </summary>
	public void GoToNextScene(){

		//增加了是否需要播放剧情故事表现
		string storyIDPath = string.Empty;

		// A plot is queued only when the sub stage has an entry and equals the player's
		// stageProgress, so replaying a cleared stage skips it.
		if(storyPlotStageDic.TryGetValue(GameRunningData.m_pIns.currentSubStage, out storyIDPath)){
			if(GameRunningData.m_pIns.userInfo.stageProgress == GameRunningData.m_pIns.currentSubStage){
				
				GameRunningData.m_pIns.isNeedStoryPlot = true;
				GameRunningData.m_pIns.storyPlotID = storyPlotStageDic[GameRunningData.m_pIns.currentSubStage];
				GameRunningData.m_pIns.storyPlotIndex = 0;
				GameRunningData.m_pIns.isFromMenuToPlot = true;
				
			}else{
				GameRunningData.m_pIns.isNeedStoryPlot = false;
			}
		}else{
			GameRunningData.m_pIns.isNeedStoryPlot = false;
		}

		AudioManager.m_pIns.SetPause(false);

		// The helper cost is charged only once the stage request has succeeded.
		if(GameRunningData.m_pIns.selectFriend != null)
			SpendLansquenetMoney();


		BeginGoToBattle();

	}
	
	/// <summary>
	/// 转场到战斗场景
	/// </summary>
	private void BeginGoToBattle(){
		
		AudioManager.m_pIns.SetMute(true);
		
		GameRunningData.m_pIns.lastSceen = "Menu";
		
		GameRunningData.m_pIns.currentScene = LoadingScene;
		UIMenu_Stage.singleton.ControlLoadingPanel(true);
		// lastSceen and currentScene are set before the async load so the loading scene can read
		// where it came from and where it is.
		Application.LoadLevelAsync(LoadingScene);
	}

	/// <summary>
	/// 获得新手模式好友
	/// </summary>
	private void Tutorial_FriendAssistant(params string[] str){		
		C2SManager.m_pIns.PostTeachingNode(11, SelectStageSuccess, SelectStageFailed);
	}

	/// <summary>
	/// 确认2个模式的时候失败回调以后的确认界面
	/// </summary>
	private void UploadTutorialFriend_Failed(params string[] str){
		ServerLoading.instance.Hidden();
		// The dialog offers a retry of the same tutorial request chain or quitting the
		// application.
		DialogManager.instance.Init(GlobalText.Dialog_Network_ConnectError, GlobalText.Connect_Error, 
		                            UploadTutorialFriend_Again, ExitGame);
	}

	private void UploadTutorialFriend_Again(){
		ServerLoading.instance.Show();
		C2SManager.m_pIns.SelectStage(Tutorial_FriendAssistant, UploadTutorialFriend_Failed);
	}

	private void ExitGame(){
		Application.Quit();
	}

	#endregion

	#region 相关方法
	/// <summary>
	/// 获取当前关卡数
	/// </summary>
	/// <returns>The current sub stage.</returns>
	public int GetCurSubStage(){
		// Same formula as GoToBattle, so it matches currentSubStage after a normal stage is
		// chosen.
		if(UIMenu_Stage.singleton.IsNormalStage()){
			return curSelectStage + GetTotalStage(curSelectChapter, true);
		}else{
			return curSelectStage;
		}
	}

	/// <summary>
	/// Gets the stage AP.
	/// </summary>
	/// <returns>The stage AP.</returns>
	/// <param name="_chapter">Chapter.</param>
	/// <param name="_stage">Stage.</param>
	public int RealGetStageAP(int _chapter, int _stage){
		int ap;
		// Reads the server AP list keyed by the stage number as a string; any exception there
		// switches to the local fatigue in stage_LocalInfoDic, and that branch's own errors are
		// not caught.
		try{
			if(GameRunningData.m_pIns.chapterConfig.ContainsKey(_chapter) && !UIMenu_Stage.singleton.normalStageActivityController.isActivityEnding){
				// While a chapter activity runs, the base cost is scaled and truncated: 5 times
				// 1.5 gives 7.5, stored as 7.
				ap = (int)(GameRunningData.m_pIns.stageApList[""+_stage] * GameRunningData.m_pIns.chapterConfig[_chapter].APMultiple);
			}else{
				ap = GameRunningData.m_pIns.stageApList[""+_stage];
			}
		}catch{
			if(GameRunningData.m_pIns.chapterConfig.ContainsKey(_chapter) && !UIMenu_Stage.singleton.normalStageActivityController.isActivityEnding){
				ap = (int)(GameRunningData.m_pIns.stage_LocalInfoDic[_stage].fatigue * GameRunningData.m_pIns.chapterConfig[_chapter].APMultiple);
			}else{
				ap = GameRunningData.m_pIns.stage_LocalInfoDic[_stage].fatigue;
			}
		}
		return ap;
	}

	/// <summary>
	/// Spends the lansquenet money.
	/// </summary>
	private void SpendLansquenetMoney(){
		LansquenetType state = GameRunningData.m_pIns.selectFriend.lansquenetType;
		
		// Type value 0 costs nothing; 3-star and 4-star veterans cost gold, SpecialTroop costs
		// gems, and the profile is saved after any charge.
		if(state == 0)
			return;
		
		if(state == LansquenetType.Veteran_3Star){
			GameRunningData.m_pIns.userInfo.gold -= GameConstant.Lansquenet_CostCoins_3Star;
		}else if(state == LansquenetType.Veteran_4Star){
			GameRunningData.m_pIns.userInfo.gold -= GameConstant.Lansquenet_CostCoins_4Star;
		}else if(state == LansquenetType.SpecialTroop){
			GameRunningData.m_pIns.userInfo.gem -= GameConstant.Lansquenet_CostGems;
		}
		
		ProfileManager.GetSingleton().SaveUserInfo();
	}
	#endregion
}
