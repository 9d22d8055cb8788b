/// <summary>
/// Active skill passing the fixed param and a duration that grows by ratio per level above 1, so 4
/// + 0.5 × 2 = 5 at level 3, to MitigateDamage.
/// </summary>
public class WSMitigateDamage : WeaponSkill {
	
	private int index;
	
	public WSMitigateDamage(int _rank, int _index)
	{
		rank = _rank;
		index = _index;
	}
	
	public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
	{
		base.SkillInit(_level, _info, isRelease);
		ReplaceEffectInfo("" + (info.duration + info.ratio * (level - 1)));
	}
	
	public override void ReleaseSkill()
	{
		WeaponSkillFactory.instance.MitigateDamage(info.param, info.duration + info.ratio * (level - 1), index);
		EndRelease();
	}
}
