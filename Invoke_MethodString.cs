/// <summary>
/// Names of handler methods called by SendMessage.
/// </summary>
public class Invoke_MethodString
{
	// Handler on UIMenu_StageControl (UIMenu_Stage) for a picked helper's weapon.
	public const string Invoke_ClickFriend = "Invoke_SelectFriendWeapon";
}
