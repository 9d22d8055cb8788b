/// <summary>
/// None is 0, the five panel states are 1 to 5, and the six Anim_ states are 6 to 11.
/// </summary>
public enum UIGashaponState
{
    None,
    DefaultPanel,
    Prepare_OpenBox,
    Popup_WeaponFrame,
    TotalWeaponFrames,
    WeaponDetail,

    Anim_CloseDoor,
    Anim_BoxLanding,
    Anim_BoxOpening,
    Anim_ScreenWhite,
    Anim_AppearWeapon,
    Anim_DisappearWeapon
}
