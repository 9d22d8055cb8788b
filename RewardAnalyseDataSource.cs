/*
 * Turns award definitions and player progress, received as JSON sections from the server or as
 * AwardsStruct lists, into RewardBase objects and counters kept in tables on
 * GameRunningData.m_pIns. AnalyseStaticAwardInfo sends the request through C2SManager. On success
 * the reply is cut into six sections, the shared tables are cleared, each non-empty section goes
 * to its own parse method, and RewardManager is told to rebuild its state last. Each parse method
 * passes rows through a GetOneAwardInfo overload, which reads the reward content and builds the
 * display text. Most tables are filled with Dictionary.Add, so a filler may run at most once
 * between clears.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class RewardAnalyseDataSource : MonoBehaviour
{
    /// <summary>
    /// Bundles the award type, display name and task text template stored for each task ID in
    /// TaskIDAwardPair.
    /// </summary>
    private struct TempType
    {
        public GET_DATA_INFO_TYPE getDataInfoType;
        public string awardName;
        public string awardContent;

        public TempType(GET_DATA_INFO_TYPE type, string name, string content)
        {
            this.getDataInfoType = type;
            this.awardName = name;
            this.awardContent = content;
        }
    }

    /// <summary>
    /// Pairs a reward text template with the reward type it sets, for the lookup in the
    /// AwardsStruct overload of GetOneAwardInfo.
    /// </summary>
    private struct TextType
    {
        public string text;
        public REWARD_TYPE type;
        public TextType(string _text, REWARD_TYPE _type)
        {
            text = _text;
            type = _type;
        }
    }

    /// <summary>
    /// Maps each server task ID to the award type, name and task template used for it; 1700 is the
    /// single activity entry.
    /// </summary>
    Dictionary<int, TempType> TaskIDAwardPair = new Dictionary<int, TempType>()
    {
        {1700 , new TempType(GET_DATA_INFO_TYPE.ActivityAward_RestoreAP, GlobalText.Activity_RestoreAP_Name, GlobalText.Activity_RestoreAP_Content)},
        {1600 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_InvitedByOthers, GlobalText.DailyAward_Invited_Name, GlobalText.DailyAward_Invited_Task)},
        {1500 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_KillZombies, GlobalText.DailyAward_KillZombie_Name, GlobalText.DailyAward_KillZombie_Task)},
        {1402 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_SellOneWeapon_Green, GlobalText.DailyAward_Sell_Name, GlobalText.DailyAward_Sell_Green_Task)},
        {1401 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_SellOneWeapon_Blue, GlobalText.DailyAward_Sell_Name, GlobalText.DailyAward_Sell_Blue_Task)},
        {1400 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_SellOneWeapon_Fire, GlobalText.DailyAward_Sell_Name, GlobalText.DailyAward_Sell_Red_Task)},
        {1300 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_GemLottery, GlobalText.DailyAward_GemLottery_Name, GlobalText.DailyAward_GemLottery_Task)},
        {1200 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_FriendPointLottery, GlobalText.DailyAward_FriendPointLottery_Name, GlobalText.DailyAward_FriendPointLottery_Task)},
        {1112 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_StrengthWeapon_5Star, GlobalText.DailyAward_Strength_Name, GlobalText.DailyAward_Strength_5Star_Task)},
        {1111 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_StrengthWeapon_4Star, GlobalText.DailyAward_Strength_Name, GlobalText.DailyAward_Strength_4Star_Task)},
        {1110 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_StrengthWeapon_3Star, GlobalText.DailyAward_Strength_Name, GlobalText.DailyAward_Strength_3Star_Task)},
        {1102 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_StrengthWeapon_GreenAttribute, GlobalText.DailyAward_Strength_Name, GlobalText.DailyAward_Strength_Green_Task)},
        {1101 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_StrengthWeapon_BlueAttribute, GlobalText.DailyAward_Strength_Name, GlobalText.DailyAward_Strength_Blue_Task)},
        {1100 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_StrengthWeapon_FireAttribute, GlobalText.DailyAward_Strength_Name, GlobalText.DailyAward_Strength_Red_Task)},
        {1010 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_CompleteActivityStage, GlobalText.DailyAward_EventStage_Name, GlobalText.DailyAward_EventStage_Task)},
        {1000 , new TempType(GET_DATA_INFO_TYPE.DailyAward_Task_CompleteAnyStage, GlobalText.DailyAward_AnyStage_Name, GlobalText.DailyAward_AnyStage_Task)},
    };

	/// <summary>
	/// Shared instance handed out by GetSingleton; Unity's overloaded null check treats a destroyed
	/// component as null here.
	/// </summary>
	private static RewardAnalyseDataSource singleton = null;
	/// <summary>
	/// Made on a GameObject of its own in the scene that asks; made again once a scene load has
	/// destroyed it.
	/// </summary>
	public static RewardAnalyseDataSource GetSingleton ()
	{
		if(singleton == null)
		{
			singleton = new GameObject ("RewardAnalyseDataSource").AddComponent<RewardAnalyseDataSource> ();
		}

		return singleton;
	}

    /// <summary>
    /// Runs on Awake before any server reply, in every scene that makes this anew; the two tables
    /// it fills are cleared first, as GetConfigAwardInfoSuccess clears them, avoiding duplicate-key
    /// errors.
    /// </summary>
    private void Awake()
    {
        GameRunningData.m_pIns.AchievementAwardInfoDic.Clear();
        GameRunningData.m_pIns.ActivityAwardInfoDic.Clear();
        // Fills the achievement and activity tables from the award list held in GameRunningData's
        // systemAwardsXMLInfo, so they exist before any server reply.
        AnalyseAchievementAward(GameRunningData.m_pIns.systemAwardsXMLInfo.SystemAwardsLst);
    }

    public void AnalyseStaticAwardInfo()
    {
        // Only sends the request; tables are filled later in GetConfigAwardInfoSuccess, or left as
        // they are by GetConfigAwardInfoFailed.
        C2SManager.m_pIns.GetConfigAwardInfo(GetConfigAwardInfoSuccess, GetConfigAwardInfoFailed);
    }

    /// <summary>
    /// Parses the daily task section, a JSON array of objects whose values are all strings; a row
    /// whose TASK_ID is no key of TaskIDAwardPair yields nothing.
    /// </summary>
    public void AnalyseDailyTaskAward(string dailyTaskAwardInfoJson)
    {
        List<Dictionary<string, string>> awardInfo = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(dailyTaskAwardInfoJson);

        List<RewardBase> ActAwardList = new List<RewardBase>();

        foreach (var item in awardInfo)
        {
            // The indexer throws KeyNotFoundException when a row lacks TASK_ID and int.Parse
            // throws on a non-numeric one, which stops this parse midway.
            int taskID = int.Parse(item["TASK_ID"]);

            foreach (KeyValuePair<int, TempType> entry in TaskIDAwardPair)
            {
                // An award is built for every table entry, each time reading the row's TASK_ID,
                // AWARD_CONDITION_VALUE and AWARD_CONTENT, but only the one whose key matches is
                // kept.
                var awardData = GetOneAwardInfo(item, AwardInfoType.Daily, 20, entry.Value.getDataInfoType, entry.Value.awardName, entry.Value.awardContent);       
                // Keys below 1700 are daily tasks; a row goes only to the type whose key is its
                // TASK_ID, and only the 1700 row to the stamina restore.
                if(entry.Key < 1700)
                {
                    if (taskID == entry.Key)
                    {
                        AddDailyAward(entry.Value.getDataInfoType, awardData);
                    }

                }
                else if (taskID == entry.Key)
                {
                    ActAwardList.Add(awardData);
                }
            }
        }

        // Dictionary.Add throws if RestoreAP is already present, so this runs at most once between
        // clears of ActivityAwardInfoDic; with no 1700 row the list is added empty.
        GameRunningData.m_pIns.ActivityAwardInfoDic.Add(GET_DATA_INFO_TYPE.ActivityAward_RestoreAP, ActAwardList);
    }

    /// <summary>
    /// Same split as the JSON overload, reading taskID straight from each AwardsStruct instead of
    /// parsing it from text.
    /// </summary>
    public void AnalyseDailyTaskAward(List<AwardsStruct> awardLst)
    {
        List<RewardBase> ActAwardList = new List<RewardBase>();

        foreach (var item in awardLst)
        {
            foreach (KeyValuePair<int, TempType> entry in TaskIDAwardPair)
            {
                var awardData = GetOneAwardInfo(item, AwardInfoType.Daily, 20, entry.Value.getDataInfoType, entry.Value.awardName, entry.Value.awardContent);
                if (entry.Key < 1700)
                {
                    if (item.taskID == entry.Key)
                    {
                        AddDailyAward(entry.Value.getDataInfoType, awardData);
                    }

                }
                else if (item.taskID == entry.Key)
                {
                    ActAwardList.Add(awardData);
                }
            }
        }

        // The same once-per-clear rule as in the JSON overload applies to this Add.
        GameRunningData.m_pIns.ActivityAwardInfoDic.Add(GET_DATA_INFO_TYPE.ActivityAward_RestoreAP, ActAwardList);
    }


    /// <summary>
    /// Keeps the first award found for each daily type; a later award of the same type is ignored
    /// rather than thrown on, unlike the Add calls elsewhere.
    /// </summary>
    void AddDailyAward(GET_DATA_INFO_TYPE type, RewardBase award)
    {
        if (!GameRunningData.m_pIns.DailyAwardInfoDic.ContainsKey(type))
        {
            GameRunningData.m_pIns.DailyAwardInfoDic.Add(type, award);
        }
    }
    
    /// <summary>
    /// Sorts achievement rows by AWARD_CONDITION_KEY into player level, weapon level and chapter
    /// lists, and EVERY_TOTAL_DAY rows into the activity list, each with its own weight and texts.
    /// </summary>
    public void AnalyseAchievementAward(string AchievementsAwardJson)
    {
        List<Dictionary<string, string>> awardInfo = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(AchievementsAwardJson);

        List<RewardBase> achievementPlayerLv = new List<RewardBase>();
        List<RewardBase> achievementWeaponLv = new List<RewardBase>();
        List<RewardBase> achievementChapter = new List<RewardBase>();
        List<RewardBase> ativitySignIn = new List<RewardBase>();
        List<RewardBase> ativityAddUp = new List<RewardBase>();

        foreach(var item in awardInfo)
        {
            // Each row must hold AWARD_CONDITION_KEY, or the indexer throws KeyNotFoundException.
            if (item["AWARD_CONDITION_KEY"].Equals("PLAYER_LEVEL"))
            {
                RewardBase awardPlayerLv = GetOneAwardInfo(item, AwardInfoType.Achievement, 40, GET_DATA_INFO_TYPE.AchievementAward_PlayerLevel, GlobalText.AchievementAward_PlayerLevel_Name, GlobalText.AchievementAward_PlayerLevel_Task);
                achievementPlayerLv.Add(awardPlayerLv);
            }
            else if (item["AWARD_CONDITION_KEY"].Equals("WEAPON_LEVEL"))
            {
                RewardBase awardWeaponLv = GetOneAwardInfo(item, AwardInfoType.Achievement, 30, GET_DATA_INFO_TYPE.AchievementAward_WeaponLevel, GlobalText.Reward_WeaponLevel_Name, GlobalText.Reward_WeaponLevel_Task);
                achievementWeaponLv.Add(awardWeaponLv);
            }
            else if (item["AWARD_CONDITION_KEY"].Equals("CHAPTER"))
            {
                RewardBase awardChapter = GetOneAwardInfo(item, AwardInfoType.Achievement, 20, GET_DATA_INFO_TYPE.AchievementAward_Chapter, GlobalText.AchievementAward_Chapter_Name, GlobalText.AchievementAward_Chapter_Task);
                achievementChapter.Add(awardChapter);
            }
            else
            {
                // TOTAL_DAY rows are skipped, and any key not named here falls through without
                // producing an award.
                if (item["AWARD_CONDITION_KEY"].Equals("TOTAL_DAY"))
                {
                    continue;
                }
                if (item["AWARD_CONDITION_KEY"].Equals("EVERY_TOTAL_DAY"))
                {
                    RewardBase awardDaliyTotal= GetOneAwardInfo(item, AwardInfoType.Activity, 20, GET_DATA_INFO_TYPE.ActivityAward_TotalThreeDays, GlobalText.ActivityAward_ThreeDays_Name, GlobalText.ActivityAward_ThreeDays_Content);
                    ativityAddUp.Add(awardDaliyTotal);
                }
            }
        }

        // All five lists are added even when empty, so readers find every key; Add throws on a key
        // left from an earlier fill, which is why Awake and GetConfigAwardInfoSuccess clear these
        // tables first.
        GameRunningData.m_pIns.AchievementAwardInfoDic.Add(GET_DATA_INFO_TYPE.AchievementAward_PlayerLevel, achievementPlayerLv);
        GameRunningData.m_pIns.AchievementAwardInfoDic.Add(GET_DATA_INFO_TYPE.AchievementAward_WeaponLevel, achievementWeaponLv);
        GameRunningData.m_pIns.AchievementAwardInfoDic.Add(GET_DATA_INFO_TYPE.AchievementAward_Chapter, achievementChapter);
        GameRunningData.m_pIns.ActivityAwardInfoDic.Add(GET_DATA_INFO_TYPE.ActivityAward_SignIn, ativitySignIn);
        GameRunningData.m_pIns.ActivityAwardInfoDic.Add(GET_DATA_INFO_TYPE.ActivityAward_TotalThreeDays, ativityAddUp);
    }

    /// <summary>
    /// Does the same sorting as the JSON overload, on conditionKey, using the AwardsStruct overload
    /// of GetOneAwardInfo; Awake calls this one.
    /// </summary>
    public void AnalyseAchievementAward(List<AwardsStruct> awardLst)
    {

        List<RewardBase> achievementPlayerLv = new List<RewardBase>();
        List<RewardBase> achievementWeaponLv = new List<RewardBase>();
        List<RewardBase> achievementChapter = new List<RewardBase>();
        List<RewardBase> ativitySignIn = new List<RewardBase>();
        List<RewardBase> ativityAddUp = new List<RewardBase>();

        foreach (var item in awardLst)
        {
            if (item.conditionKey.Equals("PLAYER_LEVEL"))
            {
                RewardBase awardPlayerLv = GetOneAwardInfo(item, AwardInfoType.Achievement, 40, GET_DATA_INFO_TYPE.AchievementAward_PlayerLevel, GlobalText.AchievementAward_PlayerLevel_Name, GlobalText.AchievementAward_PlayerLevel_Task);
                achievementPlayerLv.Add(awardPlayerLv);
            }
            else if (item.conditionKey.Equals("WEAPON_LEVEL"))
            {
                RewardBase awardWeaponLv = GetOneAwardInfo(item, AwardInfoType.Achievement, 30, GET_DATA_INFO_TYPE.AchievementAward_WeaponLevel, GlobalText.Reward_WeaponLevel_Name, GlobalText.Reward_WeaponLevel_Task);
                achievementWeaponLv.Add(awardWeaponLv);
            }
            else if (item.conditionKey.Equals("CHAPTER"))
            {
                RewardBase awardChapter = GetOneAwardInfo(item, AwardInfoType.Achievement, 20, GET_DATA_INFO_TYPE.AchievementAward_Chapter, GlobalText.AchievementAward_Chapter_Name, GlobalText.AchievementAward_Chapter_Task);
                achievementChapter.Add(awardChapter);
            }
            else
            {
                if (item.conditionKey.Equals("TOTAL_DAY"))
                {
                    continue;
                }
                if (item.conditionKey.Equals("EVERY_TOTAL_DAY"))
                {
                    RewardBase awardDaliyTotal = GetOneAwardInfo(item, AwardInfoType.Activity, 20, GET_DATA_INFO_TYPE.ActivityAward_TotalThreeDays, GlobalText.ActivityAward_ThreeDays_Name, GlobalText.ActivityAward_ThreeDays_Content);
                    ativityAddUp.Add(awardDaliyTotal);
                }
            }
        }

        GameRunningData.m_pIns.AchievementAwardInfoDic.Add(GET_DATA_INFO_TYPE.AchievementAward_PlayerLevel, achievementPlayerLv);
        GameRunningData.m_pIns.AchievementAwardInfoDic.Add(GET_DATA_INFO_TYPE.AchievementAward_WeaponLevel, achievementWeaponLv);
        GameRunningData.m_pIns.AchievementAwardInfoDic.Add(GET_DATA_INFO_TYPE.AchievementAward_Chapter, achievementChapter);
        GameRunningData.m_pIns.ActivityAwardInfoDic.Add(GET_DATA_INFO_TYPE.ActivityAward_SignIn, ativitySignIn);
        GameRunningData.m_pIns.ActivityAwardInfoDic.Add(GET_DATA_INFO_TYPE.ActivityAward_TotalThreeDays, ativityAddUp);
    }

    /// <summary>
    /// Reads one JSON object of progress values; each known key fills AwardGetInfoDic under its
    /// award type, and unknown keys are ignored.
    /// </summary>
    private void AchievementAwardGetProgress(string jsonInfo)
    {
        Dictionary<string, string> info = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonInfo);
        var temp = new Dictionary<string, GET_DATA_INFO_TYPE>()
        {
            { "PLAYER_LEVEL_GET_PROGRESS",  GET_DATA_INFO_TYPE.AchievementAward_PlayerLevel},
            { "CHAPTER_GET_PROGRESS", GET_DATA_INFO_TYPE.AchievementAward_Chapter},
            { "WEAPON_LEVEL_GET_PROGRESS",  GET_DATA_INFO_TYPE.AchievementAward_WeaponLevel},
            { "WEAPON_LEVEL_COMPLETE_PROGRESS" ,GET_DATA_INFO_TYPE.AchievementAward_WeaponLevel_Complete},
            { "TOTAL_DAY_GET_PROGRESS", GET_DATA_INFO_TYPE.ActivityAward_SignIn},
            { "TOTAL_DAY_INTERVAL_LASTTIME",  GET_DATA_INFO_TYPE.ActivityAward_TotalThreeDays},
        };

        foreach (var item in info)
        {
            if (temp.ContainsKey(item.Key))
            {
                // The value must parse as an integer; Add throws if the type is already present,
                // so AwardGetInfoDic must be cleared before this runs.
                GameRunningData.m_pIns.AwardGetInfoDic.Add(temp[item.Key], int.Parse(item.Value));
            }
        }
    }

    /// <summary>
    /// Builds a fresh DailyTaskBase from a JSON object of counts; each known key runs its setter,
    /// so missing keys leave their counter at 0 and unknown keys are skipped.
    /// </summary>
    private void DailyAwardsCompleteProgress(string jsonInfo)
    {
        Dictionary<string, string> info = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonInfo);
        DailyTaskBase tempDaily = new DailyTaskBase();
        // The lambdas capture tempDaily, so calling one writes straight into the object that is
        // stored on GameRunningData below.
        var temp = new Dictionary<string, Action<int>>()
        {
        { "FRIEND_LOTTERY_TIMES", v => tempDaily.friendPointLotteryTimes = v},
        { "GEM_LOTTERY_TIMES", v => tempDaily.gemLotteryTimes = v},
        { "FINISH_ANY_LEVEL_TIMES", v => tempDaily.completeAnyStageTimes = v},
        { "FINISH_EVENT_LEVEL_TIMES", v => tempDaily.completeActivityStageTimes = v},
        { "UPDATE_FIRE_WEAPON_TIMES", v => tempDaily.strength_FireWeapon_Times = v},
        { "UPDATE_WATER_WEAPON_TIMES", v => tempDaily.strength_WaterWeapon_Times = v},
        { "UPDATE_WOOD_WEAPON_TIMES", v => tempDaily.strength_WoodWeapon_Times = v},
        { "UPDATE_3_STAR_WEAPON_TIMES", v => tempDaily.strength_3Star_WeaponTimes = v},
        { "UPDATE_4_STAR_WEAPON_TIMES", v => tempDaily.strength_4Star_WeaponTimes = v},
        { "UPDATE_5_STAR_WEAPON_TIMES", v => tempDaily.strength_5Star_WeaponTimes = v},
        { "SELL_FIRE_WEAPON_COUNT", v => tempDaily.sell_FireWeapon_Times = v},
        { "SELL_WATER_WEAPON_COUNT", v => tempDaily.sell_WaterWeapon_Times = v},
        { "SELL_WOOD_WEAPON_COUNT", v => tempDaily.sell_WoodWeapon_Times = v},
        { "KILL_ENEMY_COUNT" , v => tempDaily.killZombieCounts = v},
        { "BE_INVITED_TIMES", v => tempDaily.invitedCounts = v},
        };

        foreach (var item in info)
        {
            if (temp.ContainsKey(item.Key))
            {
                temp[item.Key](int.Parse(item.Value));
            }
        }

        // Replaces the stored counts as a whole rather than merging them into the old object.
        GameRunningData.m_pIns.taskSchedule = tempDaily;
    }

    /// <summary>
    /// Marks claimed daily tasks: each row's TASK_ID goes into TaskAwardGetInfoDic with the value
    /// 1, and rows without one add nothing.
    /// </summary>
    private void DailyAwardsGetProgress(string jsonInfo)
    {
        List<Dictionary<string, string>> info = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(jsonInfo);

        foreach (var item in info)
        {
            foreach (var ent in item)
            {
                if (ent.Key.Equals("TASK_ID"))
                {
                    // The key is the raw string, not a parsed int; a TASK_ID repeated across rows
                    // makes Add throw.
                    GameRunningData.m_pIns.TaskAwardGetInfoDic.Add(ent.Value, 1);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Turns each message row into a system award with weight 50 and empty name and task text;
    /// GetOneAwardInfo reads such rows through its IDMSG branch when they have no TASK_ID.
    /// </summary>
    void MessageAwards(string jsonInfo)
    {
        List<Dictionary<string, string>> info = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(jsonInfo);

        List<RewardBase> normalAward = new List<RewardBase>();

        foreach (var item in info)
        {
            RewardBase award = GetOneAwardInfo(item, AwardInfoType.System, 50, GET_DATA_INFO_TYPE.SystemAward_UpdateVersion, string.Empty, string.Empty);
            normalAward.Add(award);
        }

        // Added once per clear; Add throws if the key already exists.
        GameRunningData.m_pIns.SystemAwardInfoDic.Add(GET_DATA_INFO_TYPE.SystemAward_UpdateVersion, normalAward);
    }

    /// <summary>
    /// Success callback; only the first argument is read. The text after its first '|' is cut at
    /// each "Str:", so index 0 holds what precedes the first marker and indices 1 to 6 are JSON
    /// sections in fixed order: achievement awards, daily task awards, achievement progress, daily
    /// counts, claimed daily tasks and messages.
    /// </summary>
    void GetConfigAwardInfoSuccess(params string[] _info)
    {

        // Hidden first, so the loading view goes away even if parsing below throws.
        ServerLoading.instance.Hidden();

        // Throws IndexOutOfRangeException if the reply holds no '|'; fewer than six "Str:" markers
        // makes a later info[n] throw the same way.
        var str = _info[0].Split('|')[1];
        var info = str.Split(new string[] { "Str:" }, StringSplitOptions.None);

        // All six tables and the day's counts are cleared first: the Analyse methods use
        // Dictionary.Add, which throws on a key that already exists from an earlier load, and a
        // "[]" section fills nothing.
        GameRunningData.m_pIns.AchievementAwardInfoDic.Clear();
        GameRunningData.m_pIns.DailyAwardInfoDic.Clear();
        GameRunningData.m_pIns.ActivityAwardInfoDic.Clear();
        GameRunningData.m_pIns.SystemAwardInfoDic.Clear();
        GameRunningData.m_pIns.AwardGetInfoDic.Clear();
        GameRunningData.m_pIns.TaskAwardGetInfoDic.Clear();
        GameRunningData.m_pIns.taskSchedule = new DailyTaskBase();


        // A section equal to "[]" is skipped and its cleared table stays empty; the match is
        // exact, so any other text is handed to the parser.
        if (!info[1].Equals("[]"))
        {
            AnalyseAchievementAward(info[1]);
        }
        if (!info[2].Equals("[]"))
        {
            AnalyseDailyTaskAward(info[2]);
        }

        if (!info[3].Equals("[]"))
        {
            AchievementAwardGetProgress(info[3]);
        }
        
        if (!info[4].Equals("[]"))
        {
            DailyAwardsCompleteProgress(info[4]);
        }
        
         if (!info[5].Equals("[]"))
        {
            DailyAwardsGetProgress(info[5]);
        }

         if (!info[6].Equals("[]"))
        {
            MessageAwards(info[6]);
        }

        // Runs last, so RewardManager sees every table already filled and the new day counts in
        // place.
        RewardManager.singleton.InitCurAwardState();
    }

    /// <summary>
    /// Builds one RewardBase from a string row. Rows with TASK_ID are task awards read with
    /// AWARD_CONDITION_VALUE and AWARD_CONTENT, rows with IDMSG are messages read with MSGTITLE,
    /// MSGCONTENT and OTHERS, and a row with neither gets no id, requirement or rewards. The
    /// content is a ';'-separated list of key:amount pairs.
    /// </summary>
    RewardBase GetOneAwardInfo(Dictionary<string, string> _info, AwardInfoType _awardType, int _weight, GET_DATA_INFO_TYPE _taskType,string _rewardName, string _taskDescript)
    {
        RewardBase _reward = new RewardBase();
        // Starts as one empty entry so that a row with neither ID key leaves rewardMap empty; the
        // length check below skips that entry.
        string[] specialAward = new string[] { string.Empty };

        if (_info.ContainsKey("TASK_ID"))
        {
           _reward.id = int.Parse(_info["TASK_ID"]);
            // Parsed as int but stored in the float require field, so a value of 10 prints as "10"
            // in taskDescript.
            _reward.require = int.Parse(_info["AWARD_CONDITION_VALUE"]);
            specialAward = _info["AWARD_CONTENT"].Split(';');
        }
        else if (_info.ContainsKey("IDMSG"))
        {
            _reward.id = int.Parse(_info["IDMSG"]);
           _reward.msgTitle = _info["MSGTITLE"];
            _reward.msgContent = _info["MSGCONTENT"];
            specialAward = _info["OTHERS"].Split(';');
        }
       
        _reward.weight = _weight;
        _reward.getRewardType = _taskType;

        foreach (var item in specialAward)
        {
            if (item.Length <= 0)
                continue;
            // Each pair must be key:amount, e.g. "2:500" adds key "2" with 500. A pair with no ':'
            // throws IndexOutOfRangeException, a non-numeric amount throws FormatException, and a
            // key repeated in the string makes Add throw.
            var temp = item.Split(':');
            _reward.rewardMap.Add(temp[0], int.Parse(temp[1]));         
        }

        // Text starts from Award_Content and each reward appends its template with x replaced by
        // the amount: "2:500;4:10" appends the coin text with 500 and the gem text with 10, and
        // rewardType ends as the type of the last key met in rewardMap.
        string content = GlobalText.Award_Content;
        int awardLv1 = 0;
        int awardLv2 = 0;
        int awardLv3 = 0;
        int awardLv4 = 0;
        int awardLv5 = 0;
        foreach (var item in _reward.rewardMap)
        {
            if (item.Key.Equals("1"))
            {
                content += GlobalText.Award_AP.Replace("x", _reward.rewardMap[item.Key].ToString());
                _reward.rewardType = REWARD_TYPE.AP;
            }
            else if (item.Key.Equals("2"))
            {
                content += GlobalText.Award_Coin.Replace("x", _reward.rewardMap[item.Key].ToString());
                _reward.rewardType = REWARD_TYPE.COIN;
            }
            else if(item.Key.Equals("3"))
            {
                content += GlobalText.Award_FriendPoint.Replace("x", _reward.rewardMap[item.Key].ToString());
                _reward.rewardType = REWARD_TYPE.FRIENDVALUE;
            }
            else if (item.Key.Equals("4"))
            {
                content += GlobalText.Award_Gem.Replace("x", _reward.rewardMap[item.Key].ToString());
                _reward.rewardType = REWARD_TYPE.GEM;
            }
            else if (item.Key.StartsWith("00"))
            {
                
                // Keys starting with "00" are energy cards whose fourth character gives the level
                // 1 to 5; Substring throws ArgumentOutOfRangeException for a key shorter than four
                // characters, and other level characters are counted nowhere.
                if (item.Key.Substring(3,1) == "1")
                {
                    awardLv1++;
                }
                else if (item.Key.Substring(3, 1) == "2")
                {
                    awardLv2++;
                }
                else if (item.Key.Substring(3, 1) == "3")
                {
                    awardLv3++;
                }
                else if (item.Key.Substring(3, 1) == "4")
                {
                    awardLv4++;
                }
                else if (item.Key.Substring(3, 1) == "5")
                {
                    awardLv5++;
                }
                // Set for any "00" key, even one whose level is outside 1 to 5.
                _reward.rewardType = REWARD_TYPE.EnergyCard;
            }
        }

        // Only the highest level with any cards is appended, with x as that level and y as its
        // count: two level-3 cards and one level-5 card give the level-5 text with y = 1 and
        // nothing for level 3.
        if (awardLv5 != 0)
        {
            content += GlobalText.Award_Energy.Replace("x", "5").Replace("y", awardLv5.ToString());
        }
        else if (awardLv4 != 0)
        {
            content += GlobalText.Award_Energy.Replace("x", "4").Replace("y", awardLv4.ToString());
        }
        else if (awardLv3 != 0)
        {
            content += GlobalText.Award_Energy.Replace("x", "3").Replace("y", awardLv3.ToString());
        }
        else if (awardLv2 != 0)
        {
            content += GlobalText.Award_Energy.Replace("x", "2").Replace("y", awardLv2.ToString());
        }
        else if (awardLv1 != 0)
        {
            content += GlobalText.Award_Energy.Replace("x", "1").Replace("y", awardLv1.ToString());
        }

       
        _reward.rewardContent = content;
        _reward.bigAwardType = _awardType;
        _reward.rewardName = _rewardName;
        // Replace swaps every x in the template for require, so the template must hold x only as
        // the placeholder; message awards pass an empty template, which stays empty.
        _reward.taskDescript = _taskDescript.Replace("x", _reward.require.ToString());

        return _reward;
    }

    /// <summary>
    /// Gives the same result as the row overload but from an AwardsStruct, which always supplies
    /// taskID, conditionValue and awardContent; energy cards are handled differently, as noted
    /// below.
    /// </summary>
    RewardBase GetOneAwardInfo(AwardsStruct _award, AwardInfoType _awardType, int _weight, GET_DATA_INFO_TYPE _taskType, string _rewardName, string _taskDescript)
    {
        RewardBase _reward = new RewardBase();
        _reward.id = _award.taskID;
        _reward.require = _award.conditionValue;
        // awardContent must not be null, or Split throws.
        string[] specialAward = _award.awardContent.Split(';');

        _reward.weight = _weight;
        _reward.getRewardType = _taskType;

        foreach (var item in specialAward)
        {
            if (item.Length <= 0)
                continue;
            var temp = item.Split(':');
            _reward.rewardMap.Add(temp[0], int.Parse(temp[1]));
        }

        string content = GlobalText.Award_Content;
        // Counts energy cards per level 1 to 5; every level with a nonzero count is appended
        // later, not only the highest as in the row overload.
        Dictionary<int, int> energyCardTimes = new Dictionary<int, int>()
        {
            { 1,0 },
            { 2,0 },
            { 3,0 },
            { 4,0 },
            { 5,0 }
        };

        // Maps the currency keys "1" to "4" to their text template and reward type, doing what the
        // if-chain does in the row overload.
        Dictionary<string, TextType> AwardKeyWord = new Dictionary<string, TextType>()
        {
            {"1",new TextType(GlobalText.Award_AP,REWARD_TYPE.AP)},
            {"2",new TextType(GlobalText.Award_Coin,REWARD_TYPE.COIN)},
            {"3",new TextType(GlobalText.Award_FriendPoint,REWARD_TYPE.FRIENDVALUE)},
            {"4",new TextType(GlobalText.Award_Gem,REWARD_TYPE.GEM)},
        };

        foreach (var item in _reward.rewardMap)
        {
            if(AwardKeyWord.ContainsKey(item.Key))
            {
                content += AwardKeyWord[item.Key].text.Replace("x", _reward.rewardMap[item.Key].ToString());
                _reward.rewardType = AwardKeyWord[item.Key].type;
            }
            else if(item.Key.Length == 6)
            {
                // Any other six-character key counts as an energy card, with its fourth character
                // as level; that character must be a digit or int.Parse throws, and a level
                // outside 1 to 5 is not counted.
                var lv = int.Parse(item.Key.Substring(3, 1));

                if(energyCardTimes.ContainsKey(lv))
                {
                    energyCardTimes[lv]++;
                }

                // Set even for a level outside 1 to 5; a key of any other length leaves rewardType
                // unchanged.
                _reward.rewardType = REWARD_TYPE.EnergyCard;
            }
        }

        // Appends a text for each level that has cards: two level-3 cards and one level-5 card add
        // both the level-3 text with y = 2 and the level-5 text with y = 1.
        foreach(var item in energyCardTimes)
        {
            if (item.Value != 0)
            {
                content += GlobalText.Award_Energy.Replace("x", item.Key.ToString()).Replace("y", item.Value.ToString());
            }
        }

        _reward.rewardContent = content;
        _reward.bigAwardType = _awardType;
        _reward.rewardName = _rewardName;
        _reward.taskDescript = _taskDescript.Replace("x", _reward.require.ToString());

        return _reward;
    }

    /// <summary>
    /// Failure callback: hides the loading view, resets the day counts to zero and shows a
    /// connection error; the award tables keep whatever Awake or an earlier success put in them.
    /// </summary>
    void GetConfigAwardInfoFailed(params string[] _info)
    {
        ServerLoading.instance.Hidden();
        GameRunningData.m_pIns.taskSchedule = new DailyTaskBase();
        DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Connect_Error, null);
    }
}
