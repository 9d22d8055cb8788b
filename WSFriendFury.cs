/// <summary>
/// Active skill passing param plus ratio per level above 1, with a fixed duration, to FriendFury,
/// then ending the release.
/// </summary>
public class WSFriendFury : WeaponSkill {
	
	private int index;
	
	public WSFriendFury(int _rank, int _index)
	{
		rank = _rank;
		index = _index;
	}
	
	public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
	{
		base.SkillInit(_level, _info, isRelease);
		ReplaceEffectInfo("" + (info.param + info.ratio * (level - 1)));
	}
	
	public override void ReleaseSkill()
	{
		WeaponSkillFactory.instance.FriendFury(info.param + info.ratio * (level - 1), info.duration, index);
		EndRelease();
	}
}
