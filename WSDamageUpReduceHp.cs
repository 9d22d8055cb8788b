/// <summary>
/// Trades HP for a timed damage boost on one weapon colour. Rank 1, 2 or 3 picks 2.5, 3.5 or 4.5,
/// and any other rank 2.5. The boost lasts duration plus ratio per level above 1, so 5 + 1 × 2 = 7
/// at level 3. info.param, as an int, is the HP figure checked and spent; the boost and EndRelease
/// follow only a successful ReduceHp.
/// </summary>
public class WSDamageUpReduceHp : WeaponSkill {
	
	private WEAPON_COLOR color;
	private int index;
	private float ratio;
	
	public WSDamageUpReduceHp(WEAPON_COLOR _color, int _rank, int _index)
	{
		color = _color;
		index = _index;
		switch(_rank)
		{
		case 1:
			ratio = 2.5f;
			break;
		case 2:
			ratio = 3.5f;
			break;
		case 3:
			ratio = 4.5f;
			break;
		default:
			ratio = 2.5f;
			break;
		}
	}
	
	public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
	{
		base.SkillInit(_level, _info, isRelease);
		ReplaceEffectInfo("" + (info.duration + info.ratio*(level - 1)));
	}
	
	public override void DelayInit()
	{
		WeaponSkillFactory.instance.SetDeadLine((int)info.param, index);
	}
	
	public override bool CheckBeforeSkill()
	{
		return WeaponSkillFactory.instance.CheckHp((int)info.param);
	}
	
	public override void ReleaseSkill()
	{
		if(WeaponSkillFactory.instance.ReduceHp((int)info.param)){
			WeaponSkillFactory.instance.WeaponDamageUp(color, ratio, info.duration + info.ratio*(level - 1), index);
			EndRelease();
		}
	}
}
