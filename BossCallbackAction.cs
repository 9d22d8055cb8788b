/// <summary>
/// Calls back once when it is run at the head of the queue, after leaving the queue (so the callback
/// may queue new actions).
/// </summary>
public class BossCallbackAction : BossAction
{
	EventCallBack callback;

	public BossCallbackAction(BossBase _boss, EventCallBack _callback) : base(_boss)
	{
		callback = _callback;
	}

	public override void ProcessLogic()
	{
		boss.ActionsDequeue();
		callback();
	}
}
