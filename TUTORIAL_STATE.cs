/// <summary>
/// Nineteen tutorial steps, numbered in order from WELCOM at 0 through END_03 at 18.
/// </summary>
public enum TUTORIAL_STATE
{
    WELCOM = 0,
    IM_ASSISTANT,
    TOUCH,
    MAGIC,
    MANA,
    GAMESPEED_01,
    GAMESPEED_02,
    WATCH,
    PICK,
    BABBIE,
    ALTHOUGH,
    WOW,
    NAME,
    LV,
    ACHIVMENT,
    START,
    END_01,
    END_02,
    END_03,
}
