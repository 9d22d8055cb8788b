// Stand-in for the SMS billing plugin (SMSIAPManager): no payment can be made here, so every
// purchase answers unpaid through the fail callback.
public class SMSIAPManager
{
	public static SMSIAPManager m_pIns = new SMSIAPManager();

	// For tests only: a test's own call may set it so that purchases answer paid. Nothing in the
	// game, the host or a setting sets it.
	public bool payForTest;

	public void BuyItemTrigger(int item, EventResult ok, EventResult fail)
	{
		if (payForTest)
			ok(item.ToString());
		else
			fail(item.ToString());
	}
}
