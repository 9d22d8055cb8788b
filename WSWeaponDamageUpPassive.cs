/// <summary>
/// Passive counterpart of WSWeaponDamageUp: the same level-scaled value and fixed duration.
/// ReleaseSkill skips EndRelease, and EndBattle calls DamageResumeAll.
/// </summary>
public class WSWeaponDamageUpPassive : WeaponSkill {
	
	private WEAPON_COLOR color;
	private int index;
	
	public WSWeaponDamageUpPassive(WEAPON_COLOR _color, int _index)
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
		WeaponSkillFactory.instance.WeaponDamageUp(color, info.ratio*(level - 1) + info.param, info.duration, index);
	}
	
	public override void EndBattle ()
	{
		WeaponSkillFactory.instance.DamageResumeAll();
	}
}
