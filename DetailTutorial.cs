/// <summary>
/// 教学类型解析类
/// </summary>
public enum DetailTutorial
{
    /// <summary>
    /// Members carry no explicit values, so Tutorial_Start_0_Chapter is 0 and
    /// Tutorial_Gems_Gashapon, the fifteenth, is 14; declaration order sets each integer.
    /// </summary>
    Tutorial_Start_0_Chapter,

    Tutorial_ChangeName,

    Tutorial_Attack,

    Tutorial_AngryValue,

    Tutorial_Skill,

    Tutorial_DropBox,

    Tutorial_FriendValue_Gashapon,

    Tutorial_EquipWeapon,

    Tutorial_AttributeRestraint,

    Tutorial_ChangeGun,

    Tutorial_FriendAssistance,

    Tutorial_UpgradeLevel,

    Tutorial_Strengthening,

    Tutorial_Stage4,

    Tutorial_Gems_Gashapon
}
