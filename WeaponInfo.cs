/// <summary>
/// What selling a weapon needs to know about it.
/// </summary>
public class WeaponInfo
{
	public int kind;
	public int rarity;
	public int level;
}
