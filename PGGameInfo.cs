/*
 * Builds one game's info record, either from fixed defaults or from a decoded JSON object whose
 * keys map onto the public fields.
 */
using System.Collections;
using Prime31;

public class PGGameInfo
{
	public string id;
	public string name;
	public string serverAddress;
	public string downloadURL;
	public string dialogText;

	public int chapterProgress;
	public int storyChapterId;
	public int festivalChapterId;
	public string version;
	public string support;

	public string boardVersion;
	public string stageVersion;
	public string shopVersion;

	/// <summary>
	/// The chapter ints are left at zero.
	/// </summary>
	public PGGameInfo ()
	{
		id="20001";
		name="KillZombie";
		serverAddress=string.Empty;
		downloadURL=string.Empty;
		version="1.1.7";
		support=string.Empty;
		dialogText = string.Empty;
		boardVersion = "0";
		stageVersion = "0";
		shopVersion = "0";
	}

	/// <summary>
	/// Skips the default constructor, so JSON that is not an object leaves every string field null.
	/// </summary>
	public PGGameInfo(string jsonData)
	{
		Hashtable gameInfo = Json.jsonDecode (jsonData) as Hashtable;
		if (gameInfo != null)
		{
			// A missing key gives null from the Hashtable, so ToString throws.
			this.id = gameInfo["IDG"].ToString ();
			this.name = gameInfo ["LABEL"].ToString ();
			this.serverAddress = gameInfo["SERVERADDRESS"].ToString ();
			this.downloadURL = gameInfo ["URL"].ToString ();
			this.version = gameInfo ["VERSION"].ToString ();
			this.support = gameInfo ["SUPPORT"].ToString ();
			this.dialogText = gameInfo ["OTHERS"].ToString ();


			// Optional keys: if any is absent, all three fall back to "0", even ones already read.
			try
			{
				this.boardVersion = gameInfo ["BOARDVERSION"].ToString ();
				this.stageVersion = gameInfo ["STAGEVERSION"].ToString ();
				this.shopVersion = gameInfo ["SHOPVERSION"].ToString ();
			}
			catch 
			{ 
				this.boardVersion = "0"; 
				this.stageVersion = "0"; 
				this.shopVersion = "0";
			}
		}
	}

}
