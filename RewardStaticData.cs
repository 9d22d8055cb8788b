/*
 * Holds reward-definition dictionaries keyed by GET_DATA_INFO_TYPE, and builds them through
 * DataInfo methods that allocate a new dictionary on every call. ActivityAwardDataInfo fills its
 * dictionary with a single RestoreAP reward. GetRewardInfoMap and GetSingleRewardInfo read the
 * localAllRewardInfoDic map. GetSingleton creates the instance on its first call and returns that
 * same instance afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public class RewardStaticData : MonoBehaviour
{

    private static RewardStaticData singleton;

    public Dictionary<GET_DATA_INFO_TYPE, RewardBase> DailyAwardInfoDic;    //每日任务奖励数据

    public Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> AchievementAwardInfoDic;    //成就任务奖励数据

    public Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> ActivityAwardInfoDic;       //活动任务奖励数据

    public Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> SystemAwardInfoDic;         //系统任务奖励数据

    Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> localAllRewardInfoDic; //图鉴

    private int maxRewardLevel = 40;

    private int maxChapter = 19;

    private int maxWeaponLevel = 60;

    public static RewardStaticData GetSingleton()
    {
        if (singleton == null)
        {
            singleton = new RewardStaticData();
        }
        return singleton;
    }

    public Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> GetRewardInfoMap()
    {
        return localAllRewardInfoDic;
    }

    /// <summary>
    /// Scans the list stored under _type and returns the first reward with a matching id, or null
    /// when none matches. A _type absent from the map makes the dictionary indexer throw
    /// KeyNotFoundException.
    /// </summary>
    public RewardBase GetSingleRewardInfo(GET_DATA_INFO_TYPE _type, int _id)
    {
        foreach (var item in localAllRewardInfoDic[_type])
        {
            if (item.id == _id)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 每日任务奖励数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<GET_DATA_INFO_TYPE, RewardBase> DailyAwardDataInfo()
    {
        Dictionary<GET_DATA_INFO_TYPE, RewardBase> tempDic = new Dictionary<GET_DATA_INFO_TYPE, RewardBase>();

        return tempDic;
    }

    /// <summary>
    /// 成就任务奖励数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> AchievementAwardDataInfo()
    {
        Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> tempDic = new Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>>();

        return tempDic;
    }

    /// <summary>
    /// 活动任务奖励数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> ActivityAwardDataInfo()
    {
        Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> tempDic = new Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>>();

        //AP恢复奖励
        List<RewardBase> rewardRestoreAP = new List<RewardBase>();
        // Uses require 1, but RewardManager's RestoreAP path marks such rewards COMPLETE without
        // reading require, until the id appears in TaskAwardGetInfoDic.
        RewardBase singleIndex2 = new RewardBase();
        singleIndex2.id = 3101;
        singleIndex2.require = 1;
        singleIndex2.weight = 40;
        singleIndex2.rewardMap.Add("4", 1);
        singleIndex2.getRewardType = GET_DATA_INFO_TYPE.ActivityAward_RestoreAP;
        singleIndex2.rewardName = GlobalText.Activity_RestoreAP_Name;
        singleIndex2.rewardContent = string.Empty;
        singleIndex2.taskDescript = GlobalText.Activity_RestoreAP_Content;
        singleIndex2.rewardType = REWARD_TYPE.AP;
        singleIndex2.bigAwardType = AwardInfoType.Activity;

        rewardRestoreAP.Add(singleIndex2);

        // Stored under the same type key that RefreshActivityAwardSchedule switches on to pick the
        // RestoreAP path.
        tempDic.Add(GET_DATA_INFO_TYPE.ActivityAward_RestoreAP, rewardRestoreAP);

        return tempDic;
    }

    /// <summary>
    /// 系统任务奖励数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<GET_DATA_INFO_TYPE, RewardBase> SystemAwardDataInfo()
    {
        Dictionary<GET_DATA_INFO_TYPE, RewardBase> tempDic = new Dictionary<GET_DATA_INFO_TYPE, RewardBase>();

        return tempDic;
    }
}
