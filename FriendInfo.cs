/// <summary>
/// A friend, stranger or helper as the server lists them, with the weapon they lend.
/// </summary>
public class FriendInfo
{
	public string friendId;
	public string name;
	public int level;
	public string lastLoginTime;
	//1 好友, 0 陌生人
	public int isFriend;
	public LansquenetType lansquenetType;
	public string weaponId;
	public Weapon weapon;
}
