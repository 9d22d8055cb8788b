/*
 * Turns reward definitions held in GameRunningData into per-state groups of RewardSchedule
 * entries, and counts how many are ready to claim. Each Refresh method clears one of the four maps
 * and rebuilds it. It does this by comparing player progress against each reward's require:
 * taskSchedule counters, chapter, level, login days or AwardGetInfoDic values. The count methods
 * read the size of each map's COMPLETE list. InitCurAwardState rebuilds all four maps before
 * pushing the total to UIMenuControl and initialising RewardController. The maps exist only after
 * Awake, so no refresh or count may run earlier; StatisticsDialyAwardData calls the daily and
 * achievement refreshes as its counters change.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RewardManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake to the awakening instance. StatisticsDialyAwardData reaches this manager only
    /// through this field, so its entry points must not run before Awake.
    /// </summary>
    public static RewardManager singleton = null; //单例模式

    /// <summary>
    /// Each of the four maps groups RewardSchedule entries by REWARD_STATE. A key exists only when
    /// at least one entry has that state, and its list is never empty. The length of the COMPLETE
    /// list is what counts as claimable.
    /// </summary>
    public Dictionary<REWARD_STATE, List<RewardSchedule>> dailyAwardScheduleState;     //每日任务奖励
    public Dictionary<REWARD_STATE, List<RewardSchedule>> systemAwardScheduleState;     //系统任务奖励
    public Dictionary<REWARD_STATE, List<RewardSchedule>> achievementAwardScheduleState;//成就奖励
    public Dictionary<REWARD_STATE, List<RewardSchedule>> activityAwardScheduleState;   //活动奖励

    /// <summary>
    /// Scratch value that each Get*ComCounts method zeroes and then overwrites, so after
    /// GetTotalAwardCounts it holds only the last count computed, the system one.
    /// </summary>
    private int totalCompletedAwards = 0;

    private bool isFirstToMenu;

    void Awake()
    {
        singleton = this;
        // Every Refresh and count method assumes these maps exist; the Refresh methods only Clear
        // them and never recreate them.
        dailyAwardScheduleState = new Dictionary<REWARD_STATE, List<RewardSchedule>>();
        achievementAwardScheduleState = new Dictionary<REWARD_STATE, List<RewardSchedule>>();
        activityAwardScheduleState = new Dictionary<REWARD_STATE, List<RewardSchedule>>();
        systemAwardScheduleState = new Dictionary<REWARD_STATE, List<RewardSchedule>>();
        isFirstToMenu = true;
    }

    void Start()
    {
        // The analysis runs at startup only when tutorialProgress is negative; otherwise Start
        // leaves the maps as Awake created them.
        if (GameRunningData.m_pIns.userInfo.tutorialProgress < 0)
        {
            RewardAnalyseDataSource.GetSingleton().AnalyseStaticAwardInfo();
        }
    }

    #region 对外提供接口


    /// <summary>
    /// The award button's handler: shows the loading overlay while the static reward info is
    /// analysed again, hides the award button and shows the reward centre's panel.
    /// </summary>
    public void RealRefreshAwardInfo()
    {
        // The loading overlay is shown before the analysis call, and this method does not hide it
        // again.
        ServerLoading.instance.Show();
        RewardAnalyseDataSource.GetSingleton().AnalyseStaticAwardInfo();

        UIMenu_Stage.singleton.obj_AwardBtn.SetActive(false);
        RewardController.singleton.obj_RewardParent.SetActive(true);
    }

    public void RealUpdateAwardInfo()
    {
        // Runs the same analysis as RealRefreshAwardInfo but leaves the loading overlay and every
        // panel untouched.
        RewardAnalyseDataSource.GetSingleton().AnalyseStaticAwardInfo();
    }



    /// <summary>
    /// 菜单界面初始化奖励列表信息
    /// </summary>
    public void InitCurAwardState()
    {
        // All four maps are rebuilt before GetTotalAwardCounts reads them; counting first would
        // report the state left by the previous refresh.
        RefreshAchievementAwardSchedule();  //成就任务
        RefreshActivityAwardSchedule();     //活动任务
        RefreshDailyAwardSchedule();        //每日任务
        RefreshSystemAwardSchedule();       //系统任务
        //统计奖励数量
        UIMenuControl.singleton.RefreshAwardCounts(GetTotalAwardCounts());
        RewardController.singleton.InitRewardPanel();

        this.isFirstToMenu = false;
    }

    #endregion

    #region 奖励获取具体数量

    /// <summary>
    /// 获取所有奖励数量
    /// </summary>
    public int GetTotalAwardCounts()
    {
        // Sums the sizes of the four COMPLETE lists; NONE and CONTINUE entries are not counted.
        // Example: 2 daily, 1 achievement, 0 activity and 3 system give 6.
        return GetDailyAwardComCounts() + GetAchievementAwardComCounts() + GetActivityAwardComCounts() + GetSystemAwardComCounts();
    }

    /// <summary>
    /// 获取每日任务完成数量
    /// </summary>
    /// <returns></returns>
    public int GetDailyAwardComCounts()
    {
        totalCompletedAwards = 0;//清空
        // A missing COMPLETE key means no entry was complete at the last refresh, so 0 is returned
        // instead of indexing the map.
        if (dailyAwardScheduleState.ContainsKey(REWARD_STATE.COMPLETE))
        {
            totalCompletedAwards = dailyAwardScheduleState[REWARD_STATE.COMPLETE].Count;
        }
        return totalCompletedAwards;
    }

    /// <summary>
    /// 获取成就任务完成数量
    /// </summary>
    /// <returns></returns>
    public int GetAchievementAwardComCounts()
    {
        totalCompletedAwards = 0;//清空
        if (achievementAwardScheduleState.ContainsKey(REWARD_STATE.COMPLETE))
        {
            totalCompletedAwards = achievementAwardScheduleState[REWARD_STATE.COMPLETE].Count;
        }
        return totalCompletedAwards;
    }

    /// <summary>
    /// 获取活动任务完成数量
    /// </summary>
    /// <returns></returns>
    public int GetActivityAwardComCounts()
    {
        totalCompletedAwards = 0;//清空    
        if (activityAwardScheduleState.ContainsKey(REWARD_STATE.COMPLETE))
        {
            totalCompletedAwards = activityAwardScheduleState[REWARD_STATE.COMPLETE].Count;
        }

        return totalCompletedAwards;
    }

    /// <summary>
    /// 获取系统任务完成数量
    /// </summary>
    /// <returns></returns>
    public int GetSystemAwardComCounts()
    {
        totalCompletedAwards = 0;//清空    
        if (systemAwardScheduleState.ContainsKey(REWARD_STATE.COMPLETE))
        {
            totalCompletedAwards = systemAwardScheduleState[REWARD_STATE.COMPLETE].Count;
        }

        return totalCompletedAwards;
    }
    #endregion

    #region 刷新奖励任务进度

    //每日奖励
    public void RefreshDailyAwardSchedule()
    {
        // Clearing first keeps schedules from an earlier refresh from being counted twice; the map
        // is then regrouped from scratch.
        dailyAwardScheduleState.Clear();//清空数据

        // Daily rewards hold one RewardBase per task type, so each loop pass yields exactly one
        // schedule, which may be NONE once the reward has been claimed.
        Dictionary<GET_DATA_INFO_TYPE, RewardBase> rewardIndo = GameRunningData.m_pIns.DailyAwardInfoDic;
        foreach (KeyValuePair<GET_DATA_INFO_TYPE, RewardBase> item in rewardIndo)
        {
            RewardSchedule treeSate = new RewardSchedule();
            ComparerAwardProgress(item.Value, treeSate);
            // Adds the schedule to the existing list for its state or starts a new one-element
            // list; GetAchievementStateData does the same grouping for the other maps.
            if (dailyAwardScheduleState.ContainsKey(treeSate.rewardState))
            {
                dailyAwardScheduleState[treeSate.rewardState].Add(treeSate);
            }
            else
            {
                dailyAwardScheduleState.Add(treeSate.rewardState, new List<RewardSchedule>() { treeSate });
            }
        }
    }

    /// <summary>
    /// 对比进度获取跟随状态值
    /// </summary>
    /// <param name="_reward">奖励数据，用于获取数据类型</param>
    /// <param name="_schedule">向返回值赋值奖励进度</param>
    private void ComparerAwardProgress(RewardBase _reward, RewardSchedule _schedule)
    {
        DailyTaskBase curTaskSchedule = GameRunningData.m_pIns.taskSchedule;

        // A reward whose id, as a string, is a key in TaskAwardGetInfoDic is marked NONE, without
        // a reward reference, before any progress is compared.
        if (GameRunningData.m_pIns.TaskAwardGetInfoDic.ContainsKey(_reward.id.ToString()))
        {
            _schedule.rewardState = REWARD_STATE.NONE;
            return;
        }

        // Each daily task type reads one counter in taskSchedule, which StatisticsDialyAwardData
        // increments. Types with no case leave _schedule as constructed.
        switch (_reward.getRewardType)
        {
            case GET_DATA_INFO_TYPE.DailyAward_Task_CompleteActivityStage:
                BackDailyAwardInfo(curTaskSchedule.completeActivityStageTimes, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_CompleteAnyStage:
                BackDailyAwardInfo(curTaskSchedule.completeAnyStageTimes, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_CompleteNormalStage:
                BackDailyAwardInfo(curTaskSchedule.completeNormalStageTimes, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_FriendPointLottery:
                BackDailyAwardInfo(curTaskSchedule.friendPointLotteryTimes, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_GemLottery:
                BackDailyAwardInfo(curTaskSchedule.gemLotteryTimes, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_InvitedByOthers:
                BackDailyAwardInfo(curTaskSchedule.invitedCounts, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_KillZombies:
                BackDailyAwardInfo(curTaskSchedule.killZombieCounts, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_StrengthWeapon_FireAttribute:
                BackDailyAwardInfo(curTaskSchedule.strength_FireWeapon_Times, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_StrengthWeapon_BlueAttribute:
                // BlueAttribute and GreenAttribute read the water and wood counters respectively.
                BackDailyAwardInfo(curTaskSchedule.strength_WaterWeapon_Times, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_StrengthWeapon_GreenAttribute:
                BackDailyAwardInfo(curTaskSchedule.strength_WoodWeapon_Times, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_StrengthWeapon_3Star:
                BackDailyAwardInfo(curTaskSchedule.strength_3Star_WeaponTimes, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_StrengthWeapon_4Star:
                BackDailyAwardInfo(curTaskSchedule.strength_4Star_WeaponTimes, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_StrengthWeapon_5Star:
                BackDailyAwardInfo(curTaskSchedule.strength_5Star_WeaponTimes, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_SellOneWeapon_Fire:
                BackDailyAwardInfo(curTaskSchedule.sell_FireWeapon_Times, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_SellOneWeapon_Blue:
                BackDailyAwardInfo(curTaskSchedule.sell_WaterWeapon_Times, _reward, _schedule);
                break;
            case GET_DATA_INFO_TYPE.DailyAward_Task_SellOneWeapon_Green:
                BackDailyAwardInfo(curTaskSchedule.sell_WoodWeapon_Times, _reward, _schedule);
                break;
            default:
                break;
        }
    }

    private void BackDailyAwardInfo(int _curSchedule, RewardBase _reward, RewardSchedule rewardSchedule)
    {
        // Reaching require exactly counts as complete. Example: require 3 with counter 3 gives
        // COMPLETE, while counter 2 gives CONTINUE with curSchedule 2 and needSchedule 3. The
        // COMPLETE branch sets neither progress field.
        if (_curSchedule >= _reward.require)
        {
            rewardSchedule.rewardState = REWARD_STATE.COMPLETE;
            rewardSchedule.reward = _reward;
        }
        else
        {
            rewardSchedule.rewardState = REWARD_STATE.CONTINUE;
            rewardSchedule.curSchedule = _curSchedule;
            // require is cast to int for needSchedule, while the comparison above uses the uncast
            // value.
            rewardSchedule.needSchedule = (int)_reward.require;
            rewardSchedule.reward = _reward;
        }
    }

    //成就奖励已完成或进行中
    public void RefreshAchievementAwardSchedule()
    {
        //注意清空数据，否则会导致状态混乱
        achievementAwardScheduleState.Clear();//清空数据
        Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> rewardIndo = GameRunningData.m_pIns.AchievementAwardInfoDic;
        foreach (KeyValuePair<GET_DATA_INFO_TYPE, List<RewardBase>> item in rewardIndo)
        {
            // Every type except WeaponStar yields one completed and one in-progress schedule,
            // either of which may be NONE, so each such type adds two entries to the map.
            if (item.Key != GET_DATA_INFO_TYPE.AchievementAward_WeaponStar)
            {
                RewardSchedule treeSate_COM = new RewardSchedule();
                RewardSchedule treeSate_ING = new RewardSchedule();
                ComparerAchievementProgress(item.Key, item.Value, treeSate_COM, treeSate_ING);
                //填充字典数据
                GetAchievementStateData(achievementAwardScheduleState, treeSate_COM);
                GetAchievementStateData(achievementAwardScheduleState, treeSate_ING);
            }
            else
            {
                List<RewardSchedule> treeSate = new List<RewardSchedule>();
                // WeaponStar goes through the list overload, and whatever schedules that overload
                // leaves in the list are grouped by their own states.
                ComparerAchievementProgress(item.Key, item.Value, treeSate);
                //填充字典数据
                GetAchievementStateData(achievementAwardScheduleState, treeSate);
            }
        }
    }

    /// <summary>
    /// Appends one schedule to the list for its state, creating the list on first use. The
    /// achievement and activity maps both use this helper.
    /// </summary>
    private void GetAchievementStateData(Dictionary<REWARD_STATE, List<RewardSchedule>> _state, RewardSchedule _schedule)
    {
        if (_state.ContainsKey(_schedule.rewardState))
        {
            _state[_schedule.rewardState].Add(_schedule);
        }
        else
        {
            _state.Add(_schedule.rewardState, new List<RewardSchedule>() { _schedule });
        }
    }

    /// <summary>
    /// List form of the grouping helper. Each schedule is placed by its own state, so one call can
    /// add to several keys.
    /// </summary>
    private void GetAchievementStateData(Dictionary<REWARD_STATE, List<RewardSchedule>> _state, List<RewardSchedule> _schedule)
    {
        foreach (RewardSchedule item in _schedule)
        {
            if (_state.ContainsKey(item.rewardState))
            {
                _state[item.rewardState].Add(item);
            }
            else
            {
                _state.Add(item.rewardState, new List<RewardSchedule>() { item });
            }
        }
    }

    //一般进度成就类奖励
    private void ComparerAchievementProgress(GET_DATA_INFO_TYPE _type, List<RewardBase> _reward, RewardSchedule _schedule_Com, RewardSchedule _schedule_Ing)
    {
        Dictionary<GET_DATA_INFO_TYPE, int> temDic = GameRunningData.m_pIns.AwardGetInfoDic;

        switch (_type)
        {
            //成就奖励：开启区域 章节id
            case GET_DATA_INFO_TYPE.AchievementAward_Area:
                // Area compares against chapterProgress itself, while Chapter below uses
                // chapterProgress minus 1. With chapterProgress 5, an area reward with require 5
                // is complete but a chapter reward with require 5 is not.
                GetAwardState(GameRunningData.m_pIns.userInfo.chapterProgress, _reward, _schedule_Com, _schedule_Ing);
                break;

            //成就奖励：通关章节 章节id
            case GET_DATA_INFO_TYPE.AchievementAward_Chapter:
                GetAwardState(GameRunningData.m_pIns.userInfo.chapterProgress - 1, _reward, _schedule_Com, _schedule_Ing);
                break;

            //成就奖励：升级角色 角色等级
            case GET_DATA_INFO_TYPE.AchievementAward_PlayerLevel:
                GetAwardState((int)(GameRunningData.m_pIns.userInfo.level), _reward, _schedule_Com, _schedule_Ing);
                break;

            //成就奖励：强化武器 武器数据
            case GET_DATA_INFO_TYPE.AchievementAward_WeaponLevel:
                int value = 0;

                //强化改为最大等级的武器强化判定
                try
                {
                    // The recorded highest strengthened level under WeaponLevel_Complete is used
                    // when present. Any exception from this lookup, such as a missing key, falls
                    // back to the highest Level among the packaged weapons.
                    value = GameRunningData.m_pIns.AwardGetInfoDic[GET_DATA_INFO_TYPE.AchievementAward_WeaponLevel_Complete];
                }
                catch
                {
                    var maxLevel = from dic in GameRunningData.m_pIns.package.weapons
                                   select dic.Value.Level;
                    value = maxLevel.Max();
                }

                GetAwardState(value, _reward, _schedule_Com, _schedule_Ing);
                break;

            //成就奖励：武器升星 无数据 不完全统计此项
            case GET_DATA_INFO_TYPE.AchievementAward_WeaponStar:
                break;

            //活动奖励：活动7天 结算
            case GET_DATA_INFO_TYPE.ActivityAward_SignIn:
                // RefreshActivityAwardSchedule also routes ActivityAward_SignIn here, so total
                // login days are judged by the same GetAwardState rules as achievements.
                GetAwardState(GameRunningData.m_pIns.userInfo.totalLoginDays, _reward, _schedule_Com, _schedule_Ing);
                break;
            default:
                break;
        }
    }

    //特殊进度类奖励
    private void ComparerAchievementProgress(GET_DATA_INFO_TYPE _type, List<RewardBase> _reward, List<RewardSchedule> _schedule)
    {
        switch (_type)
        {
            case GET_DATA_INFO_TYPE.AchievementAward_WeaponStar:
                break;
            default:
                break;
        }
    }

    //将具体数值带入方法和给定数据的奖励进行比较 判定当前状态并给与填充数据
    private void GetAwardState(int _compareValue, List<RewardBase> _reward, RewardSchedule _schedule_Com, RewardSchedule _schedule_Ing)
    {
        // Picks at most one completed and one in-progress reward, using id 0 to mean none chosen,
        // so a reward with id 0 can never be selected. Rewards whose type value in AwardGetInfoDic
        // has reached their require are skipped. Example with ids 101, 102 and 103 requiring 5, 10
        // and 20, none skipped: value 3 stops at the first reward and gives only CONTINUE 3 of 5,
        // while value 25 gives only COMPLETE id 101.
        int state_COM = 0;      //已完成奖励状态
        int state_Ing = 0;      //进行中奖励状态
        int state_COMIndex = 0; //已完成奖励状态Index标定
        int state_IngIndex = 0; //进行中奖励状态Index标定

        Dictionary<GET_DATA_INFO_TYPE, int> temDic = GameRunningData.m_pIns.AwardGetInfoDic;

        //根据字典中提供的数据与对应数组种进行进度判定
        for (int i = 0; i < _reward.Count; i++)
        {
            if (temDic.ContainsKey(_reward[i].getRewardType) && temDic[_reward[i].getRewardType] >= _reward[i].require)
            {
                continue;
            }

            // The first unskipped reward that the value has not reached becomes the in-progress
            // one and the scan stops, leaving nothing complete.
            if (state_COM == 0 && _compareValue < _reward[i].require)
            {
                state_COM = 0;
                state_Ing = _reward[i].id;
                state_IngIndex = i;
                break;
            }

            // Once the value meets the last reward's require, the current unskipped reward becomes
            // the complete one and nothing is in progress.
            if (_compareValue >= _reward[_reward.Count - 1].require)
            {
                state_Ing = 0;
                state_COM = _reward[i].id;
                state_COMIndex = i;
                break;
            }

            // Otherwise the first unskipped reward becomes complete and the last reward becomes in
            // progress. Example with value 12 and the rewards above: COMPLETE id 101 and CONTINUE
            // id 103 at 12 of 20, and the later passes change neither.
            if (state_COM == 0 && state_Ing == 0)
            {
                state_COM = _reward[i].id;
                state_COMIndex = i;

                state_Ing = _reward[_reward.Count - 1].id;
                state_IngIndex = _reward.Count - 1;
            }

            // Later passes move the complete choice to the next reward only if that reward has a
            // lower id and its require is met. They move the in-progress choice only to a reward
            // with a lower id whose require is not yet reached.
            if (i + 1 <= _reward.Count - 1 && state_COM > _reward[i + 1].id && _compareValue >= _reward[i + 1].require)
            {
                state_COM = _reward[i + 1].id;
                state_COMIndex = i + 1;
            }
            else if (state_Ing > _reward[i].id && _compareValue < _reward[i].require)
            {
                state_Ing = _reward[i].id;
                state_IngIndex = i;
            }
        }
        //计算完成状态并向返回对象赋值
        if (state_COM == 0)
        {
            _schedule_Com.rewardState = REWARD_STATE.NONE;
        }
        else
        {
            _schedule_Com.rewardState = REWARD_STATE.COMPLETE;
            _schedule_Com.reward = _reward[state_COMIndex];
        }

        //计算进行中状态并向返回对象赋值
        if (state_Ing == 0)
        {
            _schedule_Ing.rewardState = REWARD_STATE.NONE;
        }
        else
        {
            _schedule_Ing.rewardState = REWARD_STATE.CONTINUE;
            _schedule_Ing.curSchedule = _compareValue;
            _schedule_Ing.needSchedule = (int)_reward[state_IngIndex].require;
            _schedule_Ing.reward = _reward[state_IngIndex];
        }
    }

    /// <summary>
    /// 强化武器Star等级
    /// </summary>
    /// <param name="_compareValue">达到等级</param>
    /// <param name="_reward">奖励数据</param>
    /// <param name="rewardSchedule">进行中数据</param>
    private void GetAwardState_WeaponStar(int _compareValue, List<RewardBase> _reward,List<RewardSchedule> rewardSchedule)
    {
        // Unlike GetAwardState, every unskipped reward yields its own schedule, and the value is
        // compared with the reward's id rather than its require.
        bool isComplete = true;             //是否还有未完成的项

        Dictionary<GET_DATA_INFO_TYPE, int> temDic = GameRunningData.m_pIns.AwardGetInfoDic;

        foreach (var item in _reward)
        {
            if (temDic.ContainsKey(item.getRewardType) && temDic[item.getRewardType] >= item.require)
            {
                continue;
            }
            isComplete = false;
            // Example: value 4 with reward ids 3 and 5 gives COMPLETE for 3 and CONTINUE for 5,
            // whose progress is fixed at 0 of 1.
            if (_compareValue >= item.id)
            {
                RewardSchedule tempComp = new RewardSchedule();
                tempComp.rewardState = REWARD_STATE.COMPLETE;
                tempComp.reward = item;
                rewardSchedule.Add(tempComp);
            }
            else
            {
                RewardSchedule tempIng = new RewardSchedule();
                tempIng.rewardState = REWARD_STATE.CONTINUE;
                tempIng.curSchedule = 0;
                tempIng.needSchedule = 1;
                tempIng.reward = item;
                rewardSchedule.Add(tempIng);
            }
        }

        //所有的都完成的情况下
        if (isComplete)
        {
            // When every reward was skipped, a single NONE schedule without a reward is added
            // instead of leaving the list empty.
            RewardSchedule tempNone = new RewardSchedule();
            tempNone.rewardState = REWARD_STATE.NONE;
            rewardSchedule.Add(tempNone);
        }
    }
    #endregion

    #region 活动奖励======================================================================

    //活动奖励已完成或进行中
    public void RefreshActivityAwardSchedule()
    {
        // Only three activity types are handled: SignIn shares the achievement comparison,
        // RestoreAP and TotalThreeDays go through ComparerActivityProgress, and any other key adds
        // nothing.
        activityAwardScheduleState.Clear();//清空数据
        Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> rewardIndo = GameRunningData.m_pIns.ActivityAwardInfoDic;
        foreach (KeyValuePair<GET_DATA_INFO_TYPE, List<RewardBase>> item in rewardIndo)
        {
            switch (item.Key)
            {
                //活动奖励：登录活动 结算（继承成就奖励类型方法）
                case GET_DATA_INFO_TYPE.ActivityAward_SignIn:
                    RewardSchedule treeSate_COM = new RewardSchedule();
                    RewardSchedule treeSate_ING = new RewardSchedule();
                    ComparerAchievementProgress(item.Key, item.Value, treeSate_COM, treeSate_ING);
                    //填充字典数据
                    GetAchievementStateData(activityAwardScheduleState, treeSate_COM);
                    GetAchievementStateData(activityAwardScheduleState, treeSate_ING);
                    break;
                //活动奖励：领取AP活动
                case GET_DATA_INFO_TYPE.ActivityAward_RestoreAP:
                    List<RewardSchedule> treeSate_RestorAP = new List<RewardSchedule>();
                    ComparerActivityProgress(item.Key, item.Value, treeSate_RestorAP);
                    GetAchievementStateData(activityAwardScheduleState, treeSate_RestorAP);
                    break;
                //活动奖励：累计登陆3天活动  特殊类型
                case GET_DATA_INFO_TYPE.ActivityAward_TotalThreeDays:
                    List<RewardSchedule> treeSate_Login3D = new List<RewardSchedule>();
                    ComparerActivityProgress(item.Key, item.Value, treeSate_Login3D);
                    GetAchievementStateData(activityAwardScheduleState, treeSate_Login3D);
                    break;
                default:
                    break;
            }
        }
    }

    //特殊奖励
    private void ComparerActivityProgress(GET_DATA_INFO_TYPE _type, List<RewardBase> _reward, List<RewardSchedule> _schedule)
    {
        Dictionary<GET_DATA_INFO_TYPE, int> temDic = GameRunningData.m_pIns.AwardGetInfoDic;

        switch (_type)
        {
            //活动奖励：AP活动
            case GET_DATA_INFO_TYPE.ActivityAward_RestoreAP:
                // Each RestoreAP reward is COMPLETE without any progress check, and becomes NONE,
                // without a reward reference, once its id string is in TaskAwardGetInfoDic.
                foreach (var reward in _reward)
                {
                    //如果该奖励已领取，则在下方可领取奖里无此奖励
                    if (GameRunningData.m_pIns.TaskAwardGetInfoDic.ContainsKey(reward.id.ToString()))
                    {
                        RewardSchedule rewardSchedule = new RewardSchedule();
                        rewardSchedule.rewardState = REWARD_STATE.NONE;
                        _schedule.Add(rewardSchedule);
                    }
                    else
                    {
                        RewardSchedule rewardSchedule = new RewardSchedule();
                        rewardSchedule.rewardState = REWARD_STATE.COMPLETE;
                        rewardSchedule.reward = reward;
                        _schedule.Add(rewardSchedule);
                    }
                }
                break;
            //累计登陆3天活动
            case GET_DATA_INFO_TYPE.ActivityAward_TotalThreeDays:
                Dictionary<GET_DATA_INFO_TYPE, int> temDict = GameRunningData.m_pIns.AwardGetInfoDic;
                foreach (var reward in _reward)
                {
                    // Reads AwardGetInfoDic under the activity's own type and uses the fixed
                    // threshold 3 for COMPLETE, while CONTINUE reports reward.require as the
                    // target. Example: a stored 2 gives CONTINUE at 2, and no stored value gives
                    // NONE.
                    if (temDict.ContainsKey(GET_DATA_INFO_TYPE.ActivityAward_TotalThreeDays)&&temDict[GET_DATA_INFO_TYPE.ActivityAward_TotalThreeDays] >= 3)
                    {
                        RewardSchedule rewardSchedule = new RewardSchedule();
                        rewardSchedule.rewardState = REWARD_STATE.COMPLETE;
                        rewardSchedule.reward = reward;
                        _schedule.Add(rewardSchedule);
                    }
                    else if (temDict.ContainsKey(GET_DATA_INFO_TYPE.ActivityAward_TotalThreeDays))
                    {
                        RewardSchedule rewardSchedule = new RewardSchedule();
                        rewardSchedule.rewardState = REWARD_STATE.CONTINUE;
                        rewardSchedule.curSchedule = temDict[GET_DATA_INFO_TYPE.ActivityAward_TotalThreeDays];
                        rewardSchedule.needSchedule = (int)reward.require;
                        rewardSchedule.reward = reward;
                        _schedule.Add(rewardSchedule);
                    }
                    else
                    {
                        RewardSchedule rewardSchedule = new RewardSchedule();
                        rewardSchedule.rewardState = REWARD_STATE.NONE;
                        _schedule.Add(rewardSchedule);
                    }
                }
                break;
            default:
                break;
        }
    }

    #endregion

    //系统奖励已完成
    public void RefreshSystemAwardSchedule()
    {
        // Every system reward type produces a list, possibly empty, whose entries are grouped by
        // state.
        systemAwardScheduleState.Clear();//清空数据
        Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> rewardIndo = GameRunningData.m_pIns.SystemAwardInfoDic;
        foreach (KeyValuePair<GET_DATA_INFO_TYPE, List<RewardBase>> item in rewardIndo)
        {
            List<RewardSchedule> treeSate = new List<RewardSchedule>();
            ComparerSystemAwardState(item.Key, item.Value, treeSate);
            GetAchievementStateData(systemAwardScheduleState, treeSate);

        }
    }

    //系统奖励状态比较
    void ComparerSystemAwardState(GET_DATA_INFO_TYPE _type,List<RewardBase> _reward,List<RewardSchedule> _schedule)
    {
        Dictionary<GET_DATA_INFO_TYPE, int> temDic = GameRunningData.m_pIns.AwardGetInfoDic;

        switch (_type)
        {
            //首冲礼包
            case GET_DATA_INFO_TYPE.SystemAward_FirstCharge:
                //暂无任何操作

                break;
            //版本更新
            case GET_DATA_INFO_TYPE.SystemAward_UpdateVersion:
                // Version-update rewards are all marked COMPLETE here with no claimed check, while
                // FirstCharge adds nothing.
                foreach (var item in _reward)
                {
                    RewardSchedule rewardSchedule = new RewardSchedule();
                    rewardSchedule.rewardState = REWARD_STATE.COMPLETE;
                    rewardSchedule.reward = item;
                    _schedule.Add(rewardSchedule);
                }
                break;
            default:
                break;
        }
    }
}
