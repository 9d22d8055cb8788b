/// <summary>
/// 胖父亲投掷技能参数
/// </summary>
public class FatFatherThrowInfo:BossSkillInfo
{
	/// <summary>
	/// Settings for the throw; only throwDamage is read by FatFatherThrowSkill.
	/// </summary>
	public int throwDamage;//抛投物伤害
	public ENEMY_TYPE callZombieType;//召唤僵尸类型
	public int callZombieCount;//召唤僵尸数量
	public int callZombieHp;//召唤僵尸血量
	public int callZombieSpeed;//召唤僵尸速度
	public float interval;//召唤时间间隔
}
