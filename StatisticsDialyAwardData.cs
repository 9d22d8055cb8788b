/**
 * 该类在每日任务方面用于统计对外接口的方法
 * 所有对外接口在每日任务中统计完毕后，将刷新
 * 每日任务状态和刷新菜单的奖励数量
 **/

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every counting entry point writes into GameRunningData.m_pIns.taskSchedule. When an entry point
/// passes the gate, it ends by rebuilding RewardManager's daily map, pushing the new total to the
/// menu and saving the counters under one fixed profile key.
/// </summary>
public class StatisticsDialyAwardData : MonoBehaviour
{

    #region 每日奖励统计
    //出售武器接口
    public static void DailyInfo_SellWeapon(List<string> _weaponIndexes)
    {
        if (!IsNeedStatisticsData())
        {
            return;
        }

        foreach (string i in _weaponIndexes)
        {
            //截取ID 2 位判读出售的武器类型，从 0 开始计数
            string weaponType = i.Substring(2, 1);
            switch (weaponType)
            {
                //出售的火属性武器计数
                case "1":
                    GameRunningData.m_pIns.taskSchedule.sell_FireWeapon_Times++;
                    break;
                //出售的水属性武器计数
                case "2":
                    GameRunningData.m_pIns.taskSchedule.sell_WaterWeapon_Times++;
                    break;
                //出售的树属性武器计数
                case "3":
                    GameRunningData.m_pIns.taskSchedule.sell_WoodWeapon_Times++;
                    break;
                default:
                    break;
            }
        }
        // The daily map is rebuilt after all indexes are counted, so several sales in one call
        // trigger a single refresh and save.
        RefreshDailyInfo();
        SaveAwardInfo_Daily();
    }

    //强化武器接口
    public static void DailyInfo_StrengthWeapon(string _upgradeID, int _level)
    {
        //强化武器成就系统计数
        if (GameRunningData.m_pIns.AwardGetInfoDic.ContainsKey(GET_DATA_INFO_TYPE.AchievementAward_WeaponLevel_Complete))
        {
            if (GameRunningData.m_pIns.AwardGetInfoDic[GET_DATA_INFO_TYPE.AchievementAward_WeaponLevel_Complete] < _level)
            {
                GameRunningData.m_pIns.AwardGetInfoDic[GET_DATA_INFO_TYPE.AchievementAward_WeaponLevel_Complete] = _level;
                RewardManager.singleton.RefreshAchievementAwardSchedule();
                //刷新菜单中任务的最新状态
                UIMenuControl.singleton.RefreshAwardCounts(RewardManager.singleton.GetTotalAwardCounts());
            }
        }

        if (!IsNeedStatisticsData())
        {
            return;
        }

        //服务器发送过来的武器属性标记存在 - 注意女神从 2000 为起始计数
        //ID第 3 位标识武器类型，从 0 开始计数
        string weaponTypeAttribute = _upgradeID.Substring(2, 1);
        //ID第 4 位标识武器星级，从 1 开始计数
        string weaponTypeStar = _upgradeID.Substring(3, 1);
        switch (weaponTypeAttribute)
        {
            //火属强化"1"，喷火器"2001"
            case "1":
                GameRunningData.m_pIns.taskSchedule.strength_FireWeapon_Times++;
                break;
            //水属性强化"2"，冰舞蝶"2002"
            case "2":
                GameRunningData.m_pIns.taskSchedule.strength_WaterWeapon_Times++;
                break;
            //树属性强化"3"，神木女"2003"
            case "3":
                GameRunningData.m_pIns.taskSchedule.strength_WoodWeapon_Times++;
                break;
            default:
                break;
        }
        switch (weaponTypeStar)
        {
            //3星强化
            case "3":
                GameRunningData.m_pIns.taskSchedule.strength_3Star_WeaponTimes++;
                break;
            //4星强化
            case "4":
                GameRunningData.m_pIns.taskSchedule.strength_4Star_WeaponTimes++;
                break;
            //5星强化
            case "5":
                GameRunningData.m_pIns.taskSchedule.strength_5Star_WeaponTimes++;
                break;
            default:
                break;
        }

        RefreshDailyInfo();
        SaveAwardInfo_Daily();
    }

