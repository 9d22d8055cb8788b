using UnityEngine;

/// <summary>
/// Values start at 1, not 0.
/// </summary>
public enum AwardInfoType
{
    None = 1,
    Daily = 2,         //日常任务
    Achievement = 3,   //成就奖励       
    Activity = 4,      //活动奖励
    System = 5,        //系统奖励
}
