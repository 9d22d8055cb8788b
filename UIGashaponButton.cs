/// <summary>
/// Eight gashapon-screen button values, from LotteryDraw at 0 through CardBox at 7.
/// </summary>
public enum UIGashaponButton
{
    LotteryDraw,
    OpenBox,
    ClickScreen,
    ShakeScreen,
    Skip,
    Back,
    DetailInfo,
    CardBox
}
