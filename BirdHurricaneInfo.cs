/// <summary>
/// 小鸟旋风技能参数 (bossConfig Skill/Hurricane)
/// </summary>
public class BirdHurricaneInfo : BossSkillInfo
{
	public int hp;				//旋风血量
	public float speed;			//旋风速度
	public int damage;			//每次伤害
	public int damageNum;		//伤害次数
	public int hurricaneNum;	//旋风数量
	public float interval;		//伤害间隔
	public float maxDuration;	//最长持续时间
}
