/*
 * Checks how PGGameInfo parses a JSON reply: IDG fills id, OTHERS fills dialogText, and a numeric
 * BOARDVERSION comes back as text.
 */
using Xunit;

public class PGGameInfoTests
{
	[Fact]
	public void GameInfoReplyFillsTheFields()
	{
		PGGameInfo info = new PGGameInfo("{\"IDG\":\"20001\",\"LABEL\":\"Game\",\"SERVERADDRESS\":\"localhost\",\"URL\":\"u\",\"VERSION\":\"1.2.0\",\"SUPPORT\":\"s\",\"OTHERS\":\"hello\",\"BOARDVERSION\":3,\"STAGEVERSION\":\"4\",\"SHOPVERSION\":\"5\"}");
		Assert.Equal("20001", info.id);
		Assert.Equal("1.2.0", info.version);
		Assert.Equal("hello", info.dialogText);
		Assert.Equal("3", info.boardVersion);
		Assert.Equal("5", info.shopVersion);
	}

	[Fact]
	public void MissingVersionKeySetsAllThreeToZero()
	{
		// This reply has no SHOPVERSION key, and that alone sets all three version fields to 0,
		// including the two that were sent.
		PGGameInfo info = new PGGameInfo("{\"IDG\":\"1\",\"LABEL\":\"L\",\"SERVERADDRESS\":\"a\",\"URL\":\"u\",\"VERSION\":\"v\",\"SUPPORT\":\"s\",\"OTHERS\":\"o\",\"BOARDVERSION\":\"7\",\"STAGEVERSION\":\"8\"}");
		Assert.Equal("0", info.boardVersion);
		Assert.Equal("0", info.stageVersion);
		Assert.Equal("0", info.shopVersion);
	}
}
