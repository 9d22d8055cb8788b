using UnityEngine;


/// <summary>
/// 武器购买回调
/// </summary>
public delegate void BuySuccessCallBack();

/// <summary>
/// 武器购买回调
/// </summary>
public delegate void BuyFailedCallBack();

/// <summary>
/// One weapon: the template stats read by WeaponFactory from Weapon/WeaponInfo, and the player's
/// progress on it (colour, star, level, exp, lock, skill level). Its 14-character identifier is
/// what the save keeps and what WeaponFactory.CreateWeapon parses back.
/// </summary>
public class Weapon
{
	public string id;
	public WEAPON_NAME WeaponName;
	public WEAPON_TYPE weaponType;
	public string name;
	public string describe;
	public int kind;
	public int rarity;
	public bool isExpCard;

	public WEAPON_COLOR Color;
	public int star;
	public int Level;
	//当前等级的经验百分比 (0-99)
	public int exp;
	public int locked;
	public int po1;
	public int po2;
	public int po3;
	//负重
	public int cp;
	//包袱中的索引
	public int index;

	public float damage;
	public float rate;
	public int capacity;
	public float reloadTime;
	public int range;

	public string skillId;
	public WeaponSkillInfo skillinfo;
	public int SkillLevel;
	public int maxSkilllevel;

	//进化所需素材: 素材ID -> 数量
	public System.Collections.Generic.Dictionary<string, int> materials;

	// Template damage before level growth; UpdateDamage rebuilds damage from it.
	private float baseDamage;

	public Weapon()
	{
		WeaponName = WEAPON_NAME.NONE;
	}

	public Weapon(WEAPON_NAME _name)
	{
		WeaponName = _name;
		isExpCard = _name == WEAPON_NAME.EnergyCube;
	}

	/// <summary>
	/// A copy, so battle code can scale damage and reloadTime without touching the package weapon.
	/// </summary>
	public Weapon Clone()
	{
		return (Weapon)this.MemberwiseClone();
	}

	/// <summary>
	/// Called once on a fresh clone of a template: the template's damage is the level-1 damage of
	/// that star; each level above 1 adds 5%. The load (cp) grows with the star.
	/// </summary>
	public void WeaponInit(WEAPON_COLOR _color, int _star, int _level)
	{
		Color = _color;
		star = _star;
		Level = _level;
		baseDamage = damage;
		cp = star * 3 + 2;
		UpdateDamage();
	}

	/// <summary>
	/// Damage back to its level value, dropping any battle multiplier.
	/// </summary>
	public void UpdateDamage()
	{
		damage = baseDamage * (1f + (Level - 1) * 0.05f);
	}

	/// <summary>
	/// Star 1 caps at level 20, each further star adds 10 (star 5: 60).
	/// </summary>
	public int GetMaxLv()
	{
		return 10 + star * 10;
	}

	public void SetExpByPercent(string _percent)
	{
		exp = int.Parse(_percent);
	}

	/// <summary>
	/// name(2) colour(1) star(1) level(2) exp%(2) locked(1) po1 po2 po3(1 each) skill level(2),
	/// e.g. "07231250011203".
	/// </summary>
	public string GetWeaponIdentifier()
	{
		return ((int)WeaponName).ToString("00") + (int)Color + star + Level.ToString("00") + exp.ToString("00")
			+ locked + po1 + po2 + po3 + SkillLevel.ToString("00");
	}

	/// <summary>
	/// The same weapon and colour one star up, fresh from the factory.
	/// </summary>
	public Weapon GetEvolutionWeapon()
	{
		return WeaponFactory.Instance().CreateWeapon(((int)WeaponName).ToString("00") + (int)Color + (star + 1));
	}
}
