/*
 * Summon skill. SetAttribute stores the CallInfo and sizes the offset array. The Skill animation
 * event then spawns callZombieNum zombies of one random colour, cycling through rows boss.row - 1
 * to boss.row + 1, each with a summon effect.
 */
using UnityEngine;
using EasyMotion2D;
/// <summary>
/// 召唤技能
/// </summary>
public class UncleSkillCall :BossSkillBase 
{

	//技能参数
	CallInfo callinfo;
	public int[] callZombieoffx;
	public UncleSkillCall(BossBase _boss, GameObject _beAttacker)//boss的属性
	{
		boss = _boss;
		beAttacker = _beAttacker;
	}
	public override void SkillInit()
	{
		skillName = "Skill";
		boss.AnimationPlay (skillName);
	}
	
	//设置技能参数
	public override void SetAttribute(BossSkillInfo info)
	{
		callinfo = info as CallInfo;
		// The Skill event indexes this array, so SetAttribute must run before the skill plays.
		callZombieoffx = new int[callinfo.callZombieNum];
	}
	
	public override void ProcessAnimEvent (SpriteAnimationEvent evt)
	{
		if (evt.stringParameter.Equals ("Skill")) 
		{
			boss.ShowReleaseAnim();
			SoundController.m_pIns.PlaySoundByName("BossSkill");
			
			int color = Random.Range (1, 4);
			// Near the fence every zombie spawns ahead of the boss; otherwise the middle one of
			// each trio spawns 150 closer. For six zombies far from the fence the offsets are 100,
			// -50, 100, 150, 0, 150.
			if(boss.transform.position.x-Common.FENCE_X<= 100)
			{
				for(int i =0; i< callinfo.callZombieNum; i++)
				{
					callZombieoffx[i] = 100+50*(i/3);
				}
			}
			else
			{
				for(int i=0;i< callinfo.callZombieNum; i++)
				{
					if(i%3 == 0)
					{
						callZombieoffx[i] = 100+50*(i/3);
					}
					else if(i%3 == 1)
					{
						callZombieoffx[i] = -50+50*(i/3);
					}
					else if(i%3 == 2)
					{
						callZombieoffx[i] = 100+50*(i/3);
					}
				}
			}
			//实例化一个特效，压三层
			//生成僵尸
			for (int i = 0; i < callinfo.callZombieNum; i++) 
			{
				EffectFactory.m_pInstance.CreateBossEffect(EFFECT_TYPE.Effect_BossSkillCall, new Vector3(boss.transform.position.x+callZombieoffx[i],Common.ENEMY_SPAWN_MIN_X+ (boss.row-1+i%3)*Common.ENEMY_SPAWN_ROW_WIDTH,0f));
				EnemyInfomation info = new EnemyInfomation
				(
					(ENEMY_TYPE)callinfo.callZombieType,
					(WEAPON_COLOR)color,
					boss.row-1 + i % 3 , 1.0f
				);
				info.hp = callinfo.callZombieHp;
				info.speed = callinfo.callZombieSpeed;
				info.postionX = (int)(boss.transform.position.x + callZombieoffx[i]);
				info.isSummon = true;
				EnemyManager.m_pInstance.CreateEnemy(info);
			}
		}
	}
}
