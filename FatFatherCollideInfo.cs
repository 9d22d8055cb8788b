/// <summary>
/// 胖父亲撞击技能参数
/// </summary>
public class FatFatherCollideInfo : BossSkillInfo
{
	/// <summary>
	/// Damage dealt by FatFatherCollideSkill at its "Skill" event.
	/// </summary>
	public int collideDamage;//撞击伤害
}
