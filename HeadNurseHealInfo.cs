/// <summary>
/// 护士长技能参数
/// </summary>
public class HeadNurseHealInfo : BossSkillInfo
{
	/// <summary>
	/// Passed to ResumeHP on every living enemy when the heal fires.
	/// </summary>
	public float healRatio;
	public HeadNurseHealInfo()
	{

	}
}
