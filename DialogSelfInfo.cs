/// <summary>
/// How one dialogue line's box behaves: how it leaves, whether a tap moves on, and the screen
/// effects that come with it.
/// </summary>
public class DialogSelfInfo
{
	public DialogSelfAnim_Type dialogDisappearType;
	public bool isTouchScreen;
	public bool screenShowShake;
	public bool screenShowWhite;
}
