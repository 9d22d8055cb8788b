/*
 * Codes for award data requests, grouped by award kind in value ranges rather than by declaration
 * order.
 */
using UnityEngine;

/// <summary>
/// 获取数据的类型
/// </summary>
public enum GET_DATA_INFO_TYPE
{
    /// <summary>
    /// NONE = 0 sits outside every group.
    /// </summary>
    NONE = 0,

    /// <summary>
    /// Daily tasks use four-digit codes 1101 to 1116, one per task.
    /// </summary>
    DailyAward_Task_CompleteAnyStage = 1101,
    DailyAward_Task_CompleteNormalStage = 1102,
    DailyAward_Task_CompleteActivityStage = 1103,
    DailyAward_Task_StrengthWeapon_FireAttribute = 1104,
    DailyAward_Task_StrengthWeapon_BlueAttribute = 1105,
    DailyAward_Task_StrengthWeapon_GreenAttribute = 1106,
    DailyAward_Task_StrengthWeapon_3Star = 1107,
    DailyAward_Task_StrengthWeapon_4Star = 1108,
    DailyAward_Task_StrengthWeapon_5Star = 1109,
    DailyAward_Task_FriendPointLottery = 1110,
    DailyAward_Task_GemLottery = 1111,
    DailyAward_Task_SellOneWeapon_Fire = 1112,
    DailyAward_Task_SellOneWeapon_Blue = 1113,
    DailyAward_Task_SellOneWeapon_Green = 1114,
    DailyAward_Task_KillZombies = 1115,
    DailyAward_Task_InvitedByOthers = 1116,

    /// <summary>
    /// Achievement codes run 21–26, activity codes 31–34 and system codes 41–43, so the tens digit
    /// separates these three groups.
    /// </summary>
    AchievementAward_PlayerLevel = 21,
    AchievementAward_WeaponLevel = 22,
    AchievementAward_WeaponLevel_Complete = 23,
    AchievementAward_WeaponStar = 24,
    AchievementAward_Chapter = 25,
    AchievementAward_Area = 26,

    ActivityAward_RestoreAP = 31,
    ActivityAward_SignIn = 32,
    ActivityAward_TotalThreeDays = 33,
    ActivityAward_LimitOpen = 34,

    SystemAward_UpdateVersion = 41,
    SystemAward_Festival = 42,
    SystemAward_FirstCharge = 43,
}
