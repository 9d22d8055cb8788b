/// <summary>
/// Fire bomb skill: range type 1, 2 or 3 gives 1, 5 or 20 bombs, and type 3 skips the MagicCircle
/// and fires at a fixed point. Damage is (param + ratio × (level − 1)) × weapon damage × the global
/// fire bonus, so (1.5 + 0.1) × 100 × 1 = 160 at level 2.
/// </summary>
public class WSFireMissile : WSMissile
{
	private int Num;

	public WSFireMissile(int _rangeType, float _damage)
	{
		switch(_rangeType)
		{
		case 1:
			Num = 1;
			range = 0.6f;
			break;
		case 2:
			Num = 5;
			range = 1.25f;
			break;
		case 3:
			Num = 20;
			range = 0;
			break;
		}
		weaponDamage = _damage;
		damageRange = 1;
	}
	
	public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
	{
		base.SkillInit(_level, _info, isRelease);
		ReplaceEffectInfo("" + (info.param + info.ratio*(level - 1)));
	}
	
	public override void ReleaseSkill()
	{
		if( Num != 20 )
		{
			MagicCircle.instance.CreateMagicCircle( range ,new AfterShowCircle(Release));
		}
		else
		{
			Release(new UnityEngine.Vector2(80, -40));
		}
	}
	
	void Release( UnityEngine.Vector2 position )
	{
		WeaponSkillFactory.instance.CreateFireBomb(Num, range, position, (info.param + info.ratio*(level - 1)) * weaponDamage * GameRunningData.m_pIns.FireSkillDamageUpRatio, damageRange, false);
		EndRelease();
	}
}