    //扭蛋
    public static void DailyInfo_Gashapon(EggType _type, int _counts)
    {
        if (!IsNeedStatisticsData())
        {
            return;
        }
        switch (_type)
        {//扭蛋相关统计
            case EggType.FriendValues_One:
            case EggType.FriendValues_Ten:
                // One and Ten pulls share a counter, and _counts is added exactly as passed.
                GameRunningData.m_pIns.taskSchedule.friendPointLotteryTimes += _counts;
                break;
            case EggType.Gems_One:
            case EggType.Gems_Ten:
                GameRunningData.m_pIns.taskSchedule.gemLotteryTimes += _counts;
                break;
            default:
                break;
        }

        RefreshDailyInfo();
        SaveAwardInfo_Daily();
    }

    //通关
    public static void DailyInfo_Stage(bool _isActivityStage, int _killCounts)
    {
        if (!IsNeedStatisticsData())
        {
            return;
        }

        // Every stage adds to the any-stage count and to exactly one of the activity or normal
        // counts; kills are added whatever the stage type.
        GameRunningData.m_pIns.taskSchedule.completeAnyStageTimes++;

        if (_isActivityStage)
        {
            GameRunningData.m_pIns.taskSchedule.completeActivityStageTimes++;
        }
        else
        {
            GameRunningData.m_pIns.taskSchedule.completeNormalStageTimes++;
        }

        GameRunningData.m_pIns.taskSchedule.killZombieCounts += _killCounts;
        RefreshDailyInfo();
        SaveAwardInfo_Daily();
    }

    /// <summary>
    /// 判定当前每日任务进行中状态是否存在
    /// </summary>
    /// <returns></returns>
    private static bool IsNeedStatisticsData()
    {
        // Counting happens only when tutorialProgress is negative and at least one daily schedule
        // was CONTINUE at the last refresh. Each refresh rebuilds the map, so counting stops once
        // no daily schedule is CONTINUE.
        if (GameRunningData.m_pIns.userInfo.tutorialProgress < 0 &&
            RewardManager.singleton.dailyAwardScheduleState.ContainsKey(REWARD_STATE.CONTINUE)==true)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 刷新每日任务状态和刷新菜单的奖励数量
    /// </summary>
    private static void RefreshDailyInfo()
    {
        RewardManager.singleton.RefreshDailyAwardSchedule();
        UIMenuControl.singleton.RefreshAwardCounts(RewardManager.singleton.GetTotalAwardCounts());
    }

    //存储每日任务信息
    static void SaveAwardInfo_Daily()
    {
        // Save, load and clear all use this profile key, so the three must stay identical for the
        // stored counters to be found.
        EntityTool.Entity2Profile<DailyTaskBase>(GameRunningData.m_pIns.taskSchedule, "DailyAward_Schedule_");
    }

    //获取每日任务信息
    public static void GetAwardInfo_Daily()
    {
        GameRunningData.m_pIns.taskSchedule = EntityTool.Profile2Entity<DailyTaskBase>("DailyAward_Schedule_");
    }

    //清空并存储每日任务信息 - 已完成领取奖励后清除
    public static void ClearAwardInfo_Daily()
    {
        // Replaces the counters with a fresh DailyTaskBase and saves it at once, so a later
        // GetAwardInfo_Daily loads the reset values.
        GameRunningData.m_pIns.taskSchedule = new DailyTaskBase();
        EntityTool.Entity2Profile<DailyTaskBase>(GameRunningData.m_pIns.taskSchedule, "DailyAward_Schedule_");
    }
    #endregion


    //存储成就信息 - 切换账号后由服务器请求
    static void SaveDailyInfo_Achievement()
    {
        //服务器提供，无需保存
    }

}
