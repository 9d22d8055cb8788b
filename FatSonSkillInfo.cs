public class FatSonSkillInfo : BossSkillInfo {
	/// <summary>
	/// Number of attacks before FatSon casts its skill.
	/// </summary>
	public int attackTime;//攻击次数后进入技能状态
	public int zombieType;//产生僵尸类型
	public int callZombieHp;//召出僵尸血量
	public float callZombieSpeed;//召出僵尸速度
	public int callZombieCount;//召出僵尸数量
	public float addSpeed;//加速百分比
	public int addLimit;//加速次数上限
}
