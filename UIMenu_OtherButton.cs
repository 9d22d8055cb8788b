/// <summary>
/// Btn_Back is the only value, so it is 0 and also the default.
/// </summary>
public enum UIMenu_OtherButton
{
    Btn_Back
}
