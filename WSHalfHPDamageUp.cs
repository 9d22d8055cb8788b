/// <summary>
/// Passive skill handing its rank and a level-scaled value to HalfHPDamageUp; ReleaseSkill skips
/// EndRelease, and EndBattle calls DamageResumeAll.
/// </summary>
public class WSHalfHPDamageUp : WeaponSkill {
	
	/// <summary>
	/// This class declares its own rank, separate from WeaponSkill.rank.
	/// </summary>
	private int rank;
	private int index;
	
	public WSHalfHPDamageUp(int _rank, int _index)
	{
		rank = _rank;
		index = _index;
	}
	
	public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
	{
		base.SkillInit(_level, _info, isRelease);
		ReplaceEffectInfo("" + (info.param + info.ratio*(level - 1)));
	}
	
	public override void ReleaseSkill()
	{
		WeaponSkillFactory.instance.HalfHPDamageUp(rank, info.param + info.ratio*(level - 1), index);
	}
	
	public override void EndBattle ()
	{
		WeaponSkillFactory.instance.DamageResumeAll();
	}
}
