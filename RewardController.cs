/*
 * Drives a reward panel with four tabbed scroll lists (daily, achievement, activity, system). It
 * rebuilds each list from RewardManager.singleton's per-state schedule dictionaries and shows
 * per-tab badges and empty-list tips. A claim starts at a RewardItem button and goes to
 * HandleReceiveReward, then GetOneReward sends the C2SManager request. On success
 * Send_NormalAwardInfoToServer_Success applies the rewards to GameRunningData, removes the claimed
 * entry, opens the result popup and rebuilds that tab. List builds run as coroutines tracked per
 * list in listBuildRoutines, and the last claimed schedule stays in thisRewardSchedule for
 * Invoke_CloseReward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewardController : MonoBehaviour 
{
    #region 对象池

    /// <summary>
    /// Assigned in Awake, so the most recently awakened instance is the one RewardItem reaches when
    /// a row is tapped.
    /// </summary>
    public static RewardController singleton = null;
    public GameObject obj_RewardParent;
    public SpriteText smallTip;
    public UIScrollList dailyRewardScrollist;
    public UIScrollList systemRewardScrollist;
    public UIScrollList achievementRewardScrollist;
    public UIScrollList activityRewardScrollist;
    /// <summary>
    /// Prefab that UIScrollList.CreateItem clones for each row; its root must carry a RewardItem
    /// component, which CreateRewardItems fetches and initialises.
    /// </summary>
    public GameObject obj_RewardItemPrefab;
    public UIRadioBtn btn_DailyAward;
    public UIRadioBtn btn_SuccessAward;
    public UIRadioBtn btn_ActivityAward;
    public UIRadioBtn btn_SystemAward;
    public SpriteText colorName_Daily;
    public SpriteText colorName_Success;
    public SpriteText colorName_Event;
    public SpriteText colorName_System;
    public SpriteText DailyAward_NoneTips;
    public SpriteText AchievementAward_NoneTips;
    public SpriteText ActivityAward_NoneTips;
    public SpriteText SystemAward_NoneTips;
    public SpriteText dailyComCounts;
    public SpriteText achievementComCounts;
    public SpriteText activityComCounts;
    public SpriteText systemComCounts;
    public GameObject popDialogPanel;
    public GameObject obj_Gem;
    public GameObject obj_Coin;
    public GameObject obj_FriendPoint;
    public GameObject obj_EnergyCard;
    public GameObject obj_Weapons;
    public SpriteText title_Gem;
    public SpriteText title_Coin;
    public SpriteText title_FriendPoint;
    public SpriteText title_EnergyCards;
    public SpriteText title_Weapons;
    /// <summary>
    /// Cleared on every popup and filled only when the claimed reward map has key "5".
    /// </summary>
    public SpriteText title_LimitStageTimes;

    //Render
    private Dictionary<UIScrollList, Coroutine> listBuildRoutines = new Dictionary<UIScrollList, Coroutine>();
    /// <summary>
    /// Last schedule passed to HandleReceiveReward; Invoke_CloseReward reads its reward map after
    /// the popup closes. It starts as an empty RewardSchedule created in Awake.
    /// </summary>
    private RewardSchedule thisRewardSchedule = null;
    
    #endregion

    #region Unity API
    
    void Awake()
    {
        singleton = this;
        thisRewardSchedule = new RewardSchedule();
    }
    
    void Start()
    {
        // The panel starts hidden until obj_RewardParent is activated elsewhere.
        obj_RewardParent.SetActive(false);
        smallTip.Text = GlobalText.Award_TipContent;
    }

    #endregion

    #region Button Action

    /// <summary>
    /// Resets the tab strip to the daily tab: its radio button gets state 0 and a white label, and
    /// the other three get state 1 and the dark red label (0.478, 0, 0), the same pattern
    /// Invoke_DailyAward applies. The result popup and all four count badges are hidden;
    /// RefreshComAwardCount later shows again any badge with a nonzero count.
    /// </summary>
    public void InitSmallBtnState()
    {
        popDialogPanel.SetActive(false);
        btn_DailyAward.SetState(0);
        btn_SuccessAward.SetState(1);
        btn_ActivityAward.SetState(1);
        btn_SystemAward.SetState(1);

        //SetColor
        colorName_Daily.SetColor(new Color(1,1,1));
        colorName_Success.SetColor(new Color(0.47843137f, 0, 0));
        colorName_Event.SetColor(new Color(0.47843137f, 0, 0));
        colorName_System.SetColor(new Color(0.47843137f, 0, 0));

        //ShowFirstSmallBtn
        HideAllScrollist();
        dailyRewardScrollist.gameObject.SetActive(true);
        dailyComCounts.gameObject.SetActive(false);
        achievementComCounts.gameObject.SetActive(false);
        activityComCounts.gameObject.SetActive(false);
        systemComCounts.gameObject.SetActive(false);
    }

    /// <summary>
    /// Full rebuild when the panel opens: tab state first, then one list build per category. Each
    /// UpdateCurSelectData refreshes RewardManager's schedule and starts its own coroutine, so the
    /// four lists fill in parallel. Badge counts are read after all four refresh calls have
    /// returned.
    /// </summary>
    public void InitRewardPanel()
    {
        InitSmallBtnState();
        UpdateCurSelectData(AwardInfoType.Achievement);
        UpdateCurSelectData(AwardInfoType.Activity);
        UpdateCurSelectData(AwardInfoType.Daily);
        UpdateCurSelectData(AwardInfoType.System);
        RefreshComAwardCount();
    }

    #endregion

    #region Private API

    /// <summary>
    /// Fills one list from a state dictionary: COMPLETE schedules first, then CONTINUE, so
    /// claimable rows come first. Items are created one at a time, each awaited, with a running
    /// index giving its slot, and missing or empty state keys are skipped. Example: 2 complete and
    /// 3 in progress give indices 0 and 1 to the claimable rows and 2 to 4 to the rest. Since each
    /// item waits at least 0.1 s, that build takes at least 0.5 s.
    /// </summary>
    private IEnumerator GetScrollistListData(Dictionary<REWARD_STATE, List<RewardSchedule>> _stateDic, UIScrollList _scrollist)
    {
        // Each coroutine keeps its own index, since four of them can run at once from
        // InitRewardPanel.
        int itemIndex = 0;
        // Clears existing rows before adding, so a restarted build starts from an empty list.
        _scrollist.ClearList(true);
        if (_stateDic.ContainsKey(REWARD_STATE.COMPLETE) && _stateDic[REWARD_STATE.COMPLETE].Count > 0)
        {
            foreach (RewardSchedule tempSchedule in _stateDic[REWARD_STATE.COMPLETE])
            {
                yield return StartCoroutine(CreateRewardItems(_scrollist,itemIndex,tempSchedule));
                itemIndex += 1;
            }
        }

        if (_stateDic.ContainsKey(REWARD_STATE.CONTINUE) && _stateDic[REWARD_STATE.CONTINUE].Count > 0)
        {
            foreach (RewardSchedule tempSchedule in _stateDic[REWARD_STATE.CONTINUE])
            {
                yield return StartCoroutine(CreateRewardItems(_scrollist, itemIndex, tempSchedule));
                itemIndex += 1;
            }
        }
    }

    /// <summary>
    /// Creates one row at _index and initialises its RewardItem with the schedule. The wait loop
    /// runs while the item has no gameObject or until 0.1 s have passed since creation, whichever
    /// lasts longer, using very short waits. Afterwards InitTheItem is called if the gameObject
    /// exists; otherwise an error is logged.
    /// </summary>
    public IEnumerator CreateRewardItems(UIScrollList _scrollist, int _index, RewardSchedule _schedule)
    {
        UIListItem itemList = _scrollist.CreateItem(obj_RewardItemPrefab, _index) as UIListItem;
        float stop = Time.time + 0.1f;
        while (itemList.gameObject == null || stop > Time.time)
        {
            yield return new WaitForSeconds(0.001f);
        }

        if (itemList.gameObject != null)
        {
            RewardItem item = itemList.gameObject.GetComponent<RewardItem>();
            item.InitTheItem(_schedule);
        }
        else
        {
            Debug.LogError("CreateRewardItems ERROR!");
        }
    }

    /// <summary>
    /// Reads the claimable count per category from RewardManager and shows each badge only when its
    /// count is above zero. All four number texts are written anyway, so a hidden badge still holds
    /// its count. Ends by refreshing the empty-list tips, so one call updates both.
    /// </summary>
    public void RefreshComAwardCount()
    {
        int thisDailyComCount = RewardManager.singleton.GetDailyAwardComCounts();
        int thisAchievementComCount = RewardManager.singleton.GetAchievementAwardComCounts();
        int thisActivityComCount = RewardManager.singleton.GetActivityAwardComCounts();
        int thisSystemComCount = RewardManager.singleton.GetSystemAwardComCounts();

        dailyComCounts.gameObject.SetActive(false);
        achievementComCounts.gameObject.SetActive(false);
        activityComCounts.gameObject.SetActive(false);
        systemComCounts.gameObject.SetActive(false);

        if (thisDailyComCount > 0)
        {
            dailyComCounts.gameObject.SetActive(true);
        }

        if (thisAchievementComCount > 0)
        {
            achievementComCounts.gameObject.SetActive(true);
        }

        if (thisActivityComCount > 0)
        {
            activityComCounts.gameObject.SetActive(true);
        }

        if (thisSystemComCount > 0)
        {
            systemComCounts.gameObject.SetActive(true);
        }

        dailyComCounts.Text = "" + thisDailyComCount;
        achievementComCounts.Text = "" + thisAchievementComCount;
        activityComCounts.Text = "" + thisActivityComCount;
        systemComCounts.Text = "" + thisSystemComCount;

        DoesDailyTaskExist();
    }

    /// <summary>
    /// Sets the empty-list tip on all four tabs. A tab whose COMPLETE plus CONTINUE total is zero
    /// or less shows its GlobalText tip; otherwise the tip text is cleared. The achievement tab
    /// uses the SuccessAward tip text.
    /// </summary>
    public void DoesDailyTaskExist()
    {
        int dailyCount = 0;
        int achievementCount = 0;
        int activityCount = 0;
        int systemCount = 0;

        dailyCount = GetTotalAwardCount(RewardManager.singleton.dailyAwardScheduleState);
        achievementCount = GetTotalAwardCount(RewardManager.singleton.achievementAwardScheduleState);
        activityCount = GetTotalAwardCount(RewardManager.singleton.activityAwardScheduleState);
        systemCount = GetTotalAwardCount(RewardManager.singleton.systemAwardScheduleState);

        if (dailyCount <= 0)
        {
            DailyAward_NoneTips.Text = GlobalText.DailyAward_NoneTips;
        }
        else
        {
            DailyAward_NoneTips.Text = string.Empty;
        }

        if (achievementCount <= 0)
        {
            AchievementAward_NoneTips.Text = GlobalText.SuccessAward_NoneTips;
        }
        else
        {
            AchievementAward_NoneTips.Text = string.Empty;
        }

        if (activityCount <= 0)
        {
            ActivityAward_NoneTips.Text = GlobalText.ActivityAward_NoneTips;
        }
        else
        {
            ActivityAward_NoneTips.Text = string.Empty;
        }

        if (systemCount <= 0)
        {
            SystemAward_NoneTips.Text = GlobalText.SystemAward_NoneTips;
        }
        else
        {
            SystemAward_NoneTips.Text = string.Empty;
        }
    }

    /// <summary>
    /// Counts schedules in both states, and an absent key adds nothing. Example: COMPLETE with 2
    /// and CONTINUE with 3 gives 5, and a dictionary with neither key gives 0. Other REWARD_STATE
    /// keys are not counted.
    /// </summary>
    private int GetTotalAwardCount(Dictionary<REWARD_STATE, List<RewardSchedule>> _info)
    {
        int count = 0;
        if (_info.ContainsKey(REWARD_STATE.COMPLETE))
        {
            count = _info[REWARD_STATE.COMPLETE].Count;
        }
        if (_info.ContainsKey(REWARD_STATE.CONTINUE))
        {
            count += _info[REWARD_STATE.CONTINUE].Count;
        }
        return count;
    }

    /// <summary>
    /// Entry point for a claim from a RewardItem row. _type comes from the row's button parameter
    /// (1 for daily, 2 for the others) and picks the server call in GetOneReward. The schedule is
    /// saved first, so Invoke_CloseReward sees it even when the claim stops below.
    /// </summary>
    public void HandleReceiveReward(RewardSchedule _schedule, int _type)
    {
        thisRewardSchedule = _schedule;
        // AP-restore rewards are checked first: at or above the level's AP cap only a notice
        // appears and nothing is sent. Otherwise a confirm dialog shows current/cap, e.g. fatigue
        // 30 with cap 50 gives "30/50" between the two GlobalText parts. Confirming claims with
        // index 1, the daily-task request, whatever _type was.
        if (_schedule.reward.getRewardType == GET_DATA_INFO_TYPE.ActivityAward_RestoreAP)
        {
            UserInfo userInfo = GameRunningData.m_pIns.userInfo;
            if (userInfo.fatigue >= GameConstant.GetAP_UpperLimit(userInfo.level))
            {
                DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Reward_HadFullAP, null);
                return;
            }

            string content = GlobalText.Reward_NormalAP_Get1 +
                             userInfo.fatigue + "/" + GameConstant.GetAP_UpperLimit(userInfo.level) +
                             GlobalText.Reward_NormalAP_Get2;
            DialogManager.instance.Init(GlobalText.Reward_TipHead, content, delegate()
            {
                GetOneReward(1, _schedule);
            }, null);
        }
        else
        {
            GetOneReward(_type, _schedule);
        }
    }

    /// <summary>
    /// Sends the claim for _schedule.reward.id as a string, with the loading overlay shown until
    /// either callback runs. Index 1 uses AcceptDailyTaskAward; other indices use AcceptSystemAward
    /// for version-update system rewards and AcceptAward for everything else. Success hands the
    /// server's string array to Send_NormalAwardInfoToServer_Success. Failure only hides the
    /// overlay, so local data and lists stay as they were.
    /// </summary>
    private void GetOneReward(int _index, RewardSchedule _schedule)
    {
        ServerLoading.instance.Show();

        if (_index == 1)//立即获取
        {
            C2SManager.m_pIns.AcceptDailyTaskAward( _schedule.reward.id.ToString(),
                                            delegate(string[] str)
                                            {
                                                ServerLoading.instance.Hidden();
                                                Send_NormalAwardInfoToServer_Success(_schedule, str);
                                            }, delegate(string[] str)
                                            {
                                                ServerLoading.instance.Hidden();
                                            });
        }
        else
        {
            if (_schedule.reward.getRewardType == GET_DATA_INFO_TYPE.SystemAward_UpdateVersion)
            {
                C2SManager.m_pIns.AcceptSystemAward(_schedule.reward.id.ToString(),
                                                delegate(string[] str)
                                                {
                                                    ServerLoading.instance.Hidden();
                                                    Send_NormalAwardInfoToServer_Success(_schedule, str);
                                                }, delegate(string[] str)
                                                {
                                                    ServerLoading.instance.Hidden();
                                                });
            }
            else
            {
                C2SManager.m_pIns.AcceptAward( _schedule.reward.id.ToString(),
                                                 delegate(string[] str)
                                                 {
                                                     ServerLoading.instance.Hidden();
                                                     Send_NormalAwardInfoToServer_Success(_schedule, str);
                                                 }, delegate(string[] str)
                                                 {
                                                     ServerLoading.instance.Hidden();
                                                 });
            }
        }
    }

    /// <summary>
    /// Finds the first list entry with the same id as destReward. With no match it returns a new
    /// RewardBase instead of null, so the Remove calls that use it get an object that was not taken
    /// from the list.
    /// </summary>
    private RewardBase GetReward(List<RewardBase> rewardLst, RewardBase destReward)
    {
        foreach (RewardBase reward in rewardLst)
        {
            if (destReward.id == reward.id)
            {
                return reward;
            }
        }
        return new RewardBase();
    }


    #endregion

    #region Event Handlers

    /// <summary>
    /// Applies a confirmed claim locally, in this order: play the sound, add currencies from
    /// rewardMap, and add any energy card weapons parsed from the server reply. It then refreshes
    /// the menu header, removes the claimed entry from GameRunningData and opens the popup. Last it
    /// rebuilds the tab and badges, so the removal comes before UpdateCurSelectData refreshes
    /// RewardManager's schedule and rebuilds the list.
    /// </summary>
    private void Send_NormalAwardInfoToServer_Success(RewardSchedule _schedule, string[] _energyInfo)
    {
        SoundController.m_pIns.PlaySoundByNameSolo("GainGems");

        //解析
        bool hadEnergyCard = false;
        foreach (KeyValuePair<string, int> tempPair in _schedule.reward.rewardMap)
        {
            if (tempPair.Key.Equals("1")) // AP
            {
                // The AP entry does not add its value: fatigue is set to the cap for the player's
                // level, e.g. fatigue 12 with a cap of 60 becomes 60.
                GameRunningData.m_pIns.userInfo.fatigue = GameConstant.GetAP_UpperLimit(GameRunningData.m_pIns.userInfo.level);
            }
            else if (tempPair.Key.Equals("2")) //金币
            {
                GameRunningData.m_pIns.userInfo.gold += tempPair.Value;
            }
            else if (tempPair.Key.Equals("3")) //友情点
            {
                GameRunningData.m_pIns.userInfo.friendPoint += tempPair.Value;
            }
            else if (tempPair.Key.Equals("4")) //钻石
            {
                GameRunningData.m_pIns.userInfo.gem += tempPair.Value;
            }
            else if (tempPair.Key.StartsWith("00")) //能量卡
            {
                hadEnergyCard = true;
            }
        }

        // Parsed only when the map held an energy card key. _energyInfo[0] is split on '|', and
        // its second part must exist and is split on ';'. In each non-empty entry the first comma
        // field, after its first 6 characters, is parsed as the int card ID. The second field,
        // after its first 9 characters, is the weapon name. Each card is created by WeaponFactory
        // and added under that ID to both ScrollListManager and package.weapons.
        if (hadEnergyCard)
        {
            string[] commandState = _energyInfo[0].Split('|');
            string[] weaponRelate = commandState[1].Split(';');

            for (int i = 0; i < weaponRelate.Length; ++i)
            {
                if (weaponRelate[i].Length > 0)
                {
                    int cardID = int.Parse(weaponRelate[i].Split(',')[0].Substring(6));
                    string cardName = weaponRelate[i].Split(',')[1].Substring(9);
                    Weapon newCard = WeaponFactory.Instance().CreateWeapon(cardName);
                    ScrollListManager.instance.AddWeapon(cardID, newCard);
                    GameRunningData.m_pIns.package.weapons.Add(cardID, newCard);
                }
            }
        }
        UIMenuControl.singleton.RefreshUserInfoData();

        //移除所有状态信息
        switch (_schedule.reward.bigAwardType)
        {
            // Achievement and activity claims remove only the matching entry from the list under
            // their getRewardType, and the lookup expects that key to be present.
            case AwardInfoType.Achievement:
                List<RewardBase> achievementAwardList = GameRunningData.m_pIns.AchievementAwardInfoDic[_schedule.reward.getRewardType];
                RewardBase rb1 = GetReward(achievementAwardList, _schedule.reward);
                GameRunningData.m_pIns.AchievementAwardInfoDic[_schedule.reward.getRewardType].Remove(rb1);
                break;
            case AwardInfoType.Activity:
                List<RewardBase> activityAwardList = GameRunningData.m_pIns.ActivityAwardInfoDic[_schedule.reward.getRewardType];
                RewardBase rb2 = GetReward(activityAwardList, _schedule.reward);
                GameRunningData.m_pIns.ActivityAwardInfoDic[_schedule.reward.getRewardType].Remove(rb2);
                break;

            case AwardInfoType.System:
                // First-charge drops its whole key, and version-update removes one entry as above.
                // Other system reward types leave the dictionary unchanged.
                if (_schedule.reward.getRewardType == GET_DATA_INFO_TYPE.SystemAward_FirstCharge)
                {
                    GameRunningData.m_pIns.SystemAwardInfoDic.Remove(GET_DATA_INFO_TYPE.SystemAward_FirstCharge);
                }
                else if (_schedule.reward.getRewardType == GET_DATA_INFO_TYPE.SystemAward_UpdateVersion)
                {
                    List<RewardBase> systemAwardList = GameRunningData.m_pIns.SystemAwardInfoDic[_schedule.reward.getRewardType];
                    RewardBase rb3 = GetReward(systemAwardList, _schedule.reward);
                    GameRunningData.m_pIns.SystemAwardInfoDic[_schedule.reward.getRewardType].Remove(rb3);
                }
                break;
            case AwardInfoType.Daily:
                // Daily claims remove the reward's getRewardType key from the daily dictionary.
                GameRunningData.m_pIns.DailyAwardInfoDic.Remove(_schedule.reward.getRewardType);
                break;
        }
        // A map holding only key "1" skips the popup; AP together with any other key still opens
        // it.
        if (_schedule.reward.rewardMap.Count == 1 && _schedule.reward.rewardMap.ContainsKey("1"))
        {
            
        }
        else
        {
            InitPopDialog(_schedule);
        }
       
        // Rebuilds only the claimed category's list, then recounts all badges and tips.
        UpdateCurSelectData(_schedule.reward.bigAwardType);
        RefreshComAwardCount();
    }

    private void Send_NormalAwardInfoToServer_Failed(params string[] str)
    {
    }

    private void UpdateCurSelectData(AwardInfoType _type)
    {
        switch (_type)
        {
            case AwardInfoType.Achievement:
                RewardManager.singleton.RefreshAchievementAwardSchedule();
                StartListBuild(RewardManager.singleton.achievementAwardScheduleState, achievementRewardScrollist);
                break;
            case AwardInfoType.Activity:
                RewardManager.singleton.RefreshActivityAwardSchedule();
                StartListBuild(RewardManager.singleton.activityAwardScheduleState, activityRewardScrollist);
                break;
            case AwardInfoType.Daily:
                RewardManager.singleton.RefreshDailyAwardSchedule();
                StartListBuild(RewardManager.singleton.dailyAwardScheduleState, dailyRewardScrollist);
                break;
            case AwardInfoType.System:
                RewardManager.singleton.RefreshSystemAwardSchedule();
                StartListBuild(RewardManager.singleton.systemAwardScheduleState, systemRewardScrollist);
                break;
        }
    }

    /// <summary>
    /// Keeps one tracked build per list: a build still stored for this list is stopped before the
    /// replacement is started and stored under the same key. The replacement begins with ClearList.
    /// </summary>
    private void StartListBuild(Dictionary<REWARD_STATE, List<RewardSchedule>> _stateDic, UIScrollList _scrollist)
    {
        Coroutine running;
        if (listBuildRoutines.TryGetValue(_scrollist, out running) && running != null)
        {
            StopCoroutine(running);
        }
        listBuildRoutines[_scrollist] = StartCoroutine(GetScrollistListData(_stateDic, _scrollist));
    }

    private void InitPopDialog(RewardSchedule _schedule)
    {
        // Shows the result popup before its frames are laid out for the claimed reward.
        popDialogPanel.SetActive(true);
        SetPopupAwardFrameType(_schedule);
    }

    //计算奖励数目 然后设置弹窗的奖励位置
    private void SetPopupAwardFrameType(RewardSchedule _schedule)
    {
        Dictionary<string, int> awardInfoDic = _schedule.reward.rewardMap;

        List<GameObject> frameLst = new List<GameObject>();

        // Every frame is hidden and the stage-limit text cleared first, so nothing from the
        // previous popup stays visible.
        obj_Gem.SetActive(false);
        obj_Coin.SetActive(false);
        obj_FriendPoint.SetActive(false);
        obj_Weapons.SetActive(false);
        obj_EnergyCard.SetActive(false);
        title_LimitStageTimes.Text = string.Empty;

        int energyCardCount = 0;
        int weaponCount = 0;

        frameLst.Clear();
        // Frames are collected in the order the map enumerates. Key "1" adds no frame, and key "5"
        // only sets the limit text with its value in place of "x". Keys starting with "00" add to
        // the energy card count, and any other unmatched key adds to the weapon count.
        foreach (KeyValuePair<string, int> pair in awardInfoDic)
        {
            if (pair.Key == "1")
            {
                continue;
            }
            else if (pair.Key == "2")
            {
                frameLst.Add(obj_Coin);
                title_Coin.Text = "x" + pair.Value;
            }
            else if (pair.Key == "3")
            {
                frameLst.Add(obj_FriendPoint);
                title_FriendPoint.Text = "x" + pair.Value;
            }
            else if (pair.Key == "4")
            {
                frameLst.Add(obj_Gem);
                title_Gem.Text = "x" + pair.Value;
            }
            else if (pair.Key == "5")
            {
                title_LimitStageTimes.Text = GlobalText.SystemAward_FirstCharge_LimitTimes.Replace("x", pair.Value.ToString());
            }
            else if (pair.Key.StartsWith("00"))
            {
                energyCardCount += pair.Value;
            }
            else
            {
                weaponCount += pair.Value;
            }
        }

        // Energy cards and weapons are summed across all their keys, and each is appended after
        // the loop as a single frame.
        if (energyCardCount != 0)
        {
            frameLst.Add(obj_EnergyCard);
            title_EnergyCards.Text = "x" + energyCardCount;
        }

        if (weaponCount != 0)
        {
            frameLst.Add(obj_Weapons);
            title_Weapons.Text = "x" + weaponCount;
        }

        // Layout by frame count: one frame at x -20, two at -70 and 50, three spaced 126 apart,
        // four at fixed offsets. Example: coin 100, gem 5 and two energy card keys of 1 each give
        // three frames at -126, 0 and 126, with the energy card frame reading x2. Zero frames,
        // such as a map with only keys "1" and "5", or more than four, reach the error log with
        // every frame hidden.
        if (frameLst.Count == 1)
        {
            frameLst[0].SetActive(true);
            frameLst[0].transform.localPosition = new Vector3(-20f, 0, 0);
            return;
        }
        if (frameLst.Count == 2)
        {
            frameLst[0].SetActive(true);
            frameLst[0].transform.localPosition = new Vector3(-70f, 0, 0);
            frameLst[1].SetActive(true);
            frameLst[1].transform.localPosition = new Vector3(50f, 0, 0);
            return;
        }
        if (frameLst.Count == 3)
        {
            for (int i = 0; i < frameLst.Count; ++i)
            {
                frameLst[i].SetActive(true);
                frameLst[i].transform.localPosition = new Vector3(-126f + 126f * i, 0, 0);
            }
            return;
        }
        if (frameLst.Count == 4)
        {
            for (int i = 0; i < frameLst.Count; ++i)
            {
                frameLst[i].SetActive(true);
            }
            frameLst[0].transform.localPosition = new Vector3(-175f, 0, 0);
            frameLst[1].transform.localPosition = new Vector3(-75f, 0, 0);
            frameLst[2].transform.localPosition = new Vector3(-35f, 0, 0);
            frameLst[3].transform.localPosition = new Vector3(155f, 0, 0);
            return;
        }
        Debug.LogError("Error");
    } 

    #endregion

    #region ButtonAction

    /// <summary>
    /// Closes the whole panel and returns to the stage menu: the award position is restored and the
    /// stage award button is shown again.
    /// </summary>
    void Invoke_Back()
    {
        obj_RewardParent.SetActive(false);
        SoundController.m_pIns.PlaySoundByName("Back");
        UIMenuControl.singleton.RestoreAwardSystemPos();
        UIMenu_Stage.singleton.obj_AwardBtn.SetActive(true);
    }

    /// <summary>
    /// Closes the result popup and refreshes the menu's total award count. Then, for each energy
    /// card key in the last claimed reward, it opens a package-full notice when package.weapons has
    /// reached the limit for the player's level and bagEnlageTimes. The weapons were already added
    /// on success, and DialogManager.Init is called once per such key.
    /// </summary>
    void Invoke_CloseReward()
    {
        popDialogPanel.SetActive(false);
        SoundController.m_pIns.PlaySoundByName("Select");
        UIMenuControl.singleton.RefreshAwardCounts(RewardManager.singleton.GetTotalAwardCounts());

        foreach (KeyValuePair<string, int> pair in thisRewardSchedule.reward.rewardMap) {
            if (pair.Key.StartsWith("00") && GameRunningData.m_pIns.package.weapons.Count >= GameConstant.GetPackage_UpperLimit(GameRunningData.m_pIns.userInfo.level,GameRunningData.m_pIns.userInfo.bagEnlageTimes)) {
                DialogManager.instance.Init(GlobalText.Reward_TipHead,GlobalText.Package_UpperLimit_Content, null);
            }
        }
    }

    /// <summary>
    /// Tab handlers share one pattern: hide all four lists, show this tab's list, play the select
    /// sound, and colour the selected tab's label white and the rest dark red (0.478, 0, 0). They
    /// do not rebuild data, so each list keeps what its last build put in it.
    /// </summary>
    void Invoke_DailyAward()
    {
        HideAllScrollist();
        dailyRewardScrollist.gameObject.SetActive(true);
        SoundController.m_pIns.PlaySoundByName("Select");
        //SetColor
        colorName_Daily.SetColor(new Color(1, 1, 1));
        colorName_Success.SetColor(new Color(0.47843137f, 0, 0));
        colorName_Event.SetColor(new Color(0.47843137f, 0, 0));
        colorName_System.SetColor(new Color(0.47843137f, 0, 0));
    }

    void Invoke_SystemAward()
    {
        HideAllScrollist();
        systemRewardScrollist.gameObject.SetActive(true);
        SoundController.m_pIns.PlaySoundByName("Select");
        //SetColor
        colorName_Daily.SetColor(new Color(0.47843137f, 0, 0));
        colorName_Success.SetColor(new Color(0.47843137f, 0, 0));
        colorName_Event.SetColor(new Color(0.47843137f, 0, 0));
        colorName_System.SetColor(new Color(1, 1, 1));
    }

    void Invoke_AchievementAward()
    {
        HideAllScrollist();
        achievementRewardScrollist.gameObject.SetActive(true);
        SoundController.m_pIns.PlaySoundByName("Select");
        //SetColor
        colorName_Daily.SetColor(new Color(0.47843137f, 0, 0));
        colorName_Success.SetColor(new Color(1, 1, 1));
        colorName_Event.SetColor(new Color(0.47843137f, 0, 0));
        colorName_System.SetColor(new Color(0.47843137f, 0, 0));
    }

    void Invoke_ActivityAward()
    {
        HideAllScrollist();
        activityRewardScrollist.gameObject.SetActive(true);
        SoundController.m_pIns.PlaySoundByName("Select");
        //SetColor
        colorName_Daily.SetColor(new Color(0.47843137f, 0, 0));
        colorName_Success.SetColor(new Color(0.47843137f, 0, 0));
        colorName_Event.SetColor(new Color(1, 1, 1));
        colorName_System.SetColor(new Color(0.47843137f, 0, 0));
    }

    /// <summary>
    /// Called before each tab switch, so afterwards only the chosen list is visible.
    /// </summary>
    private void HideAllScrollist()
    {
        dailyRewardScrollist.gameObject.SetActive(false);
        systemRewardScrollist.gameObject.SetActive(false);
        achievementRewardScrollist.gameObject.SetActive(false);
        activityRewardScrollist.gameObject.SetActive(false);
    }
    #endregion
}
