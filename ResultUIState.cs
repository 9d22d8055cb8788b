/*
 * States of the result screen, explicitly numbered 0 to 16 in the order shown, from None to
 * WaitTouch.
 */
using UnityEngine;



/// <summary>
/// UI状态枚举
/// </summary>
public enum ResultUIState
{
    None = 0,

    Victory = 1,
    GameOver = 2,

    Reward = 3,
    RewardClick = 4,

    GainEXP = 5,
    LevelUp = 6,
    UnlockSkill = 7,

    GainCoins = 8,
    ComboBonus = 9,
    AddCoinsToPackage = 10,

    OpenBox = 11,
    BoxCoins = 12,

    GetGem = 13,

    AddFriend = 14,
    Shop = 15,

    WaitTouch = 16
}
