/// <summary>
/// 召唤技能参数
/// </summary>
public class CallInfo :BossSkillInfo
{
	/// <summary>
	/// UncleSkillCall sizes its offset array and spawn loop by callZombieNum.
	/// </summary>
	public int callZombieNum;
	public int callZombieType;
	public int callZombieHp;
	public float callZombieSpeed;

}
