/// <summary>
/// None is 0 and the default, the four Root_ states are 1 to 4, and SearchInfo and WeaponInfo are 5
/// and 6.
/// </summary>
public enum SocialUIState
{
    None,
    Root_Main,
    Root_MyFriend,
    Root_SearchFriend,
    Root_FriendRequest,
    SearchInfo,
    WeaponInfo

}
