/*
 * Throw skill: plays the Skill animation, and when its Skill event fires it shakes the camera,
 * plays a sound and sends one damage message to the boss's target.
 */
using UnityEngine;
using EasyMotion2D;
/// <summary>
/// 胖父亲扔东西技能:甩出东西，引起震动
/// </summary>
public class FatFatherThrowSkill : BossSkillBase
{
	int damage;
	public FatFatherThrowSkill(BossBase _boss,GameObject _beAttacker)
	{
		boss = _boss;
		beAttacker = _beAttacker;
		// Damage stays 10 unless SetAttribute supplies throwDamage from a FatFatherThrowInfo.
		damage = 10;
	}
	public override void SkillInit()
	{
		skillName = "Skill";
		boss.AnimationPlay ("Skill");
	}

	public override void SetAttribute(BossSkillInfo info)
	{
		damage = (info as FatFatherThrowInfo).throwDamage;
	}
	public override void ProcessAnimEvent (SpriteAnimationEvent evt)
	{
		if (evt.stringParameter.Equals ("Skill")) 
		{
			(boss as FatFather).shake.Play("CameraShakeH");
			SoundController.m_pIns.PlaySoundByName("BossAttack_02");
			MsgDamage damageMsg = new MsgDamage();
			damageMsg.m_DirectHarm = damage;
			boss.attactTraget.SendMessage("MSG_Game",damageMsg);
		}
	}
}
