/// <summary>
/// 狂暴技能参数
/// </summary>
public class FuryInfo :BossSkillInfo
{
	/// <summary>
	/// UncleSkillFury uses width and height as half-extents around the boss.
	/// </summary>
	public int FuryRangeWidth;
	public int FuryRangeHeight;
	public float Hpincrease;
	public int SpeedMultiple;
	public int sustainTime;
}
