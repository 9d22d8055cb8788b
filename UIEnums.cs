/// <summary>
/// Assorted UI enumerations, each numbered from 0 in declaration order; reordering changes the
/// integer of every later member.
/// </summary>
public enum AspectType
{
    AT_SCALE,
    AT_MOVE_TOP,
    AT_MOVE_BOTTOM,
    AT_NONE,
}

public enum BackType_Shop
{
    None,
    Weapon,
    Gift,
    Gems,
    DetailInfo,
}

public enum BackWayType
{
    None,
    Package,
    DetailInfo,
    BackToMain,
}

public enum INTERNET_CONNECTION_STATE
{
    CONNECTION_FAILED,
    CONNECTION_SUCCESS,
    CONNECTION_TIMEOUT,
    /// <summary>
    /// CONNECTION_NONE comes last, so it is 3, not 0.
    /// </summary>
    CONNECTION_NONE,
}

public enum LansquenetType
{
    Recruit,
    Veteran_3Star,
    Veteran_4Star,
    SpecialTroop,
    /// <summary>
    /// Unknown is last, value 4.
    /// </summary>
    Unknown,
}

public enum REWARD_STATE
{
    NONE,
    WATCH,
    COMPLETE,
    CONTINUE,
}

public enum REWARD_TYPE
{
    NONE,
    GEM,
    COIN,
    FRIENDVALUE,
    AP,
    Weapon,
    LimitActivityStageTime,
    EnergyCard,
}

public enum STRENGTH_SELECT
{
    NONE,
    SELECT_WEAPON,
    SELECT_ITEM,
}

public enum ScrollList_DragType
{
    horizontal,
    vertical,
}
