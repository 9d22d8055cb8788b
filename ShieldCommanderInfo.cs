/// <summary>
/// 盾牌指挥官信息
/// </summary>
public class ShieldCommanderInfo : BossSkillInfo
{
	/// <summary>
	/// Starting HP of the shield.
	/// </summary>
	public int sheildHp;//屏盾血量
}
