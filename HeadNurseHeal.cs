/// <summary>
/// 回血技能
/// </summary>
public class HeadNurseHeal : BossSkillBase 
{
	/// <summary>
	/// Filled by SetAttribute; healRatio is read from it on the Skill event, so it must be set
	/// before then.
	/// </summary>
	public HeadNurseHealInfo info;
	public HeadNurseHeal(BossBase _boss ,UnityEngine.GameObject _beAttacker)
	{
		boss = _boss;
		beAttacker = _beAttacker;
	}
	public override void SkillInit ()
	{
		skillName = "Skill";
		boss.AnimationPlay (skillName);
	}
	public override void SetAttribute (BossSkillInfo info)
	{
		this.info = (HeadNurseHealInfo)info;
	}
	public override void ProcessAnimEvent (EasyMotion2D.SpriteAnimationEvent evt)
	{
		if ("Skill".Equals(evt.stringParameter)) 
		{
			boss.ShowReleaseAnim();
			SoundController.m_pIns.PlaySoundByNameSolo("Recover");
			foreach (var i in EnemyManager.m_pInstance.aliveEnemyList)
			{
				if(!i.m_bDead)
				{
					// Only living enemies are healed, by healRatio; bosses tagged Enemy use their
					// own ResumeHp with no ratio.
					i.ResumeHP(info.healRatio);
				}
			}
			foreach(var i in EnemyManager.m_pInstance.bossList)
			{
				if(i.tag == "Enemy")
				{
					i.ResumeHp();
				}
			}
		}
	}
}
