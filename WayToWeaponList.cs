/// <summary>
/// None is 0 and Stage_FriendSelect is 1, then the eight Equip_ values are 2 to 9, Gashapon is 10,
/// and the three Social_ values are 11 to 13.
/// </summary>
public enum WayToWeaponList
{
    None,

    Stage_FriendSelect,

    Equip_CurEquipment,
    Equip_Strength_Base,
    Equip_Strength_Item,
    Equip_Evolution,
    Equip_Sell,
    Equip_Package,
    Equip_WeaponSkill_Base,
    Equip_WeaponSkill_Item,

    Gashapon,

    Social_MyFriend,
    Social_SearchFriend,
    Social_FriendRequset
}
