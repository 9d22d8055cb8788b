/*
 * Charge attack: the boss rushes left once the SkillBegin animation event fires. On the Skill
 * event it deals one hit while recoiling right more slowly, and on SkillEnd it snaps back to x
 * 240.
 */
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// 撞击技能
/// </summary>
public class FatFatherCollideSkill : BossSkillBase 
{
	int damage;
	bool beginCollide;
	Vector2 direction;
	int speed;
	BoxCollider collider;
	public FatFatherCollideSkill(BossBase _boss,GameObject _beAttacker)
	{
		boss = _boss;
		beAttacker = _beAttacker;
		damage = 10;
	}
	public override void SkillInit()
	{
		skillName = "Skill2";
		boss.AnimationPlay ("Skill2");
		speed = 1400;
		direction = new Vector2 (-1,0);
		beginCollide = false;
		collider = boss.GetComponent<BoxCollider> ();
	}
	public override void SetAttribute (BossSkillInfo info)
	{
		// Expects a FatFatherCollideInfo; any other type makes the cast null and throws.
		damage = (info as FatFatherCollideInfo).collideDamage;
	}
	public override void ProcessLogic ()
	{
		if (beginCollide)
		{
			boss.transform.Translate (direction*speed*Time.deltaTime);
		}
	}
	public override void ProcessAnimEvent (SpriteAnimationEvent evt)
	{
		if (evt.stringParameter.Equals ("SkillBegin"))
		{
			beginCollide = true;
		}
		else if(evt.stringParameter.Equals ("Skill"))
		{
			// After the hit the boss drifts back right at 420 instead of charging left at 1400.
			direction = new Vector2(1,0);
			speed = 420;
			(boss as FatFather).shake.Play("CameraShakeH");
			SoundController.m_pIns.PlaySoundByName("BossAttack_01");
			MsgDamage damageMsg = new MsgDamage();
			damageMsg.m_DirectHarm = damage;
			boss.attactTraget.SendMessage("MSG_Game",damageMsg);
		}
		else if (evt.stringParameter.Equals ("SkillEnd"))
		{
			beginCollide = false;
			boss.transform.position = new Vector3(240,boss.transform.position.y,0.0f);
		}
	}
}
