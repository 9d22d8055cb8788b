/*
 * Runs the post-battle victory and result screen. EnterResult starts it: it plays the victory
 * effects, logs the stage and consumes a double-reward charge. It then starts ShowResultUI, which
 * after a delay either hands control to a tutorial hook or calls StageFinishSuccess.
 * StageFinishSuccess computes coin and experience rewards and writes them, level-ups and stage
 * progress into GameRunningData.m_pIns.userInfo through SaveUserInfo, before any animation runs.
 * FinishSuccess then shows the UI, spawns reward boxes and sets the first UIState. Each frame,
 * Update advances that state machine: Reward, GainEXP, LevelUp, UnlockSkill, AddCoinsToPackage,
 * ComboBonus, OpenBox, BoxCoins or GetGem, then WaitTouch, which loads the Menu scene. The
 * count-up fields used by Update only drive what is displayed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 结果页管理器
/// </summary>
public class ResultManager : MonoBehaviour 
{
    /// <summary>
    /// 结果状态机
    /// </summary>
    private ResultUIState UIState;
    /// <summary>
    /// 上一状态备份（保存一份备用状态）
    /// </summary>
    private MapUIState lastState;

    #region 声明
    /// <summary>
    /// 胜利界面接口
    /// </summary>
    public EasyMotion2D.SpriteAnimation Pic_Victory;

    /// <summary>
    /// 最外壳物体接口
    /// </summary>
    public GameObject Root_ResultUI;

    /// <summary>
    /// 黑色背景接口
    /// </summary>
    public GameObject Dark_Bg;

    /// <summary>
    /// 额外奖励图标接口
    /// </summary>
    public PackedSprite ExtraReward;

    /// <summary>
    /// 玩家升级面板接口
    /// </summary>
    public Animation LevelUpPanel;

    /// <summary>
    /// 获得水晶面板接口
    /// </summary>
    public Animation GetGemPanel;

    /// <summary>
    /// 门限tips
    /// </summary>
    public GameObject levelClear;

    /// <summary>
    /// 水晶待填数据物体 接口
    /// </summary>
    public GameObject obj_GetGemText;

    /// <summary>
    /// 教学关水晶奖励
    /// </summary>
    public SpriteText text_TutorialGemAward;

    /// <summary>
    /// 连击奖励物体
    /// </summary>
    public GameObject obj_Combo;

    /// <summary>
    /// 连击奖励
    /// </summary>
    public SpriteText Text_ComboBonus;
    /// <summary>
    /// 存量增加
    /// </summary>
    public GameObject ap;
    /// <summary>
    /// 挤邮箱人数增加
    /// </summary>
    public GameObject angry;
    /// <summary>
    /// 背包增加量
    /// </summary>
    public GameObject package;
    /// <summary>
    /// 存量增加数
    /// </summary>
    public SpriteText UP_ap;
    /// <summary>
    /// 提示等级从几级升到几级
    /// </summary>
    public SpriteText Text_levelup;
    /// <summary>
    /// 挤邮箱人数增加
    /// </summary>
    public SpriteText UP_angry;
    /// <summary>
    /// 背包增加量
    /// </summary>
    public SpriteText UP_package;
    /// <summary>
    /// 水晶数量
    /// </summary>
    public SpriteText Gem_num;
    /// <summary>
    /// 触摸屏幕提示接口
    /// </summary>
    public PackedSprite TouchScreen;
    /// <summary>
    /// 普通宝箱初始化
    /// </summary>
    public GameObject normalBox;
    /// <summary>
    /// 白银宝箱初始化
    /// </summary>
    public GameObject silveryBox;
    /// <summary>
    /// 黄金宝箱初始化
    /// </summary>
    public GameObject goldBox;
    /// <summary>
    /// 宝箱list初始化
    /// </summary>
    private GameObject[] boxs;
    /// <summary>
    /// Keeps OpenBox from running again while Update stays in the OpenBox state during the two
    /// seconds before AfterOpenBox. FinishSuccess clears it and OpenBox sets it.
    /// </summary>
    private bool isOpenBox;
    /// <summary>
    /// 宝箱总金币数量
    /// </summary>
    private int boxCoins;
    /// <summary>
    /// 武器数量
    /// </summary>
    private int weaponCount;
    /// <summary>
    /// 友好度数值
    /// </summary>
    private int friendVaues;
    #region 升级 抽取武器 相关信号
    /// <summary>
    /// 获得水晶面板标志
    /// </summary>
    private bool isShowGetGem;
    /// <summary>
    /// 显示升级面板标志
    /// </summary>
    private bool isShowLevelUp;
    /// <summary>
    /// 是否升级标志
    /// </summary>
    private bool isLevelUp;

    /// <summary>
    /// 是否解锁新章节
    /// </summary>
    private bool isChapterUnLocked;
    /// <summary>
    /// 是否关闭升级面板
    /// </summary>
    private bool isCloseLevelUpPnale;
    /// <summary>
    /// 升级面板位置配置
    /// </summary>
    public float[] levelUpShowPosition;
    #endregion
    #region 技巧解锁相关信号
    /// <summary>
    /// 是否解锁技能
    /// </summary>
    private bool isUnlockSkill;
    /// <summary>
    /// 技能解锁序号
    /// </summary>
    private int newSkillSerial;
    /// <summary>
    /// 显示技巧面板
    /// </summary>
    private bool isShowSkill;
    /// <summary>
    /// 是否关闭技巧面板
    /// </summary>
    private bool isCloseUnlockSkillPanel;
    #endregion

    #region 经验条系统相关信号
    /// <summary>
    /// 上次用户等级
    /// </summary>
    private int lastLevel;
    /// <summary>
    /// 上次经验
    /// </summary>
    private int lastExp;
    /// <summary>
    /// 现有经验
    /// </summary>
    private int nowExp;
    /// <summary>
    /// 上次经验长度
    /// </summary>
    private int lastLevelExp;
    /// <summary>
    /// 经验购糟接口
    /// </summary>
    public UIProgressBar Bar_EXP;
    #endregion
    
    /// <summary>
    /// 获得金币接口
    /// </summary>
    public SpriteText Text_GainCoins;
    /// <summary>
    /// 额外增加的金币接口
    /// </summary>
    public SpriteText Text_Extra_GainCoins;
    /// <summary>
    /// 额外金币增加图片的接口
    /// </summary>
    public GameObject Add_Pic;
    /// <summary>
    /// 包裹里金币数量接口
    /// </summary>
    public SpriteText Text_PackageCoins;
    /// <summary>
    /// 获得经验者
    /// </summary>
    public SpriteText Text_GetExp;
    /// <summary>
    /// 额外获得经验
    /// </summary>
    public SpriteText Text_Extra_Exp;
    /// <summary>
    /// 额外经验个数
    /// </summary>
    public SpriteText Text_RewardNUm;

    /// <summary>
    /// 额外收息奖励
    /// </summary>
    public Animation RewardPanel;
    /// <summary>
    /// 额外收息经验数值
    /// </summary>
    public SpriteText Text_RewardEXPPanel;
    /// <summary>
    /// 额外收息金币数值
    /// </summary>
    public SpriteText Text_RewardCoinPanel;

    /// <summary>
    /// 经验增加动画
    /// </summary>
    public Animation GetExpAnimation;
    /// <summary>
    /// 经验增加标志
    /// </summary>
    private bool isShowExpAnim;

    /// <summary>
    /// 升级需要的经验
    /// </summary>
    public GameObject Obj_NeedExp;
    /// <summary>
    /// 升级需要经验接口
    /// </summary>
    public SpriteText Text_NeedExp;
    #endregion
    /// <summary>
    /// 额外奖励标志
    /// </summary>
    bool isExtraReward = false;
    /// <summary>
    /// 获得的经验总数
    /// </summary>
    int gainEXP = 0;
    /// <summary>
    /// 额外获的经验数值
    /// </summary>
    int extraExp = 0;
    /// <summary>
    /// 额外获得金币的数值
    /// </summary>
    int extraCoin = 0;
    /// <summary>
    /// 当前金币数量
    /// </summary>
    int currentCoins = 0;  //use for add coin
    /// <summary>
    /// 获得水晶数量
    /// </summary>
    int gainGems = 0;
    /// <summary>
    /// 获得金币数量
    /// </summary>
    int gainCoins = 0;
    /// <summary>
    /// 额外得到的金币数量
    /// </summary>
    int extraCoins = 0;
    /// <summary>
    /// Experience needed for the level the player reaches once SaveUserInfo's level loop ends.
    /// Update shows it minus nowExp as the experience still needed.
    /// </summary>
    int nextLevelEXP = 0;
    /// <summary>
    /// 临时额外金币数量
    /// </summary>
    int tempCoins = 0;
    /// <summary>
    /// 临时连击数量
    /// </summary>
    int tempComboBonus = 0;
    /// <summary>
    /// 结果增加时间
    /// </summary>
    public float Time_VictoryShow = 2.5f;
    /// <summary>
    /// 宝箱LIST
    /// </summary>
    List<DropItem> boxlist;
    /// <summary>
    /// 宝箱坐标配置
    /// </summary>
    private Vector2[] boxPositions;
    /// <summary>
    /// GetResultData divides rewards by FPS * valueIncreaseTime to get a per-frame step, so a
    /// count-up lasts about valueIncreaseTime seconds at FPS frames per second.
    /// </summary>
    public float FPS;
    public float valueIncreaseTime;
    /// <summary>
    /// Per-frame amounts that Update adds while counting experience and gold. GetResultData clamps
    /// them to at least 1, and AfterOpenBox may scale up the gold step for box coins.
    /// </summary>
    private int AddRate_EXP = 0;
    private int AddRate_Gold = 0;

    #region 当前关用返回数据
    /// <summary>
    /// 标识是否成功
    /// </summary>
    private bool isFinishSuccess = false;
    /// <summary>
    /// 失败原因
    /// </summary>
    private string failedMessage = string.Empty;
    /// <summary>
    /// 标识是否使用经验
    /// </summary>
    private bool isUseServerExp = false;
    /// <summary>
    /// 使用经验
    /// </summary>
    private int curServerExp = 0;
    /// <summary>
    /// 使用友情值
    /// </summary>
    private bool isUseServrFriendPoint = false;
    #endregion
    /// <summary>
    /// 是否为第一次通关
    /// </summary>
    private bool isFirstGetStage = false;

    /// <summary>
    /// 进度
    /// </summary>
    private int nextProgress = 0; //记录下一步进度，上传进度没成功时点击确定再重传直接赋值给用户stageProgress.

    /// <summary>
    /// 是否达到最大等级
    /// </summary>
    private bool isMaxLevel = false;
    /// <summary>
    /// Counts level thresholds crossed by the animated experience bar in Update. lastLevel +
    /// levelUpCount indexes userLevelUPExp for the next bar length.
    /// </summary>
    private int levelUpCount = 0;

    /// <summary>
    /// 记录点击关闭面板的次数
    /// </summary>
    private int clickTime;

    private string loadingSceneName = "Loading";

	/// <summary>
	/// Entry point of the result screen. The three flags are cleared before ShowResultUI starts,
	/// because the coroutine and SaveUserInfo read and set them later.
	/// </summary>
	public void EnterResult() 
	{
        AudioManager.m_pIns.SetPause(false);
        // Marks the battle scene and the result panel as active for other managers that read
        // GameRunningData.
        GameRunningData.m_pIns.curUsingScene = BATTLE_SCENE.Battle.ToString();
        GameRunningData.m_pIns.isInResultPanel = true;

        isFirstGetStage = false;
        isUseServerExp = false;
        isUseServrFriendPoint = false;

        SoundController.m_pIns.PlaySoundByName("Victory");

		Dark_Bg.SetActive(true);
		Pic_Victory.Play();

        // Event payload: the sub-stage, the player level, and the damage and id of the weapon at
        // curPriWeaponIndex. The same map goes to both event-logging calls.
        Dictionary<string, string> map = new Dictionary<string, string>();
        map.Add("StageLevel", "" + GameRunningData.m_pIns.currentSubStage);
        map.Add("PlayerRank", "" + (int)GameRunningData.m_pIns.userInfo.level);
        map.Add("PlayerMainATK", "" + GameRunningData.m_pIns.package.weapons[GameRunningData.m_pIns.curPriWeaponIndex].damage);
        map.Add("ItemID", "" + GameRunningData.m_pIns.package.weapons[GameRunningData.m_pIns.curPriWeaponIndex].id);

        FlurryAgent.logEvent("LevelComplete", map);
        MobclickAgent.onEvent("LevelComplete", map);

        // isGameOver is set before the coroutine starts, and the battle UI is hidden right after,
        // while the victory picture plays.
        GameRunningData.m_pIns.isGameOver = true;
        StartCoroutine(ShowResultUI());
        BattleLogicManager.instance.HideBattleUI();

        // Only chapters 200 to 299 count plays in limitStageInfo, keyed by sub-stage. The first
        // play inserts 1 and later plays increment the count.
        int chapter = GameConstant.GetChapterByStage(GameRunningData.m_pIns.currentSubStage);
        if (chapter >= 200 && chapter < 300)
        {
            if (GameRunningData.m_pIns.limitStageInfo.ContainsKey(GameRunningData.m_pIns.currentSubStage))
            {
                GameRunningData.m_pIns.limitStageInfo[GameRunningData.m_pIns.currentSubStage]++;
            }
            else
            {
                GameRunningData.m_pIns.limitStageInfo.Add(GameRunningData.m_pIns.currentSubStage, 1);
            }
        }

        //是否达到双倍收息效果
        if (GameRunningData.m_pIns.userInfo.DoubleReward > 0)//二倍收息
        {
            isExtraReward = true;
            GameRunningData.m_pIns.userInfo.DoubleReward--;
        }
        else
        {
            // Without the double reward, the extra-coin and extra-experience labels and the plus
            // picture stay hidden for the whole screen.
            isExtraReward = false;
            Add_Pic.SetActive(false);
            Text_Extra_GainCoins.gameObject.SetActive(false); // hide extra coins
            Text_Extra_Exp.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 结果画面弹出
    /// </summary>
    /// <returns></returns>
    private IEnumerator ShowResultUI()
    {
        // WaitForSeconds uses scaled time, so the victory picture stays up for Time_VictoryShow
        // seconds, 2.5 by default, at normal time scale.
        yield return new WaitForSeconds(Time_VictoryShow);
        // Sub-stage 0 does not go through StageFinishSuccess. It only uploads tutorial node 1 and
        // resets the tutorial loadout.
        if (GameRunningData.m_pIns.currentSubStage == 0)
        {//0关通关
            ZeroStageFinish();
            yield break;
        }
        // These tutorial points freeze the game with timeScale 0 and hand control to
        // GameTutorialManager instead of calling StageFinishSuccess. The tutorialProgress values 6
        // and 10 are the ones GetNextTutorial assigns after clearing stages 1 and 2.
        if (GameRunningData.m_pIns.currentSubStage == 1 && GameRunningData.m_pIns.userInfo.tutorialProgress == 6)
        {//1关教学点
            Time.timeScale = 0;
            GameTutorialManager.singleton.StartTutorial_Box();
            Pic_Victory.gameObject.SetActive(false);
            yield break;
        }
        if (GameRunningData.m_pIns.currentSubStage == 2 && GameRunningData.m_pIns.userInfo.tutorialProgress == 10)
        {//2关教学点
            Time.timeScale = 0;
            GameTutorialManager.singleton.ChangeGun_PlayTips();
            Pic_Victory.gameObject.SetActive(false);
            yield break;
        }
        if (isFirstGetStage && GameRunningData.m_pIns.userInfo.stageProgress == GameConstant.SuccessStage_105)
        {
            Time.timeScale = 0;
            GameTutorialManager.singleton.PlotStory_After_105_Success();
            Pic_Victory.gameObject.SetActive(false);
            yield break;
        }

        // Restores normal time before the result UI runs, since Update and Invoke depend on
        // timeScale.
        Time.timeScale = 1;
        Pic_Victory.gameObject.SetActive(false);
        StageFinishSuccess();
    }

    /// <summary>
    /// 0关通关
    /// </summary>
    private void ZeroStageFinish()
    {
        Pic_Victory.gameObject.SetActive(false);
        // Posts tutorial node 1. On failure, UploadDataFailed opens a network-error dialog whose
        // callback retries the same post, so the flow repeats until the upload succeeds.
        C2SManager.m_pIns.PostTeachingNode(1, UploadDataSuccess, UploadDataFailed);
    }

    /// <summary>
    /// 上传数据成功
    /// </summary>
    /// <param name="str"></param>
    private void UploadDataSuccess(params string[] str)
    {
        // Runs only after the server accepted node 1. Local tutorial state changes and the save
        // follow, so they never run for a failed upload.
        DestroyTheThreeWeaponsForTutorial();
        GameRunningData.m_pIns.userInfo.tutorialProgress = 1;
        GameTutorialManager.singleton.PlayTheChapterStoryA();

        ProfileManager.GetSingleton().SaveAll();
    }

    /// <summary>
    /// 上传数据失败
    /// </summary>
    /// <param name="str"></param>
    private void UploadDataFailed(params string[] str)
    {
        // The dialog's callback is UploadDataAgain, which leads back to the same success and
        // failure handlers.
        DialogManager.instance.Init(GlobalText.Dialog_Network_ConnectError, GlobalText.Connect_Error, UploadDataAgain);
    }

    /// <summary>
    /// 重传
    /// </summary>
    private void UploadDataAgain()
    {
        // The retry posts the same node 1 as the first attempt.
        C2SManager.m_pIns.PostTeachingNode(1, UploadDataSuccess, UploadDataFailed);
    }

    /// <summary>
    /// 0关结束 删掉三个武器
    /// </summary>
    public void DestroyTheThreeWeaponsForTutorial()
    {
        // Removes the three consecutive weapon ids starting at startId, each only if present. It
        // then resets equipment to a single entry 0, the level to 1, fireSkill to 0, and iceSkill
        // and windSkill to -1.
        int startId = 100000;
        if (GameRunningData.m_pIns.package.weapons.ContainsKey(startId))
        {
            GameRunningData.m_pIns.package.weapons.Remove(startId);
        }
        if (GameRunningData.m_pIns.package.weapons.ContainsKey(startId + 1))
        {
            GameRunningData.m_pIns.package.weapons.Remove(startId + 1);
        }
        if (GameRunningData.m_pIns.package.weapons.ContainsKey(startId + 2))
        {
            GameRunningData.m_pIns.package.weapons.Remove(startId + 2);
        }
        GameRunningData.m_pIns.package.currentEquips.Clear();
        GameRunningData.m_pIns.package.currentEquips.Add(0);
        GameRunningData.m_pIns.userInfo.level = 1;
        GameRunningData.m_pIns.userInfo.fireSkill = 0;
        GameRunningData.m_pIns.userInfo.iceSkill = -1;
        GameRunningData.m_pIns.userInfo.windSkill = -1;
    }
    /// <summary>
    /// 获取下一个教学
    /// </summary>
    private void GetNextTutorial()
    {
        // SaveUserInfo calls this before it increments stageProgress, so tempStage is the stage
        // just cleared for the first time. Stages 1, 2, 3 and 4 map to tutorial nodes 6, 10, 12
        // and 14, which ShowResultUI and the LevelUp state check later.
        int tempStage = GameRunningData.m_pIns.userInfo.stageProgress;
        if (tempStage == 1)
        {//教学关1
            GameRunningData.m_pIns.userInfo.tutorialProgress = 6;
            nextProgress = 6;
        }
        else if (tempStage == 2)
        {//教学关2
            GameRunningData.m_pIns.userInfo.tutorialProgress = 10;
            nextProgress = 10;
        }
        else if (tempStage == 3)
        {//教学关3
            GameRunningData.m_pIns.userInfo.tutorialProgress = 12;
            nextProgress = 12;
        }
        else if (tempStage == 4)
        {//教学关4
            GameRunningData.m_pIns.userInfo.tutorialProgress = 14;
            nextProgress = 14;
        }
        else
        {
            // Any other stage leaves tutorialProgress and nextProgress unchanged and posts
            // nothing.
            return;
        }

        // The stage progress values 1 to 4 set nextProgress. Any other value posts nothing.
        C2SManager.m_pIns.PostTeachingNode(nextProgress, UploadStageTutorialSuccess, UploadStageTutorialFailed);
    }

    /// <summary>
    /// Node 14 is the last one GetNextTutorial assigns. Only when the server accepts it are the
    /// tutorial-completion gems and NBombNum items granted and saved.
    /// </summary>
    private void UploadStageTutorialSuccess(params string[] str)
    {
        if (GameRunningData.m_pIns.userInfo.tutorialProgress == 14)
        {
            GameRunningData.m_pIns.userInfo.gem += GameConstant.Tutorial_OverAward_Gems;
            GameRunningData.m_pIns.userInfo.NBombNum += GameConstant.Tutorial_OverAward_ScreenItem;
            ProfileManager.GetSingleton().SaveUserInfo();
        }
    }

    private void UploadStageTutorialFailed(params string[] str)
    {
        // The retry dialog reposts nextProgress, a field, so the retry sends the same node as the
        // failed attempt.
        DialogManager.instance.Init(GlobalText.Dialog_Network_ConnectError, GlobalText.Connect_Error, UploadStageTutorialAgain);
    }

    private void UploadStageTutorialAgain()
    {
        C2SManager.m_pIns.PostTeachingNode(nextProgress, UploadStageTutorialSuccess, UploadStageTutorialFailed);
    }

    /// <summary>
    /// 教学关剧情获干掉怪物后需要切换timeScale层值
    /// </summary>
    public void HandlePlotAfterVictory()
    {
        // Public hook that restores normal time after a tutorial plot step paused the game with
        // timeScale 0.
        Time.timeScale = 1;
    }

    /// <summary>
    /// 过关成功
    /// </summary>
    private void StageFinishSuccess()
    {
        // Example: stage coin 100, CoinGetRatio 1.5 and totalBonusCOins 20 give extraCoins =
        // (int)(150 + 20) = 170. With a double reward, extraCoin = 100, so gold grows by 100 + 100
        // + 170 = 370.
        gainGems = 0;
        gainCoins = EnemyManager.m_pInstance.stageInfo.coin;
        extraCoins = (int)(gainCoins * GameRunningData.m_pIns.CoinGetRatio + ComboManager.m_Ins.totalBonusCOins);
        //计算经验获取经验是否需要 计算加成获得经验
        gainEXP = (int)(EnemyManager.m_pInstance.stageInfo.experience * GameRunningData.m_pIns.ExpGetRatio);
        // Gold is snapshotted before the reward is added, so the package label counts up from the
        // old balance toward the new one.
        currentCoins = GameRunningData.m_pIns.userInfo.gold; //add coins
        if (isExtraReward)
        {
            extraCoin = gainCoins;  //extra coins
            extraExp = gainEXP;      //extra exp
        }
        else
        {
            extraExp = 0;
            extraCoin = 0;
        }
        // The whole coin reward is committed here at once. The animations in Update only change
        // currentCoins and the labels.
        GameRunningData.m_pIns.userInfo.gold += gainCoins + extraCoin + extraCoins;
        // Both ratios go back to 1 so a bonus applies to a single stage.
        GameRunningData.m_pIns.CoinGetRatio = 1.0f;

        GameRunningData.m_pIns.ExpGetRatio = 1.0f;

        GameRunningData.m_pIns.lotteryLists.Clear();
        newSkillSerial = -1;

        text_TutorialGemAward.Text = string.Empty;

        // Must run after gainEXP and extraExp are set, because SaveUserInfo uses them to apply
        // level-ups and store the new experience.
        SaveUserInfo();

        // Read after SaveUserInfo, so level already includes any level-ups from this stage.
        UserInfo tempUserInfo = GameRunningData.m_pIns.userInfo;
        int tempTeachingProgress = tempUserInfo.tutorialProgress;//上传教学进度
        int tempLevel = tempUserInfo.level;                      //上传玩家等级

        //升级教学
        if (tempTeachingProgress == GameConstant.Tutorial_Evolution_EndTeachNode && tempLevel >= GameConstant.UnlockLevel_UpgradeSkill)
        {
            // On success, the reply's first string is split on '|'. The second part loses its
            // first and last characters and is split on ','. For example, "x|[a,b]" becomes "a,b",
            // which adds two weapons of Tutorial_UpgradeSkill_GiveID. The reply must contain a
            // '|'.
            C2SManager.m_pIns.PostTeachingNode(GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode, (string[] ids) =>
            {
                string[] strArray = ids[0].Split('|');
                string idString = strArray[1];
                string idText = idString.Substring(1, idString.Length - 2);
                string[] idsArray = idText.Split(',');

                foreach (string s in idsArray)
                {
                    ProfileManager.GetSingleton().AddWeapon(WeaponFactory.Instance().CreateWeapon(GameConstant.Tutorial_UpgradeSkill_GiveID));
                }

            }, (string[] strs) =>
            {

            });
        }
        //进化教学
        else if (tempTeachingProgress == GameConstant.NormalTutorial_TeachNode && tempLevel >= GameConstant.UnlockLevel_Evolution)
        {
            // The reply goes through the same parsing. One weapon of
            // Tutorial_Evolution_GiveWeaponID and one material of
            // Tutorial_Evolution_GiveMaterialID are then added. The failure callback does nothing.
            C2SManager.m_pIns.PostTeachingNode(GameConstant.Tutorial_Evolution_BeginningTeachNode, (string[] strs) =>
            {
                string[] strArray = strs[0].Split('|');
                string idString = strArray[1];
                string ids = idString.Substring(1, idString.Length - 2);

                //给玩家武器
                ProfileManager.GetSingleton().AddWeapon(WeaponFactory.Instance().CreateWeapon(GameConstant.Tutorial_Evolution_GiveWeaponID));
                //给玩家玉石
                string teachingMaterialID = GameConstant.Tutorial_Evolution_GiveMaterialID;
                ProfileManager.GetSingleton().AddMaterialInfo(MaterialReader.Instance().GetMaterialById(teachingMaterialID));
            }, (string[] strs) =>
            {

            });
        }

        FinishSuccess();
    }
    /// <summary>
    /// 通关成功
    /// </summary>
    private void FinishSuccess()
    {
        // Switches the global UI state to Result and shows the result root while the battle scene
        // root is hidden.
        GameRunningData.m_pIns.m_State = UI_STATE.Result;
        Root_ResultUI.SetActive(true);
        Camera.main.gameObject.transform.Translate(-1000, 0, 0); 
        BattleLogicManager.instance.HiddenSceneRoot();

        isOpenBox = false;
        isLevelUp = false;
        if (newSkillSerial != -1)
            StartCoroutine(ConfigUnlockSkillInfo());
        // Every panel flag is reset so the state machine starts fresh. The close flags start true
        // so a panel that never opens does not block a click.
        isShowLevelUp = false;
        isShowSkill = false;
        isShowGetGem = false;
        isCloseLevelUpPnale = true;
        isCloseUnlockSkillPanel = true;
        isShowExpAnim = false;
        TouchScreen.gameObject.SetActive(false);

        // A double reward first shows the reward panel, and Update then moves from it to GainEXP.
        // Otherwise the screen starts directly with the experience count-up.
        if (isExtraReward)
        {
            UIState = ResultUIState.Reward;
        }
        else
        {
            UIState = ResultUIState.GainEXP;
        }

        // GetResultData needs gainEXP and gainCoins already set to compute the per-frame steps.
        // GetBoxData spawns the drop boxes that OpenBox opens later.
        GetResultData();
        GetBoxData();

        Text_GainCoins.Text = "" + gainCoins;
        Text_PackageCoins.Text = currentCoins + ("");
        Obj_NeedExp.SetActive(false);
        Text_GetExp.Text = "+" + gainEXP;
        // Shows the DoubleReward charges left after EnterResult consumed one.
        Text_RewardNUm.Text = "" + GameRunningData.m_pIns.userInfo.DoubleReward;

        if (isExtraReward)
        {
            Text_Extra_GainCoins.Text = "" + extraCoin;
            Text_Extra_Exp.Text = "+" + extraExp;
            Text_RewardEXPPanel.Text = "+" + extraExp;
            Text_RewardCoinPanel.Text = "+" + extraCoin;
        }

        // The whole extraCoins amount, ratio share plus combo coins, is shown as the combo bonus
        // and counted down in the ComboBonus state.
        tempComboBonus = extraCoins;
        Text_ComboBonus.Text = "" + tempComboBonus;

        // A helper friend chosen for the stage adds friend points: HelpFriendOfFriendValue when
        // isFriend is 1, otherwise HelpStrangerOfFriendValue.
        if (GameRunningData.m_pIns.selectFriend != null && !isUseServrFriendPoint)
        {
            if (GameRunningData.m_pIns.selectFriend.isFriend == 1)
                GameRunningData.m_pIns.userInfo.friendPoint += GameConstant.HelpFriendOfFriendValue;
            else
                GameRunningData.m_pIns.userInfo.friendPoint += GameConstant.HelpStrangerOfFriendValue;
        }
    }
    /// <summary>
    /// 存储用户信息
    /// </summary>
    public void SaveUserInfo()
    {
        // Stage progress, first-clear rewards and tutorial nodes change only when the cleared
        // sub-stage equals stageProgress, so replays of older stages skip this block.
        int curGroup = GameRunningData.m_pIns.currentStage;
        int curSubStage = GameRunningData.m_pIns.currentSubStage;
        if (curSubStage == GameRunningData.m_pIns.userInfo.stageProgress)
        {
            if (GameRunningData.m_pIns.userInfo.tutorialProgress >= 0)
            {
                GetNextTutorial();
            }

            isFirstGetStage = true;
            GameRunningData.m_pIns.userInfo.stageProgress++;
            // Every sub-stage divisible by 3 grants GameGem_ThreeStage gems on its first clear,
            // for example stage 6. gainGems later opens the gem panel in Update.
            if (curSubStage % 3 == 0)
            {
                gainGems = GameConstant.GameGem_ThreeStage;
                GameRunningData.m_pIns.userInfo.gem += GameConstant.GameGem_ThreeStage;
                GameRunningData.m_pIns.IsTipNewPlayerGift = true;
            }

            ProfileManager.GetSingleton().SaveUserInfo();
        }
        // Moves chapterProgress forward by one when the next stage's chapter is exactly one past
        // it.
        if (GameConstant.GetChapterByStage(curSubStage + 1) == GameRunningData.m_pIns.userInfo.chapterProgress + 1)
        {
            GameRunningData.m_pIns.userInfo.chapterProgress++;
        }

        if (GameRunningData.m_pIns.userInfo.chapterProgress >= 4 && GameRunningData.m_pIns.userCommentState == 0)
        {
            GameRunningData.m_pIns.isShowCommentPanel = true;
        }

        //升级系统,获取经验
        lastLevel = GameRunningData.m_pIns.userInfo.level;
        lastExp = GameRunningData.m_pIns.userInfo.exp;
        lastLevelExp = nextLevelEXP = (int)GameRunningData.m_pIns.userLevelUPExp[lastLevel];

        // The level cap is the larger of 40 and the highest key in userLevelUPExp.
        uint maxPlayerLevel = 40;
        foreach (KeyValuePair<int, int> item in GameRunningData.m_pIns.userLevelUPExp)
        {
            if (maxPlayerLevel < item.Key)
            {
                maxPlayerLevel = (uint)item.Key;
            }
        }

        // Example: lastExp 80, gained 50, threshold 100, so nowExp is 130. One pass leaves 30,
        // raises the level and loads the next threshold, say 150, and the loop ends. At the cap
        // the loop stops with nowExp unreduced and isMaxLevel set.
        nowExp = lastExp + gainEXP + extraExp;
        while (nowExp >= nextLevelEXP)
        {
            if (lastLevel >= maxPlayerLevel)
            {
                isMaxLevel = true;
                break;
            }
            else
            {
                nowExp -= nextLevelEXP;
            }

            ++GameRunningData.m_pIns.userInfo.level;
            GameRunningData.m_pIns.isUserLevelUp = true;
            // Each level gained refills fatigue to that level's cap, and each gain sends its own
            // PlayerLevelUp event.
            GameRunningData.m_pIns.userInfo.fatigue = GameConstant.GetAP_UpperLimit(GameRunningData.m_pIns.userInfo.level);  //恢复存量
            nextLevelEXP = (int)GameRunningData.m_pIns.userLevelUPExp[GameRunningData.m_pIns.userInfo.level];
            Dictionary<string, string> datas = new Dictionary<string, string>();
            datas.Add("PlayerID", "" + GameRunningData.m_pIns.userInfo.userId);
            datas.Add("Rank", "" + GameRunningData.m_pIns.userInfo.level);
            FlurryAgent.logEvent("PlayerLevelUp", datas);
            MobclickAgent.onEvent("PlayerLevelUp", datas);
        }
        // A value taken from the server overrides the locally computed experience.
        if (isUseServerExp)
        {
            GameRunningData.m_pIns.userInfo.exp = curServerExp;
        }
        else
        {
            GameRunningData.m_pIns.userInfo.exp = nowExp;
        }

        isUnlockSkill = false;

        // The bar starts at the fraction before this stage, for example 80 / 100 = 0.8. Update
        // animates it from there.
        Bar_EXP.Value = (float)lastExp / (float)lastLevelExp;

        // Passes whether the sub-stage number is at least 1000, together with the kill count, to
        // the daily statistics.
        StatisticsDialyAwardData.DailyInfo_Stage(curSubStage >= 1000, GameRunningData.m_pIns.killed);
    }
    /// <summary>
    /// 配置升级面板，这里多出了友情点的配置
    /// </summary>
    private void ConfigLevelUpPanel()
    {
        // Each row shows how much a cap grew between lastLevel and the new level. Only rows with a
        // positive gain are shown, in the order package, angry, ap, at successive
        // levelUpShowPosition values. That array needs one entry per visible row.
        List<GameObject> temp = new List<GameObject>();
        int ap_num = GameConstant.GetAP_UpperLimit(GameRunningData.m_pIns.userInfo.level) - GameConstant.GetAP_UpperLimit(lastLevel);
        int friend_num = GameConstant.GetFriends_UpperLimit(GameRunningData.m_pIns.userInfo.level, GameRunningData.m_pIns.userInfo.friendEnlageTimes) - GameConstant.GetFriends_UpperLimit(lastLevel, GameRunningData.m_pIns.userInfo.friendEnlageTimes);
        int angry_num = GameConstant.GetLeaderShip_UpperLimit(GameRunningData.m_pIns.userInfo.level) - GameConstant.GetLeaderShip_UpperLimit(lastLevel);
        int package_num = GameConstant.GetPackage_UpperLimit(GameRunningData.m_pIns.userInfo.level, GameRunningData.m_pIns.userInfo.bagEnlageTimes) - GameConstant.GetPackage_UpperLimit(lastLevel, GameRunningData.m_pIns.userInfo.bagEnlageTimes);

        //提示指定级数升到指定级数
        Text_levelup.Text = "LV." + lastLevel +" -> " + GameRunningData.m_pIns.userInfo.level;

        if (package_num <= 0)
            package.SetActive(false);
        else
        {
            package.SetActive(true);
            UP_package.Text = "+" + package_num;
            temp.Add(package);
        }
        if (angry_num <= 0)
            angry.SetActive(false);
        else
        {
            angry.SetActive(true);
            UP_angry.Text = "+" + angry_num;
            temp.Add(angry);
        }
        if (ap_num <= 0)
        {
            ap.gameObject.SetActive(false);
        }
        else
        {
            ap.gameObject.SetActive(true);
            UP_ap.Text = "+" + ap_num;
            temp.Add(ap);
        }

        for (int i = 0, len = temp.Count; i < len; i++)
        {
            temp[i].transform.localPosition = new Vector3(0, levelUpShowPosition[i], -10);
        }
    }
    private IEnumerator ConfigUnlockSkillInfo()
    {

        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// 关闭解锁武器面板
    /// </summary>
    private void CloseUnlockSkillPanel()
    {
        // Invoked one second after the skill panel opens, so a click on the panel only takes
        // effect after that second.
        isCloseUnlockSkillPanel = true;
        TouchScreen.gameObject.SetActive(true);
    }
    /// <summary>
    /// 获取通关结果数据
    /// </summary>
    public void GetResultData()
    {
        // Example: gainEXP 300, FPS 30 and valueIncreaseTime 2 give 300 / 60 = 5 per frame. A
        // result of 0 becomes 1 so small rewards still finish counting.
        tempCoins = 0;
        tempComboBonus = 0;

		AddRate_EXP = (int)(gainEXP / (FPS * valueIncreaseTime));
		if (AddRate_EXP == 0) AddRate_EXP = 1;
        AddRate_Gold = (int)(gainCoins / (FPS * valueIncreaseTime));
		if (AddRate_Gold == 0) AddRate_Gold = 1;
    }
    /// <summary>
    /// 关闭升级面板
    /// </summary>
    public void CloseLevelUpPanel()
    {
        // Invoked one second after the level-up panel opens, or called from outside. Until then,
        // Update ignores clicks on the panel.
        isCloseLevelUpPnale = true;
        TouchScreen.gameObject.SetActive(true);
    }
    /// <summary>
    /// 获得宝箱数据
    /// </summary>
    public void GetBoxData()
    {
        // Boxes are laid out by count: 1 centred, 2 at ±150, 3 at -220, 0 and 220, 4 from -260 to
        // 280, all at y 80. Rarity 1, 2 and 3 choose the normal, silver or gold prefab. The
        // position is set again as localPosition after parenting, so it is relative to
        // Root_ResultUI.
        boxlist = EnemyManager.m_pInstance.droplist;

        boxs = new GameObject[boxlist.Count];

        switch (boxlist.Count)
        {
            case 1:
                boxPositions = new Vector2[] { new Vector2(0, 80) };
                break;
            case 2:
                boxPositions = new Vector2[] { new Vector2(-150, 80), new Vector2(150, 80) };
                break;
            case 3:
                boxPositions = new Vector2[] { new Vector2(-220, 80), new Vector2(0, 80), new Vector2(220, 80) };
                break;
            case 4:
                boxPositions = new Vector2[] { new Vector2(-260, 80), new Vector2(-80, 80), new Vector2(100, 80), new Vector2(280, 80) };
                break;
        }

        for (int i = 0; i < boxlist.Count; i++)
        {
            switch (boxlist[i].rarity)
            {
                case 1:          // 普通宝箱
                    GameObject boxN = (GameObject)Instantiate(normalBox, (Vector3)boxPositions[i], Quaternion.identity);
                    boxN.transform.parent = Root_ResultUI.transform;
                    boxN.transform.localPosition = (Vector3)boxPositions[i];
                    boxs[i] = boxN;
                    break;
                case 2:         // 白银宝箱
                    GameObject boxS = (GameObject)Instantiate(silveryBox, (Vector3)boxPositions[i], Quaternion.identity);
                    boxS.transform.parent = Root_ResultUI.transform;
                    boxS.transform.localPosition = (Vector3)boxPositions[i];
                    boxs[i] = boxS;
                    break;
                case 3:           // 黄金宝箱
                    GameObject boxG = (GameObject)Instantiate(goldBox, (Vector3)boxPositions[i], Quaternion.identity);
                    boxG.transform.parent = Root_ResultUI.transform;
                    boxG.transform.localPosition = (Vector3)boxPositions[i];
                    boxs[i] = boxG;
                    break;
            }
        }
    }
    /// <summary>
    /// 打开宝箱
    /// </summary>
    public void OpenBox()
    {
        // Each box plays its animation with its drop, and its reward is applied by type. Weapons
        // and materials also go into the lottery list with codes 0 and 1. Coin, friend-value and
        // gem drops must be integer strings, because Int32.Parse throws otherwise.
        List<LotteryItemInfo> boxitems = new List<LotteryItemInfo>();
        for (int i = 0; i < boxs.Length; i++)
        {
            boxs[i].SendMessage("PlayMyAnim", boxlist[i]); //调用宝箱动画函数
            switch (boxlist[i].type)
            {
                case DROP_TYPE.Weapon:
                    Weapon box_weapon = WeaponFactory.Instance().CreateWeapon(boxlist[i].dropItem);
                    ProfileManager.GetSingleton().AddWeapon(box_weapon);
                    boxitems.Add(new LotteryItemInfo(0, boxlist[i].dropItem));
                    break;
                case DROP_TYPE.Coin:
                    boxCoins += System.Int32.Parse(boxlist[i].dropItem); break;
                // Friend value drops are added to the friend point total.
                case DROP_TYPE.FriendValue:
                    GameRunningData.m_pIns.userInfo.friendPoint += System.Int32.Parse(boxlist[i].dropItem);
                    break;
                case DROP_TYPE.Gem:
                    GameRunningData.m_pIns.userInfo.gem += System.Int32.Parse(boxlist[i].dropItem); break;
                case DROP_TYPE.Material:
                    MaterialBase box_material = MaterialReader.Instance().GetMaterialById(boxlist[i].dropItem);
                    // A material already in the package has Num raised by one. Otherwise the
                    // MaterialBase returned by the reader is stored under its id. Material info is
                    // saved after each material drop.
                    if (GameRunningData.m_pIns.package.materials.ContainsKey(box_material.id))
                    {
                        GameRunningData.m_pIns.package.materials[box_material.id].Num += 1;
                    }
                    else
                    {
                        GameRunningData.m_pIns.package.materials.Add(box_material.id, box_material);
                    }

                    ProfileManager.GetSingleton().SaveMaterialInfo();
                    boxitems.Add(new LotteryItemInfo(1, boxlist[i].dropItem));
                    break;
            }
        }
        // Box coins are added to the saved gold once. BoxCoins in Update then only animates the
        // label.
        GameRunningData.m_pIns.userInfo.gold += boxCoins;

        if (boxitems.Count > 0)
        {
            GameRunningData.m_pIns.isDisplayingLottery = true;
            GameRunningData.m_pIns.lotteryLists = boxitems;
        }
        else
            GameRunningData.m_pIns.isDisplayingLottery = false;

        // Set before the delayed calls, so Update does not open the boxes again while the state
        // stays OpenBox.
        isOpenBox = true;

        // The open sound plays only when there are boxes. AfterOpenBox always runs two seconds
        // later, even with no boxes.
        if (boxs.Length != 0)
            Invoke("PlayOpenMusic", 0.5f);
        Invoke("AfterOpenBox", 2f);
    }

    void PlayOpenMusic() { SoundController.m_pIns.PlaySoundByName("BoxOpen"); }

    /// <summary>
    /// 开启背包后
    /// </summary>
    public void AfterOpenBox()
    {
        // Box coins above 1000 multiply the gold step by 100, and above 100 by 10. For example, a
        // step of 2 with 5000 coins gives 200 per frame, about 25 frames.
        if (boxCoins <= 0)
        {
            UIState = ResultUIState.GetGem;
        }
        else
        {
            UIState = ResultUIState.BoxCoins;
            if (boxCoins > 1000)
                AddRate_Gold = AddRate_Gold * 100;
            else if (boxCoins > 100)
                AddRate_Gold = AddRate_Gold * 10;
        }
    }
    /// <summary>
    /// 开启额外奖励页点击
    /// </summary>
    private void RewardClick()
    {
        // Invoked one second after the reward panel appears. Only then does a click close it.
        UIState = ResultUIState.RewardClick;
    }
    /// <summary>
    /// 通关结果界面更新
    /// </summary>
    private void Update()
    {
        #region 额外奖励
        // The state is set to None right away, so the panel plays only once while waiting for
        // RewardClick.
        if (UIState == ResultUIState.Reward)
        {
            UIState = ResultUIState.None;
            RewardPanel.gameObject.SetActive(true);
            RewardPanel.Play();
            Invoke("RewardClick", 1f);
        }
        else if (UIState == ResultUIState.RewardClick)
        {
            if (Input.GetButtonDown("Fire1"))
            {
                RewardPanel.gameObject.SetActive(false);
                UIState = ResultUIState.GainEXP;
            }
        }
        #endregion
        #region 升级
        else if (UIState == ResultUIState.GainEXP)
        {
            // The count-up runs while gainEXP is positive. At the level cap it jumps directly to
            // LevelUp.
            if (gainEXP > 0)
            {
                if (!isShowExpAnim)
                {
                    GetExpAnimation.Play();
                    isShowExpAnim = true;
                }

                if (isMaxLevel)
                {
                    UIState = ResultUIState.LevelUp;
                }
                else
                {
                    if (!GetExpAnimation.isPlaying)
                        GetExpAnimation.gameObject.SetActive(false);

                    // The tick sound plays on every third frame only, not on every frame of the
                    // count-up.
                    if (Time.frameCount % 3 == 0)
                    {
                        SoundController.m_pIns.PlaySoundByName("ExpAdd");
                    }
                    // A click skips to the final values that SaveUserInfo computed. isLevelUp then
                    // depends on the saved level, not on the bar.
                    if (Input.GetButtonDown("Fire1"))
                    {
                        Obj_NeedExp.SetActive(true);
                        Text_NeedExp.Text = "" + (nextLevelEXP - nowExp);
                        Bar_EXP.Value = (float)nowExp / (float)nextLevelEXP;
                        GetExpAnimation.gameObject.SetActive(false);
                        isLevelUp = GameRunningData.m_pIns.userInfo.level > lastLevel;
                        UIState = ResultUIState.LevelUp;
                    }
                    else
                    {
                        // Only the base gain is counted down. With a double reward the bar moves
                        // twice as fast, because extraExp equals gainEXP.
                        gainEXP -= (int)AddRate_EXP;
                        if (isExtraReward)
                        {
                            lastExp += (int)AddRate_EXP * 2;
                        }
                        else
                        {
                            lastExp += (int)AddRate_EXP;
                        }

                        // Takes back the overshoot. Example: 7 left, step 5. The first frame
                        // leaves 2, the next leaves -3 and adds 5 - 3, so the bar gains 7 in
                        // total.
                        if (gainEXP < 0)
                        {
                            if (isExtraReward)
                            {
                                lastExp += (int)gainEXP * 2;
                            }
                            else
                            {
                                lastExp += gainEXP;
                            }
                            gainEXP = 0;
                        }
                        // At most one threshold is crossed per frame. The next bar length comes
                        // from the level lastLevel + levelUpCount.
                        if (lastExp >= lastLevelExp)
                        {
                            isLevelUp = true;
                            levelUpCount++;
                            lastExp -= lastLevelExp;
                            lastLevelExp = (int)GameRunningData.m_pIns.userLevelUPExp[lastLevel+levelUpCount];
                        }

                        Bar_EXP.Value = (float)lastExp / (float)lastLevelExp;
                    }
                }

            }
            else if (UIState != ResultUIState.LevelUp)
            {
                // Reached once the gain is fully counted, or when it was 0 from the start. It
                // shows the remaining experience from SaveUserInfo's results.
                Obj_NeedExp.SetActive(true);
                Text_NeedExp.Text = "" + (nextLevelEXP - nowExp);
                UIState = ResultUIState.LevelUp;
                GetExpAnimation.gameObject.SetActive(false);
            }
        }
        else if (UIState == ResultUIState.LevelUp)
        {
            // The panel is configured and played once. At tutorial node 12 on stage 3, or at level
            // UnlockNextWaveStage, the tutorial manager takes over. Otherwise clicks are enabled
            // after one second.
            if (isLevelUp)
            {
                SoundController.m_pIns.PlaySoundByName("GainGems");
                LevelUpPanel.Play();
                ConfigLevelUpPanel();

                isLevelUp = false;
                isShowLevelUp = true;
                isCloseLevelUpPnale = false;
                if (GameRunningData.m_pIns.currentSubStage == 3 && GameRunningData.m_pIns.userInfo.tutorialProgress == 12)
                {
                    GameTutorialManager.singleton.EnterTutorial_UpgradeLevel();
                }
                else if (GameRunningData.m_pIns.userInfo.level == GameConstant.UnlockNextWaveStage)
                {
                    GameTutorialManager.singleton.UnlockNextWaveTips();
                }
                else
                {
                    Invoke("CloseLevelUpPanel", 1f);
                }
            }
            else if (isShowLevelUp)
            {
                // In the two tutorial cases, only the second click counted in clickTime closes the
                // panel. Otherwise one click closes it.
                if (isCloseLevelUpPnale)
                {
                    if (Input.GetButtonDown("Fire1"))
                    {
                        if (GameRunningData.m_pIns.currentSubStage == 3 && GameRunningData.m_pIns.userInfo.tutorialProgress == 12)
                        {
                            clickTime++;
                            if (clickTime == 2)
                            {
                                SoundController.m_pIns.PlaySoundByName("Back");
                                LevelUpPanel.gameObject.SetActiveRecursively(false);
                                UIState = ResultUIState.UnlockSkill;
                                TouchScreen.gameObject.SetActive(false);
                            }
                        }
                        else if (GameRunningData.m_pIns.userInfo.level == GameConstant.UnlockNextWaveStage)
                        {
                            clickTime++;
                            if (clickTime == 2)
                            {
                                SoundController.m_pIns.PlaySoundByName("Back");
                                LevelUpPanel.gameObject.SetActiveRecursively(false);
                                UIState = ResultUIState.UnlockSkill;
                                TouchScreen.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            SoundController.m_pIns.PlaySoundByName("Back");
                            LevelUpPanel.gameObject.SetActiveRecursively(false);
                            UIState = ResultUIState.UnlockSkill;
                            TouchScreen.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        // The touch prompt's alpha follows the cosine of the frame count, so it
                        // pulses while waiting for the click.
                        TouchScreen.SetColor(new Color(1, 1, 1, Mathf.Cos(0.0785f * Time.frameCount)));
                    }
                }
            }
            else
            {
                // Without a level-up, the state moves directly to UnlockSkill.
                UIState = ResultUIState.UnlockSkill;
            }
        }
        else if (UIState == ResultUIState.UnlockSkill)
        {
            // After a skill unlock, clicks count only once CloseUnlockSkillPanel runs one second
            // later. Without one, the state moves directly to AddCoinsToPackage.
            if (isUnlockSkill)
            {
                SoundController.m_pIns.PlaySoundByName("GainGems");
                isUnlockSkill = false;
                isShowSkill = true;
                isCloseUnlockSkillPanel = false;
                Invoke("CloseUnlockSkillPanel", 1f);
            }
            else if (isShowSkill)
            {
                if (isCloseUnlockSkillPanel)
                {
                    if (Input.GetButtonDown("Fire1"))
                    {
                        UIState = ResultUIState.AddCoinsToPackage;
                        TouchScreen.gameObject.SetActive(false);
                    }
                    else
                    {
                        TouchScreen.SetColor(new Color(1, 1, 1, Mathf.Cos(0.0785f * Time.frameCount)));
                    }
                }
            }
            else
            {
                UIState = ResultUIState.AddCoinsToPackage;
            }
        }
        #endregion

        #region 金币增加
        else if (UIState == ResultUIState.AddCoinsToPackage)
        {
            // Counts the stage coins into the package label. A click adds the remainder at once.
            // With a double reward, extraCoin shrinks in step and the package grows twice as fast.
            if (gainCoins > 0)
            {
                if (Time.frameCount % 3 == 0)
                {
                    SoundController.m_pIns.PlaySoundByName("GoldAdd");
                }

                if (Input.GetButtonDown("Fire1"))
                {
                    currentCoins += gainCoins + extraCoin;
                    gainCoins = 0;
                    extraCoin = 0;

                    Text_GainCoins.Text = "0";
                    if (isExtraReward)
                    {
                        Text_Extra_GainCoins.Text = "0";
                    }

                    UIState = ResultUIState.ComboBonus;
                }
                else
                {
                    gainCoins -= AddRate_Gold;
                    if (isExtraReward)
                    {
                        extraCoin -= AddRate_Gold;
                        currentCoins += AddRate_Gold * 2;
                    }
                    else
                    {
                        currentCoins += AddRate_Gold;
                    }

                    // Returns the negative remainder. Example: 3 left, step 5. The package gains 5
                    // and then -2, so 3 in total, or twice that with a double reward.
                    if (gainCoins < 0)
                    {
                        if (isExtraReward)
                        {
                            currentCoins += gainCoins * 2;
                            gainCoins = 0;
                            extraCoin = 0;
                        }
                        else
                        {
                            currentCoins += gainCoins;
                            gainCoins = 0;
                            extraCoin = 0;
                        }
                    }
                }

                Text_GainCoins.Text = "" + gainCoins;
                if (isExtraReward)
                {
                    Text_Extra_GainCoins.Text = "" + extraCoin;
                }
                Text_PackageCoins.Text = currentCoins + ("");
            }
            else if (UIState != ResultUIState.ComboBonus)
            {
                UIState = ResultUIState.ComboBonus;
                Text_GainCoins.Text = "0";
                if (isExtraReward)
                {
                    Text_Extra_GainCoins.Text = "0";
                }
                Text_PackageCoins.Text = currentCoins + ("");
            }

        }
        else if (UIState == ResultUIState.ComboBonus)
        {
            // The combo bonus drops by exactly one coin per frame, not by AddRate_Gold. A bonus of
            // 170 takes 170 frames unless the player clicks.
            if (Time.frameCount % 3 == 0)
            {
                SoundController.m_pIns.PlaySoundByName("GoldAdd");
            }
            if (tempComboBonus > 0)
            {
                if (Input.GetButtonDown("Fire1"))
                {
                    currentCoins += tempComboBonus;
                    tempComboBonus = 0;
                    Text_ComboBonus.Text = "0";
                    UIState = ResultUIState.OpenBox;
                }
                else
                {
                    tempComboBonus--;
                    currentCoins++;
                }
                Text_ComboBonus.Text = "" + tempComboBonus;
                Text_PackageCoins.Text = currentCoins + ("");
            }
            else if (UIState != ResultUIState.OpenBox)
            {
                Text_ComboBonus.Text = "0";
                Text_PackageCoins.Text = currentCoins + ("");
                UIState = ResultUIState.OpenBox;
            }
        }
        #endregion

        #region 宝箱
        else if (UIState == ResultUIState.OpenBox)
        {
            // OpenBox runs only on the first frame in this state. AfterOpenBox changes the state
            // two seconds later.
            if (!isOpenBox)
            {
                OpenBox();
            }
        }
        else if (UIState == ResultUIState.BoxCoins)
        {
            // Box coins count down with the step scaled in AfterOpenBox. On overshoot, the
            // negative remainder is added back. The next frame then shows the saved gold, which
            // already includes the box coins, and moves to GetGem.
            if (boxCoins > 0)
            {
                if (Time.frameCount % 3 == 0)
                {
                    SoundController.m_pIns.PlaySoundByName("GoldAdd");
                }

                if (Input.GetButtonDown("Fire1"))
                {
                    currentCoins += boxCoins;
                    boxCoins = 0;
                    UIState = ResultUIState.GetGem;
                    Text_PackageCoins.Text = GameRunningData.m_pIns.userInfo.gold + ("");
                }
                else
                {
                    boxCoins -= AddRate_Gold;
                    currentCoins += AddRate_Gold;
                    if (boxCoins < 0)
                    {
                        currentCoins += boxCoins;
                    }
                }

                Text_PackageCoins.Text = currentCoins + ("");
            }
            else if (UIState != ResultUIState.GetGem)
            {
                Text_PackageCoins.Text = GameRunningData.m_pIns.userInfo.gold + ("");
                UIState = ResultUIState.GetGem;
            }
        }
        #endregion

        #region 获取水晶
        else if (UIState == ResultUIState.GetGem)
        {
            // The gem panel appears when first-clear gems were granted or at the evolution
            // tutorial's end node. isShowGetGem makes it play once, and ColseGemPanel moves the
            // state on after two seconds.
            if (gainGems > 0 || GameRunningData.m_pIns.userInfo.tutorialProgress == GameConstant.Tutorial_Evolution_EndTeachNode)
            {
                if (!isShowGetGem)
                {
                    if (GameRunningData.m_pIns.userInfo.tutorialProgress == GameConstant.Tutorial_Evolution_EndTeachNode)
                    {
                        text_TutorialGemAward.gameObject.SetActive(true);
                        text_TutorialGemAward.Text = GlobalText.Result_TutorialGetGemAward;
                        obj_GetGemText.SetActive(false);
                    }
                    else
                    {
                        obj_GetGemText.SetActive(true);
                        Gem_num.Text = GlobalText.ResultGetGem1 + gainGems + GlobalText.ResultGetGem2;
                    }


                    GetGemPanel.Play();
                    SoundController.m_pIns.PlaySoundByName("GainGems");
                    Invoke("ColseGemPanel", 2f);
                    isShowGetGem = true;
                }
            }
            else
            {
                UIState = ResultUIState.WaitTouch;
            }
        }
        #endregion

        #region 等待触摸
        else if (UIState == ResultUIState.WaitTouch)
        {
            // A click saves the user info and loads Menu through the loading tips. The state goes
            // to None so the click is handled only once.
            if (Input.GetButtonDown("Fire1"))
            {
                SoundController.m_pIns.PlaySoundByName("Select");
                BattleLogicManager.instance.ShowLoadingForResult();
                UIState = ResultUIState.None;
                GameRunningData.m_pIns.lastSceen = BATTLE_SCENE.Battle.ToString();
                GameRunningData.m_pIns.currentScene = "Menu";
                GameRunningData.m_pIns.isInResultPanel = false;
                ProfileManager.GetSingleton().SaveUserInfo();
                LoadingTipsManager.singleton.StartLoadingNextScene("Menu");
            }
            else
            {
                TouchScreen.gameObject.SetActive(true);
                TouchScreen.SetColor(new Color(1, 1, 1, Mathf.Cos(0.0785f * Time.frameCount)));
            }

        }
        #endregion
    }
    /// <summary>
    /// 关闭水晶面板
    /// </summary>
    void ColseGemPanel()
    {
        // Invoked two seconds after the gem panel opens. It hides the panel and moves the state to
        // WaitTouch.
        GetGemPanel.gameObject.SetActive(false);
        UIState = ResultUIState.WaitTouch;
    }
}
