/// <summary>
/// 小鸟俯冲技能参数 (bossConfig Skill/Subduction)
/// </summary>
public class BirdSubductionInfo : BossSkillInfo
{
	public int damage;			//俯冲伤害
}
