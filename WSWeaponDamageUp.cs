/// <summary>
/// Active skill giving its colour a damage-up value of param + ratio × (level − 1) for a fixed
/// duration, so 1.2 + 0.1 × 1 = 1.3 at level 2.
/// </summary>
public class WSWeaponDamageUp : WeaponSkill {
	
	private WEAPON_COLOR color;
	private int index;
	
	public WSWeaponDamageUp(WEAPON_COLOR _color, int _index)
	{
		color = _color;
		index = _index;
	}
	
	public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
	{
		base.SkillInit(_level, _info, isRelease);
		ReplaceEffectInfo("" + (info.param + info.ratio*(level - 1)));
	}
	
	public override void ReleaseSkill()
	{
		WeaponSkillFactory.instance.WeaponDamageUp(color, info.param + info.ratio*(level - 1), info.duration, index);
		EndRelease();
	}
}
