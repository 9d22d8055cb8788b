/*
 * States and buttons of the equipment screens.
 */
using UnityEngine;


/// <summary>
/// UI状态枚举
/// </summary>
public enum EquipUIState
{
    None = 0,

    Equip = 1,
    State_Equipment = 2,
    State_Strength = 3,
    State_StrengthSelect = 4,
    State_Evolution = 5,
    State_Sell = 6,
    /// <summary>
    /// Values become implicit after State_Sell = 6: State_Package is 7, State_WeaponSkill 8 and
    /// DetailInfo 9.
    /// </summary>
    State_Package,
    State_WeaponSkill,

    DetailInfo,
}

/// <summary>
/// UI按钮枚举
/// </summary>
public enum EquipUIButton
{
    Equipment = 0,
    Strength = 1,
    StrengthSelect = 2,
    Evolution_Selected = 3,
    Evolution = 4,
    Sell = 5,
    Package = 6,
    Skill = 7,
    Back = 8,
    Info = 9,
    Weapon = 10,
    SelectWeapon = 11,
    Locked = 12,
}
