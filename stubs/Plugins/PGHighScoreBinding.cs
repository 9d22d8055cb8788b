// Stand-in for the PGHighScoreBinding plugin: a settings holder; webDomainName is the web boards' base address.
public class PGHighScoreBinding
{
	public static readonly PGHighScoreBinding sharedInstance = new PGHighScoreBinding();

	public string webDomainName = "http://localhost/";
}
