/// <summary>
/// Two values, MyFriend at 0 as the default and FriendRequest at 1.
/// </summary>
public enum WayToWeaponInfo
{
    MyFriend,
    FriendRequest,
}
