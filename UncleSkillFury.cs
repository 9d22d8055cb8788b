/*
 * Fury skill: on the Skill animation event it builds one fury message and sends it to the boss and
 * to every living enemy strictly inside a rectangle centred on the boss.
 */
using UnityEngine;
using EasyMotion2D;
/// <summary>
/// 技能之狂暴
/// </summary>
public class UncleSkillFury : BossSkillBase 
{
	//技能参数：
	public static int FuryRangeWidth;//影响半边宽度
	/// <summary>
	/// These settings are static, so every instance shares them, and setting or defaulting them on
	/// one instance changes the values all instances use.
	/// </summary>
	public static int FuryRangeHeight;//影响半边高度
	static float Hpincrease;//恢复法血量百分比
	static int SpeedMultiple;//速度提升倍数
	/// <summary>
	/// sustainTime and attributeSet belong to each instance.
	/// </summary>
	float sustainTime;
	bool attributeSet;
	public UncleSkillFury(BossBase _boss , GameObject _beAttacker)
	{
		boss = _boss;
		beAttacker = _beAttacker;
	}

	public override void SetAttribute(BossSkillInfo info) 
	{
		FuryInfo furyInfo = info as FuryInfo;
		FuryRangeWidth = furyInfo.FuryRangeWidth;
		FuryRangeHeight = furyInfo.FuryRangeHeight;
		Hpincrease = furyInfo.Hpincrease;
		SpeedMultiple = furyInfo.SpeedMultiple;
		sustainTime = furyInfo.sustainTime;
		attributeSet = true;
	}
	/// <summary>
	/// These fixed values are used when SetAttribute has not been called.
	/// </summary>
	public override void SkillInit ()
	{
		skillName = "Skill";
		boss.AnimationPlay (skillName);
		if (!attributeSet)
		{
			FuryRangeWidth = 200;
			FuryRangeHeight = 200;
			Hpincrease = 0.3f;
			SpeedMultiple = 2;
			sustainTime = 10.0f;
		}
	}
	public override void ProcessAnimEvent (SpriteAnimationEvent evt)
	{
		if (evt.stringParameter.Equals ("Skill"))
		{
			boss.ShowReleaseAnim();
			SoundController.m_pIns.PlaySoundByName("BossSkill");
			//释放boss的技能发送消息给boss
			MsgBossSkillFury msg = new MsgBossSkillFury();
			msg.HPMultiple = Hpincrease;
			msg.speedMultiple = SpeedMultiple;
			msg.sustainTime = sustainTime;
			boss.MSG_Game(msg);
			foreach (EnemyBase enemy in EnemyManager.m_pInstance.aliveEnemyList) 
			{
				// With the boss at (300, -60) and both half-sizes 200, enemies with x in (100,
				// 500) and y in (-260, 140) are affected.
				if (enemy.transform.position.x > boss.transform.position.x-FuryRangeWidth) 
				{
					if(enemy.transform.position.x < boss.transform.position.x+FuryRangeWidth)
					{
						if(enemy.transform.position.y>boss.transform.position.y-FuryRangeHeight)
						{
							if(enemy.transform.position.y<boss.transform.position.y+FuryRangeHeight)
							{
								enemy.MSG_Game(msg);
							}
						}
					}
				}
			}
		}
	}
}
