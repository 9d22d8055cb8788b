/// <summary>
/// The player's profile. Every public field goes through the save under its own name
/// (EntityTool.Entity2Profile / Profile2Entity); first values come from ProfileManager.SetUserInfo.
/// </summary>
public class UserInfo
{
	public string userId;
	public string userName;
	public int level;
	public int exp;
	public int gold;
	public int gem;
	public int friendPoint;
	public int fatigue;
	public int chapterProgress;
	public int stageProgress;
	public int tutorialProgress;
	public int fireSkill;
	public int iceSkill;
	public int windSkill;
	public int NBombNum;
	public int DoubleReward;
	public int bagEnlageTimes;
	public int friendEnlageTimes;
	public int totalLoginDays;
	public int monthLoginDays;
	public int persistenceLoginDays;
	public int gameState;
	public int isGemBought;
	public string lastServerTime;
	public string lastLoginTime;
	public string version;
}
