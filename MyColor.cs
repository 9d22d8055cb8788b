using UnityEngine;

/// <summary>
/// Tints for a weapon's colour parts (WeaponManager.ChangeStyle), one per WEAPON_COLOR.
/// </summary>
public class MyColor
{
	public static Color RED = new Color(1f, 0.3f, 0.3f);
	public static Color GREEN = new Color(0.3f, 1f, 0.3f);
	public static Color BLUE = new Color(0.3f, 0.5f, 1f);
}
