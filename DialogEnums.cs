/// <summary>
/// Enumerations for dialog presentation: backgrounds, content display, faces, map backdrops, NPC
/// expression, placement and state, self animation, display place and structure, trigger events and
/// dialog kinds. Most number from 0 by position. The map and NPC-expression types reserve -1 for
/// none, and trigger events use explicit grouped codes.
/// </summary>
public enum DialogBG_Type
{
    BG_None,
}

public enum DialogContentShow_Type
{
    ContentShoe_All,
    ContentShow_Single,
}

public enum DialogLovelyFace
{
    Face_None,
    Face_Laugh,
    Face_Cry,
}

public enum DialogMapBG_Type
{
    Map_None = -1,
    /// <summary>
    /// Pinning Map_City to 0 keeps the real maps at 0 to 4, with none outside that range at -1.
    /// </summary>
    Map_City = 0,
    Map_Chemical,
    Map_Forest,
    Map_Gate,
    Map_Mask,
}

public enum DialogNPCExpression_Type
{
    None = -1,
    Normal = 0,
    Angry,
    Sad,
}

public enum DialogNPCPlace_Type
{
    Place_None,
    Place_Left,
    Place_Middle,
    Place_Right,
}

public enum DialogNPCState_Type
{
    State_None,
    State_Shake,
}

public enum DialogSelfAnim_Type
{
    Anim_None,
    Anim_Top_To,
    Anim_Bottom_To,
    Anim_Left_To,
    Anim_Right_To,
    Anim_To_Top,
    Anim_To_Bottom,
    Anim_To_Left,
    Anim_To_Right,
}

public enum DialogSelfDisplyPlace_Type
{
    Place_None,
    Place_Top,
    Place_Middle,
    Place_Bottom,
}

public enum DialogSelfStructure_Type
{
    Stru_One,
    Stru_Two,
    Stru_Three,
}

/// <summary>
/// Codes are grouped by hundreds and thousands, such as 100s for strengthening, 200 for the gem
/// lottery and 1000s in battle, so a new member needs an explicit unused value.
/// </summary>
public enum DialogTriggerEvent_Type
{
    None = 0,
    StartGame = 1,
    Lottery_FriendValue = 2,
    EquipBtn = 3,
    BattleBtn = 4,
    StartFriendAssit = 5,
    StrengthBtn = 6,

    Strength_BaseSelect = 100,
    Strength_ItemSelect = 101,
    Strength_End = 102,

    Lottery_Gem = 200,

    GoIntoBattleScene = 1000,
    ClickScreenAnim = 1001,
    ContinueGame = 1002,
    InputName = 1003,
    IntoStoryScene = 1004,

    AngryValue = 1101,
    Skill = 1201,
    Box = 1301,

    AttributeRestrain = 1500,

    ChangeGun = 1600,
    GunTips = 1601,
    NextWave = 1602,
    UpgradeLevelTip = 1603,

    NinthStageFail = 1701,

    WeaponSkill_TipProUP_First = 2000,
    WeaponSkill_TipProUP_Second = 2001,

    EvolutionTutorial_OneKeyBtn = 3000,
    EvolutionTutorial_StartBtn = 3001,

    NuclearBomb_End = 4001,
}

public enum EveryKindDialog_Type
{
    GuideDialog,
}
