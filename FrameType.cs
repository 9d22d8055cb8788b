/*
 * Kinds of weapon frame by context, numbered 0 to 4 in declaration order.
 */
using UnityEngine;

/// <summary>
/// 好友类型
/// </summary>
public enum FrameType
{
    Stage_FriendWeapon,
    Social_FriendWeapon,
    PackageWeapon,
    GashaponWeapon,
    SellWeapon
}
