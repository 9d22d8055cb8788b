/// <summary>
/// Ice bomb skill laid out like the fire bomb. Here level raises a global slow multiplier, 1 +
/// ratio × (level − 1), instead of damage, and the effect text applies it to
/// EnemyData.IceDeltaTime. Damage is param × weapon damage × the global ice bonus.
/// </summary>
public class WSIceBomb : WSMissile
{
	private int Num;

	public WSIceBomb(int _rangeType, float _damage)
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
		ReplaceEffectInfo("" + EnemyData.IceDeltaTime*(1f + info.ratio*(level-1)));
	}
	
	public override void ReleaseSkill()
	{
		// Global state, set before the bombs are created; EndBattle resets it to 1.
		GameRunningData.m_pIns.IceBombShowDownRatio = 1f + info.ratio*(level - 1);
		if( Num != 20 )
		{
			MagicCircle.instance.CreateMagicCircle( range ,new AfterShowCircle(Release));
		}
		else
		{
			Release(new UnityEngine.Vector2(80, -40));
		}
	}
	
	void Release( UnityEngine.Vector2 _position )
	{
		WeaponSkillFactory.instance.CreateIceBomb( level, Num, range, _position, (info.param)*weaponDamage * GameRunningData.m_pIns.IceSkillDamageUpRatio, damageRange, false);
		EndRelease();
	}
	
	public override void EndBattle()
	{
		GameRunningData.m_pIns.IceBombShowDownRatio = 1f;
	}
}
