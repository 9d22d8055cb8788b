/// <summary>
/// Base class for weapon skills. SkillInit copies the given WeaponSkillInfo into a fresh one and
/// sets the level, stored through DataEncry. That copy lets ReplaceEffectInfo swap every "X" in the
/// effect text without touching the source. Active skills (type 0) release at once when asked, and
/// subclasses derive values as param or duration plus ratio × (level − 1).
/// </summary>
public class WeaponSkill : object {

	public WeaponSkillInfo info;
	protected int m_level;
	public int level
	{
		get{
			return DataEncry.IntDecry(m_level);
		}
		set{
			m_level = DataEncry.IntEncry(value);
		}
	}//技能等级
	public int MaxLevel;//技能最高等级
	public int type;//技能类型 0主动技能 1被动技能
	public float cd;//cd时间
	public int mp;//使用技能消耗子弹数
	public int rank;//星级
	
	public virtual void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
	{
		info = new WeaponSkillInfo();
		info.cd = _info.cd;
		info.color = _info.color;
		info.duration = _info.duration;
		info.effect = _info.effect;
		info.id = _info.id;
		info.maxlv = _info.maxlv;
		info.mp = _info.mp;
		info.name = _info.name;
		info.param = _info.param;
		info.ratio = _info.ratio;
		info.type = _info.type;
		info.weaponId = _info.weaponId;
		info.skillType = _info.skillType;
		level = _level;
		type = _info.type;
		cd = _info.cd;
		mp = _info.mp;
		// level is already set, since subclass ReleaseSkill formulas read it; this release runs
		// before the subclass's ReplaceEffectInfo.
		if( type == 0 && isRelease)
			ReleaseSkill();
	}
	
	public void ReplaceEffectInfo(string param)
	{
		info.effect = info.effect.Replace("X", param);
	}
	
	public virtual bool CheckBeforeSkill()
	{
		return true;
	}
	
	public virtual void ReleaseSkill()
	{}
	
	public virtual void DelayInit()
	{}
	
	public virtual void EndRelease()
	{
		WeaponSkillManager.instance.AfterReleaseSkill();
	}
	
	public virtual void EndBattle()
	{}
}
