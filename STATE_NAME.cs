/// <summary>
/// States of the stage screen's normal/event toggle button (UIStateToggleBtn.SetState).
/// </summary>
public class STATE_NAME
{
	public const int STATE_NAME_NORMAL = 0;
	public const int STATE_NAME_EVENT = 1;
}
