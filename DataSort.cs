/*
 * Social_MyFriend is pinned to 0; the other three follow as 1, 2 and 3.
 */
using UnityEngine;

using System.Security;

/// <summary>
/// 数据来源
/// </summary>
public enum DataSort
{
    Social_MyFriend = 0,
    Social_FriendRequest,
    Stage_FriendSelect,
    Package
}
