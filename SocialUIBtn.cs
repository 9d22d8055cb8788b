/// <summary>
/// Seven social-screen button values with no None, from Back at 0 to InfoBtn at 6.
/// </summary>
public enum SocialUIBtn
{
    Back,
    FriendDelete,
    MyFriend,
    SearchFriend,
    SearchResult,
    RequestFriend,
    InfoBtn
}
