/// <summary>
/// A message to the player, kept in GameRunningData.emails.
/// </summary>
public class Email
{
}
