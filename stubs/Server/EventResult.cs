// Stand-in for the callback delegate of the game-server and SMS-billing plugins: C2SManager and
// SMSIAPManager answer through it with the reply's strings.
public delegate void EventResult(params string[] strs);
