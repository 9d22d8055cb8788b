/*
 * States and buttons of the map and stage-select screens.
 */
using UnityEngine;


/// <summary>
/// UI状态枚举
/// </summary>
public enum MapUIState
{
    None = 0,

    StageSelect_Normal = 1,
    StageSelect_Event = 2,

    SubStageSelect = 3,
    SubStageSelect_Event = 4,

    MessageBox_RecoverAP = 5,
    MessageBox_BuyGems = 6,
    Shop = 7,
    MessageBox_QuitGame = 8,
    MessageBox_Daily = 9,
    MessageBox_Error = 10,
	Tips_Loading = 11,
	
	DetailInfo = 12,
    FriendSelect = 13,    

    /// <summary>
    /// Values stop being explicit after FriendSelect = 13, so Confirm_Inquire is 14, Confirming 15
    /// and LoadingGameScene 16.
    /// </summary>
    Confirm_Inquire,
    Confirming,
    LoadingGameScene,
}

/// <summary>
/// UI按钮枚举
/// </summary>
public enum MapUIButton
{
    NormalOrEvent = 0,
    StageNormal = 1,
    StageEvent = 2,
    StageSub = 3,
    Yes = 4,
    No = 5,
    Confirm = 6,
    Back = 7,
    Friend = 8,
    Start = 9,
    AndroidSystem_BackKey = 10,
    Loading = 11,
    Info = 12,
}
