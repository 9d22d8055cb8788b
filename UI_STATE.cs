/// <summary>
/// Sixteen top-level UI states, with None at 0 as the default.
/// </summary>
public enum UI_STATE
{
    None,
    Loading,
    ServerSync,
    Shop,
    Battle,
    Result,
    StageSelect,
    Equip,
    Upgrade,
    Sell,
    Package,
    Skill,
    Lottery,
    Social,
    Other,
    Option,
}
