using UnityEngine;

/// <summary>
/// 扭蛋方式
/// </summary>
public enum EggWay
{
    /// <summary>
    /// No values are given, so the order sets each number.
    /// </summary>
    FriendValue,
    Gem
}

/// <summary>
/// 扭蛋类型
/// </summary>
public enum EggType
{
    /// <summary>
    /// One and ten draws for each payment method.
    /// </summary>
    FriendValues_One,
    FriendValues_Ten,
    Gems_One,
    Gems_Ten
}
