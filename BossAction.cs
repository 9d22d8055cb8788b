/// <summary>
/// One step of a boss's action queue (BossBase.actions). While the queue holds any action, BossBase.Update
/// runs only the head action's ProcessLogic instead of the state machine. BeginAction runs when the action
/// reaches the head; the action calls boss.ActionsDequeue() itself when it is done.
/// </summary>
public class BossAction
{
	protected BossBase boss;

	public BossAction(BossBase _boss)
	{
		boss = _boss;
	}

	public virtual void BeginAction()
	{
	}

	public virtual void ProcessLogic()
	{
	}
}
