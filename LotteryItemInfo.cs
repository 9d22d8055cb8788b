/// <summary>
/// One prize of a lottery or box: type 0 a weapon (itemId a weapon id), 1 a material (a material id).
/// </summary>
public class LotteryItemInfo
{
	public int type;
	public string itemId;

	public LotteryItemInfo(int type, string itemId)
	{
		this.type = type;
		this.itemId = itemId;
	}
}
