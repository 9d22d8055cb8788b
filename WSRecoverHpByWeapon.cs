/*
 * Heals by a level-scaled fraction of the stored damage, truncated to an int, so 200 damage at
 * 0.15 restores 30 HP; the effect text shows that fraction as a percentage.
 */
using UnityEngine;


public class WSRecoverHpByWeapon : WeaponSkill {
	
	private float damage;
	
	public WSRecoverHpByWeapon(int _rank, float _damage)
	{
		rank = _rank;
		damage = _damage;
	}
	
	public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
	{
		base.SkillInit(_level, _info, isRelease);
		ReplaceEffectInfo("" + 100f*(info.param + info.ratio * (level - 1)));
	}
	
	public override void ReleaseSkill()
	{
		WeaponSkillFactory.instance.RecoverHp((int)(damage*(info.param + info.ratio * (level - 1))));
		EndRelease();
	}
}
