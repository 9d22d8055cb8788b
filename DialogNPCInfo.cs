/// <summary>
/// One portrait on a dialogue line: the portrait object is named npcName + "_" + npcExpression.
/// </summary>
public class DialogNPCInfo
{
	public bool isShowNPC;
	/// <summary>
	/// 0 dims the portrait, any other value shows it at full colour.
	/// </summary>
	public int npcBrightness;
	public DialogNPCExpression_Type npcExpression;
	public string npcName;
	public DialogNPCPlace_Type npcPlace;
	public DialogNPCState_Type npcState;
}
