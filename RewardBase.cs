/*
 * Plain data holders for the reward system: RewardBase is one award as built by
 * RewardAnalyseDataSource, DailyTaskBase holds the day's task counters, and PlayerRewardInfoStruct
 * pairs a flag with a map keyed by int. None holds logic beyond setting starting values.
 */
using UnityEngine;
using System.Collections.Generic;

public class RewardBase
{
    public int id;  //No.
    public int weight;
    /// <summary>
    /// Task condition value, parsed as an integer in RewardAnalyseDataSource and put in place of x
    /// in taskDescript.
    /// </summary>
    public float require;
    /// <summary>
    /// Reward key to amount, parsed from content such as "2:500;4:10"; the constructor creates it,
    /// so it is never null after construction.
    /// </summary>
    public Dictionary<string, int> rewardMap;
    public GET_DATA_INFO_TYPE getRewardType;
    /// <summary>
    /// Type of the last recognised key met while parsing, so an award granting several rewards
    /// still holds a single type.
    /// </summary>
    public REWARD_TYPE rewardType;
    public AwardInfoType bigAwardType;
    public string rewardName;
    public string taskDescript;
    public string rewardContent;
    public int preId;
    public string spectifiedCondition;

    public string msgTitle;
    public string msgContent;

    public RewardBase()
    {
        rewardMap = new Dictionary<string, int>();
    }
}

public class DailyTaskBase
{
    public int completeAnyStageTimes;
    public int completeNormalStageTimes;
    public int completeActivityStageTimes;
    public int strength_FireWeapon_Times;
    public int strength_WaterWeapon_Times;
    public int strength_WoodWeapon_Times;
    public int strength_3Star_WeaponTimes;
    public int strength_4Star_WeaponTimes;
    public int strength_5Star_WeaponTimes;
    public int friendPointLotteryTimes;
    public int gemLotteryTimes;
    public int sell_FireWeapon_Times;
    public int sell_WaterWeapon_Times;
    public int sell_WoodWeapon_Times;
    public int killZombieCounts;
    public int invitedCounts;

    /// <summary>
    /// Every counter starts at zero; DailyAwardsCompleteProgress sets only those whose key appears
    /// in the reply.
    /// </summary>
    public DailyTaskBase()
    {
        completeAnyStageTimes = 0;
        completeNormalStageTimes = 0;
        completeActivityStageTimes = 0;
        strength_FireWeapon_Times = 0;
        strength_WaterWeapon_Times = 0;
        strength_WoodWeapon_Times = 0;
        strength_3Star_WeaponTimes = 0;
        strength_4Star_WeaponTimes = 0;
        strength_5Star_WeaponTimes = 0;
        friendPointLotteryTimes = 0;
        gemLotteryTimes = 0;
        sell_FireWeapon_Times = 0;
        sell_WaterWeapon_Times = 0;
        sell_WoodWeapon_Times = 0;
        killZombieCounts = 0;
        invitedCounts = 0;
    }
}

public class PlayerRewardInfoStruct
{
    public bool bGetted;
    public Dictionary<int,bool> gettedMap;

    public PlayerRewardInfoStruct()
    {
        gettedMap = new Dictionary<int, bool>();
    }
}
