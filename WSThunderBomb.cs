/// <summary>
/// Thunder bomb skill mirroring the ice bomb: level raises the global ThunderBombStunRatio, and the
/// effect text applies it to EnemyData.ThunderShunTime. Damage is param × weapon damage × the
/// global thunder bonus, and range type 3 fires 20 bombs at a fixed point without the circle.
/// </summary>
public class WSThunderBomb : WSMissile
{
	private int Num;
	
	public WSThunderBomb(int _rangeType, float _damage)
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
	
	public override void ReleaseSkill()
	{
		// Global state, written before release; EndBattle resets it to 1.
		GameRunningData.m_pIns.ThunderBombStunRatio = 1f + info.ratio*(level - 1);
		if( Num != 20 )
		{
			MagicCircle.instance.CreateMagicCircle( range ,new AfterShowCircle(Release));
		}
		else
		{
			Release(new UnityEngine.Vector2(80, -40));
		}
	}
	
	public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
	{
		base.SkillInit(_level, _info, isRelease);
		ReplaceEffectInfo("" + EnemyData.ThunderShunTime*(1f + info.ratio*(level-1)));
	}
	
	void Release( UnityEngine.Vector2 _position )
	{
		WeaponSkillFactory.instance.CreateThunder( level, Num, range, _position, (info.param)*weaponDamage * GameRunningData.m_pIns.ThunderSkillDamageUpRatio, damageRange, false);
		EndRelease();
	}
	
	public override void EndBattle()
	{
		GameRunningData.m_pIns.ThunderBombStunRatio = 1f;
	}
}
