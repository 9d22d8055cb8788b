/// <summary>
/// Casts a skill: on reaching the head of the queue the boss enters its SKILL state with this skill;
/// on the next frame the action leaves the queue so the skill state runs.
/// </summary>
public class BossActionSkill : BossAction
{
	BossSkillBase skill;

	public BossActionSkill(BossBase _boss) : base(_boss)
	{
	}

	public void SetSkill(BossSkillBase _skill)
	{
		skill = _skill;
	}

	public override void BeginAction()
	{
		boss.SetSkill(skill);
	}

	public override void ProcessLogic()
	{
		boss.ActionsDequeue();
	}
}
