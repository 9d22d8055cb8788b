/*
 * Keeps the game's shared runtime state in one persistent MonoBehaviour, along with the table
 * readers and stage generators that fill it. GameRunningData registers itself as m_pIns in Awake
 * and survives scene loads. Awake also allocates its collections and builds the lottery and system
 * award readers, which read XML from Resources at that moment. Init later copies package's
 * equipped weapons into slot fields and reads the level-up experience table. LotteryXMLInfo turns
 * scaled cumulative probabilities into weapon or fragment draws returned as BagIDWeaponID pairs.
 * StageStaticData builds stageLogicInfo objects whose SpawnInfo entries give each wave's enemy
 * type and count for normal, boss and tutorial stages.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using EasyMotion2D.Sprites;
using Random = UnityEngine.Random;

public class GameRunningData : MonoBehaviour {
	/// <summary>
	/// Set to the newest instance in Awake; nothing in this class clears it, so it keeps pointing
	/// at the object DontDestroyOnLoad carries across scenes.
	/// </summary>
	public static GameRunningData m_pIns = null;

	[HideInInspector]
	public PGGameInfo m_GameInfo;

	public bool isDebug = false;
	[HideInInspector]
	public bool isLoginIn;//登陆状态
	public bool isFirstLoginGame = true;

	public bool isSkillCD_On = true;
	
	public bool isServerAwardGetted = false;

	public int currentStage = 1;
	public int currentSubStage = 1;
	
	public string lastSceen;
	
	public UI_STATE m_State;
	
	public int JiTuiMoveSpeed = 80;
	
	public int friendHelperMaxCd = 20;
	public int friendHelperMinCd = 10;
	public int StrangerHelperCd = 15;
	
	[HideInInspector]
	public bool isCheckVersion = false;

	public GameObject Object_Friend;

	public int MAX_STAGE = 0;

	public int killed = 0;

	public WEAPON_COLOR currentColorMy;

	//当前波怪物杀死数目
	public int killedEnemysCurrentWave = 0;

	[HideInInspector] public string currentSceen;
	
	public int UncleShowStage;
	
	public FriendInfo selectFriend;

	public Dictionary<int,ChapterInfo> chapterConfig;
	public bool isActivityStage = false;

	public Dictionary<int,int> userLevelUPExp;
	
	public int m_CurrentStage;
	
	public string NextScene;
	
	public float GameSpeed;
	
	public bool isGameOver = false;
	public bool gLoading = false;
	
	public bool isPause = false;
	
	public bool isActivityOpenning = false;
	
	public int userCommentState = 0;
	public bool isShowCommentPanel = false;

	public bool isEndGemTutorial = false;
	
	public bool bSpellSkill = false;
	
	public int Bonus = 0;
	
	// ** new data

	public int TalentHP = 0;

	public int CurrentHP;

	public int BaseHP;
	
	public float JiTuiTime = 0;
	
	public int Mana = 0;

	// ** 两种限制技能使用次数
	public int Fire_01;
	public int Ice_01;
	public int Thunder_01;

	public int Fire_02;
	public int Ice_02;
	public int Thunder_02;

	public int Fire_03;
	public int Ice_03;
	public int Thunder_03;

	/// <summary>
	/// Filled in Awake with Random.Range(1, 1000); the integer form excludes its maximum, so the
	/// value lies between 1 and 999.
	/// </summary>
	public int encryDivisor;
	
	/// <summary>
	/// Holds only the DataEncry-encoded form; read and write it through checkCode so each access
	/// encodes or decodes.
	/// </summary>
	[HideInInspector]
	private int _checkCode;
	
	public float volume_Music;
	public float volum_Audio;
	
	public bool isAnimMoving = false;

    public bool isFirstBtnScaling = false;

	public int curTipIndex;
	public DateTime lastLoginTime;
	public bool isSkipDailyAwardTip = false;

	public int chapterProgress = 0; //当前章节进度
	public int storyChapterId = 0;  //剧情章节进度
	public int festivalChapterId = 0; //节日章节进度

	public bool isOpenningLotteryActivity = false;

	[HideInInspector]
	public int currentNotificationID;

	public bool IsTipNewPlayerGift = false;
	public bool isGetAward = false;
	public bool isUserLevelUp = false;

	[HideInInspector]
	public bool isInResultPanel = false;
	public bool isTodayFirstLogin = false;

	/// <summary>
	/// Slot weapon indices copied from package.currentEquips; -1 marks an empty second or third
	/// slot.
	/// </summary>
	public int curPriWeaponIndex;
	public int curSecWeaponIndex;
	public int curThiWeaponIndex;
	public Dictionary<string, WeaponSkillInfo> weaponSkillInfos = null;

	[HideInInspector]
	public int oldPriWeaponIndex;
	[HideInInspector]
	public int oldSecWeaponIndex;
	[HideInInspector]
	public int oldThiWeaponIndex;

	[HideInInspector]
	public int oldfireSkill = 0;
	[HideInInspector]
	public int oldiceSkill = 0;
	[HideInInspector]
	public int oldwindSkill = 0;

	public string curFriendWeaponIndex;

	public Package package;
	public UserInfo userInfo;

	public bool isNeedStoryPlot;
	public string storyPlotID;
	public int storyPlotIndex;
	public bool isFromMenuToPlot = false;

	public int curLeaderShip;
	public Dictionary<int,int> unlockSkillLevelDic;
	public bool isNewSkillUnlock = false;

	public bool isDisplayingLottery = false;

	public List<LotteryItemInfo> lotteryLists;

	public bool isOwnNewWeapon = false;

	public Dictionary<int, PreLoadConfig> stage_LocalInfoDic;

	public Dictionary<string,FriendInfo> friends;
	public Dictionary<string,FriendInfo> friendsRequest;
	public Dictionary<string,FriendInfo> friendsDic;
	public Dictionary<string,FriendInfo> strangersDic;
	public Dictionary<string, FriendInfo> helpPartnerDic;

	public List<Email> emails;

	[HideInInspector] public float MitigateRatio = 0;
	[HideInInspector] public int GameOverSelect = 0;
	
	[HideInInspector] public int RefushFriendCount = 0;
	[HideInInspector] public float HeadShootRatio = 1.0f;
	[HideInInspector] public float BaseAddRatio = 1.0f;
	[HideInInspector] public float ResumeManaRatio = 1.0f;
	[HideInInspector] public float IceBombShowDownRatio = 1.0f;
	[HideInInspector] public float ThunderBombStunRatio = 1.0f;
	[HideInInspector] public float FireSkillDamageUpRatio = 1.0f;
	[HideInInspector] public float IceSkillDamageUpRatio = 1.0f;
	[HideInInspector] public float ThunderSkillDamageUpRatio = 1.0f;
	[HideInInspector] public float ExpGetRatio = 1.0f;
	[HideInInspector] public float CoinGetRatio = 1.0f;
	[HideInInspector] public float BoxDropProRatio = 1.0f;

	public Dictionary<int, GameEventInfo> eventParam;
	public Dictionary<string, int> stageApList;
	[HideInInspector] public int stageVersion;
	[HideInInspector] public int specilAwardGem = 0;
	[HideInInspector] public int shopVersion;

	public int reviveCount;

	public Dictionary<int, int> limitStageInfo;

	public Dictionary<GET_DATA_INFO_TYPE, RewardBase> DailyAwardInfoDic;
    public Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> AchievementAwardInfoDic;
    public Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> ActivityAwardInfoDic;
    public Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>> SystemAwardInfoDic;
    public Dictionary<GET_DATA_INFO_TYPE, int> AwardGetInfoDic;
	public Dictionary<string, int> TaskAwardGetInfoDic;
	public DailyTaskBase taskSchedule;

	public int maxWeaponLevel;
	
	public bool isFirstCharge = false;
	
	public int checkCode
	{
		get{
			return DataEncry.IntDecry(_checkCode);
		}
		set{
			_checkCode = DataEncry.IntEncry(value);
		}
	}

	public LotteryXMLInfo lotteryXMLInfo;
	public SystemAwardsXMLInfo systemAwardsXMLInfo;

	public DailyTaskAwardsXMLInfo dailyTaskAwardsXMLInfo;
	
	public float uiMoveYDelta = 0f;

	public string curUsingScene = string.Empty;

	public float uiScaleRate = 1.0f;
	
	public string currentScene = "Preload";
	public string lastScene = string.Empty;

	/// <summary>
	/// Guards LoadScene; it is set and cleared within the same call, and UnloadUnuseResource also
	/// clears it when its load starts.
	/// </summary>
	private bool isLoadingScene = false;
	
	/// <summary>
	/// 进入场景
	/// </summary>
	/// <param name="sceneName">场景名称</param>
	/// <param name="isAsync">是否异步加载</param>
	public void LoadScene(string sceneName, bool isAsync=false) {
		if (isLoadingScene) {
			return;
		}
		isLoadingScene = true;
		// Order matters: copying currentScene first preserves the old name; swapping these two
		// lines would leave both fields equal to sceneName.
		lastScene = currentScene;
		currentScene = sceneName;

		if (isAsync) {
			Application.LoadLevelAsync(currentScene);
		} else {
			Application.LoadLevel(currentScene);
		}
		isLoadingScene = false;
	}

	/// <summary>
	/// Polls Resources.UnloadUnusedAssets every 0.1 seconds until it finishes, then loads whatever
	/// currentScene holds at that moment, so currentScene must already name the target when the
	/// coroutine starts.
	/// </summary>
	private IEnumerator UnloadUnuseResource(bool isAsync) {
		AsyncOperation ao = Resources.UnloadUnusedAssets();
		while(!ao.isDone) {
			yield return new WaitForSeconds(0.1f);
		}
		Debug.Log("UnloadUnuseResource Complete!");
		if (isAsync) {
			Application.LoadLevelAsync(currentScene);
		} else {
			Application.LoadLevel(currentScene);
		}
		isLoadingScene = false;
	}

	/// <summary>
	/// Creating the XML readers here loads their Resources files at startup; a missing or malformed
	/// file throws and stops the rest of Awake, including the lastSceen assignment.
	/// </summary>
	void Awake()
	{
		m_pIns = this;

		DontDestroyOnLoad(this.gameObject);

		package = new Package();
		userInfo = new UserInfo();
		
		friends = new Dictionary<string, FriendInfo>();
		friendsRequest = new Dictionary<string, FriendInfo>();
		friendsDic = new Dictionary<string, FriendInfo>();
		strangersDic = new Dictionary<string, FriendInfo>();
		helpPartnerDic = new Dictionary<string, FriendInfo>();

		chapterConfig = new Dictionary<int, ChapterInfo>();
		lotteryLists = new List<LotteryItemInfo>();

		encryDivisor = UnityEngine.Random.Range(1, 1000);
		
		unlockSkillLevelDic = new Dictionary<int, int>();
		
		weaponSkillInfos = new Dictionary<string, WeaponSkillInfo>();
		
		eventParam = new Dictionary<int, GameEventInfo>();
		
		stageApList = new Dictionary<string, int>();

		limitStageInfo = new Dictionary<int, int>();
		stageVersion = -1;
		shopVersion = -1;
		FlurryAgent.onStartSession();
		
		isCheckVersion = false;
		isShowCommentPanel = false;

		DailyAwardInfoDic = new Dictionary<GET_DATA_INFO_TYPE, RewardBase>();
        AchievementAwardInfoDic = new Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>>();
        ActivityAwardInfoDic = new Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>>();
        SystemAwardInfoDic = new Dictionary<GET_DATA_INFO_TYPE, List<RewardBase>>();
        AwardGetInfoDic = new Dictionary<GET_DATA_INFO_TYPE, int>();
		TaskAwardGetInfoDic = new Dictionary<string, int>();
		taskSchedule = new DailyTaskBase();

		// Goes through the property, so _checkCode ends up holding DataEncry.IntEncry(1) rather
		// than 1.
		checkCode = 1;
        lotteryXMLInfo = new LotteryXMLInfo();
        systemAwardsXMLInfo = new SystemAwardsXMLInfo();
		dailyTaskAwardsXMLInfo = new DailyTaskAwardsXMLInfo();

		lastSceen = "preload";
	}

	/// <summary>
	/// The slot fields only change if package.currentEquips already has entries. Each call replaces
	/// stage_LocalInfoDic with an empty dictionary and rebuilds userLevelUPExp from a fresh
	/// UserLevelUpXmlInfo, which reads the XML again.
	/// </summary>
	public void Init()
	{
		SetCurEquipWeapon();
		MAX_STAGE = 106;
		
		stage_LocalInfoDic = new Dictionary<int, PreLoadConfig>();
		
		UserLevelUpXmlInfo tmpUserLevelUpXmlInfo = new UserLevelUpXmlInfo();
		userLevelUPExp = tmpUserLevelUpXmlInfo.GetLevelUpInfo();
	}
	
	public void ChangeMusic(bool bState)
	{
	}
	
	public void ChangeSound(bool bState)
	{
	}

	/// <summary>
	/// Maps the first three entries of package.currentEquips to the primary, secondary and third
	/// slots and fills missing slots with -1; for example [4, 7] gives 4, 7, -1. With no entries it
	/// returns and leaves all three fields unchanged; entries past the third are ignored.
	/// </summary>
	public void SetCurEquipWeapon()
	{
		if(package.currentEquips.Count < 1)
			return;
		
		if(package.currentEquips.Count >= 3)
		{
			curPriWeaponIndex = package.currentEquips[0];
			curSecWeaponIndex = package.currentEquips[1];
			curThiWeaponIndex = package.currentEquips[2];
		}
		else if(package.currentEquips.Count == 2)
		{
			curPriWeaponIndex = package.currentEquips[0];
			curSecWeaponIndex = package.currentEquips[1];
			curThiWeaponIndex = -1;
		}
		else if(package.currentEquips.Count == 1)
		{
			curPriWeaponIndex = package.currentEquips[0];
			curSecWeaponIndex = -1;
			curThiWeaponIndex = -1;
		}
	}

	public bool bAutoShoot = false;

	public void ChangeAutoShoot(bool b)
	{
		bAutoShoot = b;
	}
	
	/// <summary>
	/// Reverse of SetCurEquipWeapon. The primary index is always added, and the third is added only
	/// when the second is not -1, so slots 5, -1, 9 produce just [5].
	/// </summary>
	public void SetEquipInfo()
	{
		package.currentEquips.Clear();
		
		package.currentEquips.Add(curPriWeaponIndex);
		if(curSecWeaponIndex != -1)
		{
			package.currentEquips.Add(curSecWeaponIndex);
			if(curThiWeaponIndex != -1)
			{
				package.currentEquips.Add(curThiWeaponIndex);
			}
		}
	}

	/// <summary>
	/// Pausing ends the FlurryAgent session opened in Awake and pauses MobclickAgent; resuming
	/// starts a new FlurryAgent session and resumes MobclickAgent.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		if(pause)
		{
			FlurryAgent.onEndSession();
			MobclickAgent.onPause();
		}
		else
		{
			FlurryAgent.onStartSession();
			MobclickAgent.onResume();
		}
	}
	
	void OnDestory()
	{
		FlurryAgent.onEndSession();	
	}
}

//抽奖配置文件读取信息
public class LotteryXMLInfo
{
	private System.Xml.XmlNodeList ProList;
	/// <summary>
	/// One XmlDocument serves all three files; each LoadXml replaces the previous content, so
	/// ProList is consumed before the next load.
	/// </summary>
	private System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

	/// <summary>
	/// Keyed by the id attribute; each value is the probability attribute times 10^9, truncated to
	/// int, so 0.25 becomes 250000000.
	/// </summary>
	public Dictionary<string, int> LotteryGemProDic = new Dictionary<string, int>();

	public Dictionary<string, int> LotteryGem2ProDic = new Dictionary<string, int>();

	public Dictionary<string, int> LotteryFriendValueProDic = new Dictionary<string, int>();

	/// <summary>
	/// Loads the friend-value, gem and second gem tables in that order with the same XPath. A
	/// missing asset or unparsable probability throws, and a repeated id within one file makes
	/// Dictionary.Add throw.
	/// </summary>
	public LotteryXMLInfo()
	{
		TextAsset aa = (TextAsset)Resources.Load("Gashapon/Gashapon_FriendValue", typeof(TextAsset));
		xmlDoc.LoadXml(aa.text);
		ProList = xmlDoc.SelectNodes("Gashapon/Weapons/weapon");
		foreach(System.Xml.XmlNode node in ProList)
		{
			// The exact type check keeps element nodes, the only kind that can be cast to
			// XmlElement for GetAttribute.
			if(typeof(System.Xml.XmlElement).Equals( node.GetType()))
			{
				string key = ((System.Xml.XmlElement)node).GetAttribute("id");
				// InvariantCulture makes the decimal point parse the same on any device locale.
				int value = (int)(double.Parse(((System.Xml.XmlElement)node).GetAttribute("probability"), System.Globalization.CultureInfo.InvariantCulture) * (int)Mathf.Pow(10,9));
				LotteryFriendValueProDic.Add(key, value);
			}
		}

		aa = (TextAsset)Resources.Load("Gashapon/Gashapon_Gem", typeof(TextAsset));
		xmlDoc.LoadXml(aa.text);
		ProList = xmlDoc.SelectNodes("Gashapon/Weapons/weapon");
		foreach(System.Xml.XmlNode node in ProList)
		{
			if(typeof(System.Xml.XmlElement).Equals( node.GetType()))
			{
				string key = ((System.Xml.XmlElement)node).GetAttribute("id");
				int value = (int)(double.Parse(((System.Xml.XmlElement)node).GetAttribute("probability"), System.Globalization.CultureInfo.InvariantCulture) * (int)Mathf.Pow(10,9));
				LotteryGemProDic.Add(key, value);
			}
		}

		aa = (TextAsset)Resources.Load("Gashapon/Gashapon_Gem2", typeof(TextAsset));
		xmlDoc.LoadXml(aa.text);
		ProList = xmlDoc.SelectNodes("Gashapon/Weapons/weapon");
		foreach(System.Xml.XmlNode node in ProList)
		{
			if(typeof(System.Xml.XmlElement).Equals( node.GetType()))
			{
				string key = ((System.Xml.XmlElement)node).GetAttribute("id");
				int value = (int)(double.Parse(((System.Xml.XmlElement)node).GetAttribute("probability"), System.Globalization.CultureInfo.InvariantCulture) * (int)Mathf.Pow(10,9));
				LotteryGem2ProDic.Add(key, value);
			}
		}

	}

	/// <summary>
	/// Type 1 uses the friend-value table, 2 the gem table and 3 the second gem table; any other
	/// type returns an empty list. maxBagID is passed by value, so the bag ids assigned inside are
	/// not written back to the caller.
	/// </summary>
	public List<BagIDWeaponID> Lottery(int type, int times, int maxBagID)
	{
		List<BagIDWeaponID> bagWeaponsIDs = new List<BagIDWeaponID>();
		switch(type)
		{
		case 1:
			//友情值
			bagWeaponsIDs = LotteryLogic(times,maxBagID,LotteryFriendValueProDic);
			break;
		case 2:
			bagWeaponsIDs = LotteryLogic(times,maxBagID,LotteryGemProDic);
			break;
		case 3:
			bagWeaponsIDs = LotteryLogic(times,maxBagID,LotteryGem2ProDic);
			break;
		default:
			break;
		}

		return bagWeaponsIDs;
	}

	/// <summary>
	/// Treats table values as cumulative thresholds in enumeration order. The last value is the
	/// upper bound, one roll from 0 to that bound is drawn per draw, and the first entry whose
	/// value is at least the roll wins. For example, values 300000000, 700000000 and 1000000000
	/// with a roll of 500000000 pick the second entry.
	/// </summary>
	List<BagIDWeaponID> LotteryLogic(int times, int maxBagID, Dictionary<string,int> dic)
	{
		List<BagIDWeaponID> bagWeaponsIDs = new List<BagIDWeaponID>();
		
		int t_iMaxPro = 0;
		
		int temp = 0;
		// Walks the whole table only to take the last enumerated value; an empty table leaves the
		// bound at 0.
		foreach(KeyValuePair<string,int> kvp in dic)
		{
			temp++;
			if(temp == dic.Count)
			{
				t_iMaxPro = kvp.Value;
			}
		}
		
		Debug.LogError("t_iMaxPro = " + t_iMaxPro);

		for(int i = 0;i< times;i++)
		{
			// Integer Range excludes its maximum, so the +1 lets the roll equal t_iMaxPro and
			// still match the last entry.
			int t_iPro = UnityEngine.Random.Range(0,t_iMaxPro + 1);
			
			foreach(KeyValuePair<string,int> kvp in dic)
			{
				if(t_iPro <= kvp.Value)
				{
					// A key starting with M yields a fragment: bag id "-1" and the key without its
					// first letter.
					if(kvp.Key.StartsWith("M"))//作为碎片处理
					{
					    //id, count
						bagWeaponsIDs.Add(new BagIDWeaponID("-1",kvp.Key.Substring(1)));
					}
					else
					{
						// Weapon draws take consecutive bag ids counting up from the caller's
						// maxBagID; the weapon id is the key followed by a fixed suffix.
						maxBagID++;
						//id, level
						//获得武器
						bagWeaponsIDs.Add(new BagIDWeaponID(maxBagID.ToString(),kvp.Key + "0100000001"));
					}
					// Since the roll never exceeds the last value, a non-empty table yields
					// exactly one item per draw; an empty table yields none.
					break;				
				}
			}
		}

		return bagWeaponsIDs;
	}
}

/// <summary>
/// Result of one lottery draw as two strings; fragment results carry bag id "-1".
/// </summary>
public struct BagIDWeaponID
{
	public string bagID;

	public string weaponID;

	public BagIDWeaponID(string _bagID, string _weaponID)
	{
		bagID = _bagID;
		weaponID = _weaponID;
	}
}

public class EnemyInfo
{
	public int x;//多第几列产生
	public int y;//在第几列出生
	public ENEMY_TYPE Type;
	public int waitTime;
	
	public EnemyInfo(int kX, int kY)
	{
		x = kX;
		y = kY;		
		waitTime = 0;
		Type = ENEMY_TYPE.ENEMY_BASE;
	}
}

/// <summary>
/// enemyInfo gets _num elements, each placed with Common.SPAWN_TYPE_RANDOM and
/// Common.SPAWN_TYPE_TOP. enemyNumber starts equal to _num, but the stage builders may overwrite it
/// without resizing enemyInfo, as with the boss entry built from SpawnInfo(0) and then given
/// enemyNumber 1.
/// </summary>
public class SpawnInfo
{
	public bool isSuperWave;//波怪物
	public int enemyType;//怪类型
	public int enemyNumber;//一波怪数量
	public EnemyInfo[] enemyInfo;//数组的数量是怪的数量
	
	public SpawnInfo(int _num)//第对应波怪物的数量。
	{
		isSuperWave = false;
		enemyType = 0;
		enemyNumber = _num;

		enemyInfo = new EnemyInfo[enemyNumber];
		
		for(int i = 0; i < enemyInfo.Length; i++)
		{
			enemyInfo[i] = new EnemyInfo(Common.SPAWN_TYPE_RANDOM, Common.SPAWN_TYPE_TOP);
		}

	}
}

/// <summary>
/// spawnInfo has num slots that stay null until the StageStaticData builders fill them.
/// m_SuperWaveFlag has 7 entries, indexed by rType in GetLevelInfo and by type minus 18 in
/// GetTeachLevelInfo.
/// </summary>
public class stageLogicInfo
{
	public int stageID;//关卡编号
	public int spawnEnemyNumber;//该关卡怪数量
	public SpawnInfo[] spawnInfo;//是个二维数组,第spawnEnemyNumber
	public bool isBossStage = false;//是否为boss
	
	public bool[] m_SuperWaveFlag;//是否是特殊波，关卡中就4种特殊怪，会用到6个标志
	
	public stageLogicInfo(int num)
	{
		spawnEnemyNumber = num;
		spawnInfo = new SpawnInfo[spawnEnemyNumber];
		m_SuperWaveFlag = new bool[7];
	}
}

/// <summary>
/// Lazily created single instance. stageInfo is replaced on every build call, so each returned
/// stageLogicInfo is a new object that later calls do not change.
/// </summary>
public class StageStaticData
{
	private static StageStaticData m_pInstance = null;
	
	stageLogicInfo stageInfo;

	private StageStaticData()
	{
	
	}
	
	public static StageStaticData GetSingleton() 
	{
		if (m_pInstance == null) 
		{
			m_pInstance = new StageStaticData();
		}
		return m_pInstance;
	}
	
	/// <summary>
	/// num is the hundreds digit plus one, capped at 4, and index is the tens digit. Each wave
	/// holds one boss: the first uses array[index - 1], and each further wave steps one entry back,
	/// stopping at array[0]. For example, level 235 gives num 3, index 3 and boss types 26, 30, 25.
	/// </summary>
	public stageLogicInfo GetBossLevelInfo(int _level)
	{
		int num; //波怪物的数量
		int multWave = 4; //波怪物的数量
		
		int level = _level;

		num = level / 100 + 1;
		if(num > multWave)
		{
			num = multWave;//波怪数量
		}
		// A multiple of 100 drops to one wave; its tens digit is 0, so it takes the single-boss
		// branch below.
		if(level % 100 == 0)//5关，这种情况不会走到
		{
			num = 1;
		}
		// Tens digit of the level modulo 100; 235 gives 35 / 10 = 3.
		int index = (level - level / 100 * 100) / 10;
		stageInfo = new stageLogicInfo(num);
		
		stageInfo.isBossStage = true;
		stageInfo.stageID = 1;
		
		int[] array = new int[11] {25, 30, 26, 31, 27, 32, 28, 33, 29, 34, 35};
		
		int t;
		// Tens digits 0 and 9 give a single boss: level 800 uses array[10], other tens-0 levels
		// array[9], tens-9 levels array[8].
		if(index == 0 || index == 9)
		{
			if(level == 800)
				t = array[10];
			else if(index == 0)
				t = array[9];
			else
				t = array[8];

			stageInfo.spawnInfo[0] = new SpawnInfo(1);
			stageInfo.spawnInfo[0].enemyNumber = 1;
			stageInfo.spawnInfo[0].enemyType = t;
			
			return stageInfo;
		}
		
		int tabIndex = 0;
		// With one wave, enemyInfo is an empty array while enemyNumber is set to 1.
		if(num == 1)//5的次数
		{
			tabIndex = index - 1;
			t = array[tabIndex];
			
			stageInfo.spawnInfo[0] = new SpawnInfo(0);
			stageInfo.spawnInfo[0].enemyNumber = 1;
			stageInfo.spawnInfo[0].enemyType = t;
		}
		else//25s波怪物多余一次
		{
			tabIndex = index - 1;
			t = array[tabIndex];
			
			stageInfo.spawnInfo[0] = new SpawnInfo(1);
			stageInfo.spawnInfo[0].enemyNumber = 1;
			stageInfo.spawnInfo[0].enemyType = t;
			
			for(int i = 0; i < num - 1; i++)
			{
				tabIndex--;
				if(tabIndex < 0)
				{
					tabIndex = 0;
				}
				t = array[tabIndex];
				stageInfo.spawnInfo[i + 1] = new SpawnInfo(1);
				stageInfo.spawnInfo[i + 1].enemyNumber = 1;
				stageInfo.spawnInfo[i + 1].enemyType = t;
			}
		}

		return stageInfo;
	}

	/// <summary>
	/// Most entries hold one enemy, and every (specialWaveEnemyCount + 1)-th entry is a super wave
	/// of up to five. The level is shifted by 30 first, so every threshold below compares against
	/// the shifted value.
	/// </summary>
	public stageLogicInfo GetLevelInfo(int _level)//打印出几个波
	{
		_level += 30;
		int num; //波怪物的数量
		float enemyNum = 1.15f;
		int waveEnemyCount = (int)(_level * enemyNum) + 25;
		
		int eachWaveEnemyCount;//波怪会出怪
		float waveNum;
		int specialWaveEnemyCount;
		
		int currentRed = 0;
		int maxRed = 3;
		
		if(_level == 1) // 每多怪的数量
		{
			waveEnemyCount = 30;
			
			eachWaveEnemyCount = 4;
			waveNum = 2;
			specialWaveEnemyCount = 5;
			eachWaveEnemyCount *= 2;

		}
		else if(_level == 2 || _level == 3)
		{
			waveEnemyCount -= 20;
			
			// Integer Range excludes the maximum, so this yields 4, and the Range(5, 6) below
			// yields 5.
			eachWaveEnemyCount = Random.Range(4,5);
			waveNum = 2;
			specialWaveEnemyCount = 4;
			
		}
		else if(_level == 4 || _level == 5)
		{
			waveEnemyCount -= 10;
			
			eachWaveEnemyCount = Random.Range(5,6);
			waveNum = 2;
			specialWaveEnemyCount = 4;
			eachWaveEnemyCount *= 2;

		}
		else
		{
			// Nine per wave by default, lowered to 7 with a 20% chance.
			eachWaveEnemyCount = 9;
			
			if(_level >= 9)
			{
				waveEnemyCount -= 5;
			}

			if(_level == 20)
			{
				waveEnemyCount -= 20;
			}
			
			if(_level >= 40)
			{
				waveEnemyCount -= 10;
			}
			if(_level >= 45)
			{
				waveEnemyCount -= 10;
			}
			if(_level >= 50)
			{
				waveEnemyCount -= 10;
			}
			if(_level >= 55)
			{
				waveEnemyCount += 5;
			}
			if(_level >= 80)
			{
				waveEnemyCount -= 20;
			}
			
			if(Random.value < 0.2f)
			{
				eachWaveEnemyCount = 7;
			}
			waveNum = 2.5f + _level * 0.15f;//怪数量

			// Picks 2, 3 or 4; the integer maximum 5 is excluded.
			waveNum = Random.Range(2, 5);
			// Single entries between super waves. With waveEnemyCount 56, eachWaveEnemyCount 9 and
			// waveNum 3: (56 - 27) / 9 = 3.
			specialWaveEnemyCount = (waveEnemyCount - eachWaveEnemyCount * (int)waveNum) / eachWaveEnemyCount;
			if(waveNum > 5)
			{
				waveNum = 5;
			}
		}
		
		// With the same numbers, 56 - 27 + 9 = 38 entries, and every fourth becomes a super wave.
		num = waveEnemyCount - eachWaveEnemyCount * (int)waveNum + eachWaveEnemyCount;
		
		stageInfo = new stageLogicInfo(num);
		
		stageInfo.isBossStage = false;
		stageInfo.stageID = 1;
		
		List<int> nTypeUsed = new List<int>();
		nTypeUsed.Add(0);
		
		List<int> nTypeUsed2 = new List<int>();
		nTypeUsed2.Add(0);
		
		int num000 = 0;
		for (int i = 0; i < num; i++) 
		{
			num000++;
			int rType;
			
			if(_level < 4)
			{
				rType = 0;
			}
			else if(_level < 8)
			{
				rType = Random.Range(0, 2);
			}
			else if(_level < 13)
			{
				rType = Random.Range(0, 3);
			}
			else if(_level < 21)
			{
				rType = Random.Range(0, 4);//随机一个生物种类
			}
			else
			{			
				// Weighted pick: 0 for f up to 0.4 and from 0.75 to 0.9 (about 55% in all), 1 from
				// 0.4 to 0.6, 2 from 0.6 to 0.75, 3 above 0.9.
				float f = Random.value;
				if(f <= 0.4f)
				{
					rType = 0;
				}
				else if(f > 0.4f && f <= 0.6f)
				{
					rType = 1;
				}
				else if(f > 0.6f && f <= 0.75f)
				{
					rType = 2;
				}
				else if(f > 0.9f && f <= 1.0f)
				{
					rType = 3;
				}
				else
				{
					rType = 0;
				}
			}
			
			// rType 0 to 5 map to enemy types 18 to 23. rType 6 gives type 24 only while
			// currentRed is 0 and 18 otherwise, and 7 gives 25.
			int tType = 0;
			if(rType == 0)
			{
				tType = 18;
			}
			else if(rType == 1)
			{
				tType = 19;
			}
			else if(rType == 2)
			{
				tType = 20;
			}
			else if(rType == 3)
			{
				tType = 21;
			}
			else if(rType == 4)
			{
				tType = 22;
			}
			else if(rType == 5)
			{
				tType = 23;
			}
			else if(rType == 6)
			{
				if(currentRed > 0)
				{
					tType = 18;
				}
				else
				{
					
					tType = 24;
					
					currentRed++;
				}
			}
			else if(rType == 7)
			{
				tType = 25;
			}
			else if(rType == 8)
			{
			}
			
			// Clamped so the modulus below is never zero.
			if(specialWaveEnemyCount == -1)
			{
				specialWaveEnemyCount = 0;
			}
				
			// num000 counts entries since the last super wave and is reset when one is placed, so
			// super waves fall specialWaveEnemyCount + 1 entries apart.
			if(num000 % (specialWaveEnemyCount + 1) == 0) //40 30 20 10 5 4 3 2 1   5
			{
				// Once raised, currentRed advances at each super wave and returns to 0 at maxRed,
				// which lets type 24 appear again.
				if(currentRed > 0)
				{
					currentRed++;
				}
				if(currentRed >= maxRed)
				{
					currentRed = 0;
				}
				
				num000 = 0;
				
				if(_level == 1)
				{
					waveNum = Random.Range(2,3);
				}
				else if(_level == 2 || _level == 3)
				{
					waveNum = Random.Range(2,3);
				}
				else if(_level == 4 || _level == 5)
				{
					waveNum = Random.Range(2,3);
				}
				else
				{
					float f = Random.value;
					int ri = Random.Range(0,2);
					if(_level >= 25)
					{
						ri = Random.Range(-1,2);
					}
					if(_level >= 35)
					{
						ri = Random.Range(-2,2);
					}
					if(_level >= 40)
					{
						ri = Random.Range(-2,1);
					}
					if(_level >= 50)
					{
						ri = Random.Range(-3,1);
					}
					
					// waveNum carries over between super waves, so this cut compounds: 4 becomes
					// 2, then 1.
					if(_level >= 33 && tType == 23)//限制铁墩死骑士的出现概率
					{
						waveNum = (int)(waveNum * 0.6f);
					}
				}
				
				// Type 21 super waves get 1 or 2 enemies.
				if(tType == 21)
				{
					waveNum = Random.Range(1,3);
				}
				
				// A type 24 entry that lands on a super wave becomes type 18.
				if(tType == 24)
				{
					tType = 18;
				}
				
				if(waveNum > 5.0f)
				{
					waveNum = 5.0f;
				}
				stageInfo.spawnInfo[i] = new SpawnInfo((int)waveNum);
				stageInfo.spawnInfo[i].isSuperWave = true;
				
				// rType indexes the 7-entry flag array, marking which kinds appeared as super
				// waves.
				stageInfo.m_SuperWaveFlag[rType] = true;
			}
			else
			{
				int num1 = 1;
				if(tType == 21)
				{
					// Range(1, 2) only returns 1, so single type 21 entries still hold one enemy.
					num1 = Random.Range(1,2);
				}
				
				stageInfo.spawnInfo[i] = new SpawnInfo(num1);
			}

			stageInfo.spawnInfo[i].enemyType = tType;

		}

		int waveEnemynumber = 0;
		for (int i = 0; i < stageInfo.spawnInfo.Length; i++)
		{
			waveEnemynumber += stageInfo.spawnInfo[i].enemyNumber;
		}

		return stageInfo;
	}

	/// <summary>
	/// Fixed tutorial layout: specialWaveEnemyCount is (152 - 112) / 7 = 5 and num is 152 - 112 + 7
	/// = 47. Entries 5, 11, 17, 23, 29, 35, 41 and the last one, 46, become super waves of 16
	/// enemies.
	/// </summary>
	public stageLogicInfo GetTeachLevelInfo()//打印出几个波
	{
		int num; //波怪物的数量
		
		int waveEnemyCount = 152;
		
		int eachWaveEnemyCount;
		float waveNum;
		int specialWaveEnemyCount;
		
		eachWaveEnemyCount = 7;
		waveNum = 16;
		specialWaveEnemyCount = (waveEnemyCount - eachWaveEnemyCount * (int)waveNum) / eachWaveEnemyCount;
		
		num = waveEnemyCount - eachWaveEnemyCount * (int)waveNum + eachWaveEnemyCount;
		
		stageInfo = new stageLogicInfo(num);
		
		stageInfo.isBossStage = false;
		stageInfo.stageID = 1;
		
		List<int> nTypeUsed = new List<int>();
		nTypeUsed.Add(0);
		
		List<int> nTypeUsed2 = new List<int>();
		nTypeUsed2.Add(0);
		
		int num000 = 0;
		// Next super-wave type, cycling 18 to 23, so the eight super waves get 18, 19, 20, 21, 22,
		// 23, 18, 19.
		int rType = 18;
		for (int i = 0; i < num; i++) 
		{
			num000++;
			int tType = 0;
			
			if(specialWaveEnemyCount == -1)
			{
				specialWaveEnemyCount = 0;
			}
			
			// The i == num-1 test makes the final entry a super wave even though num000 has only
			// reached 5.
			if(num000 % (specialWaveEnemyCount + 1) == 0 || i == num-1) //40 30 20 10 5 4 3 2 1   5
			{
				num000 = 0;
				stageInfo.spawnInfo[i] = new SpawnInfo((int)waveNum);
				stageInfo.spawnInfo[i].isSuperWave = true;
				
				if(rType >= 24)
				{
					rType = 18;
				}
				tType = rType;
				// Subtracting 18 maps types 18 to 23 onto flags 0 to 5.
				stageInfo.m_SuperWaveFlag[tType - 18] = true;
				rType ++;
				
			}
			else
			{
				// Ordinary entries keep tType 0 and one enemy.
				stageInfo.spawnInfo[i] = new SpawnInfo(1);
			}

			stageInfo.spawnInfo[i].enemyType = tType;			
		}

		return stageInfo;
	}
}

//系统赠送配置文件读取信息
public class SystemAwardsXMLInfo
{
	private System.Xml.XmlNodeList SystemAwardsList;
	private System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

	public List<AwardsStruct> SystemAwardsLst = new List<AwardsStruct>();

	/// <summary>
	/// Builds one AwardsStruct per system_awards element, in file order, from its TASK_ID,
	/// AWARD_CONTENT, AWARD_CONDITION_KEY and AWARD_CONDITION_VALUE children. A missing child makes
	/// SelectSingleNode return null, so InnerText throws.
	/// </summary>
	public SystemAwardsXMLInfo()
	{
		TextAsset aa = (TextAsset)Resources.Load("SystemAwards/SystemAwards", typeof(TextAsset));
		xmlDoc.LoadXml(aa.text);
		SystemAwardsList = xmlDoc.SelectNodes("pg_killzombie/system_awards");
		foreach(System.Xml.XmlNode node in SystemAwardsList)
		{
			if(typeof(System.Xml.XmlElement).Equals( node.GetType()))
			{
				//1         gemform         1:00        3000        15
				AwardsStruct aStruct = new AwardsStruct(node.SelectSingleNode("TASK_ID").InnerText, node.SelectSingleNode("AWARD_CONTENT").InnerText, node.SelectSingleNode("AWARD_CONDITION_KEY").InnerText, node.SelectSingleNode("AWARD_CONDITION_VALUE").InnerText);
				SystemAwardsLst.Add(aStruct);
			}
		}
		Debug.Log(SystemAwardsLst.Count);
	}
}

public struct AwardsStruct
{
		public int taskID;
		public string awardContent;
		public string conditionKey;
		public int conditionValue;
		/// <summary>
		/// taskID and conditionValue go through int.Parse with the current culture, which throws on
		/// non-integer text; the other two stay as strings.
		/// </summary>
		public AwardsStruct(string _taskID, string _awardContent, string _conditionKey, string _conditionValue)
		{
				taskID = int.Parse(_taskID);
				awardContent = _awardContent;
				conditionKey = _conditionKey;
				conditionValue = int.Parse(_conditionValue);
		}
}

public class UserLevelUpXmlInfo
{
	private System.Xml.XmlDocument xmlDoc;

	private Dictionary<int,int> UserLevelUpExp;

	/// <summary>
	/// Only XmlException is caught and logged, leaving an empty document; a missing asset fails at
	/// aa.text with a different exception that propagates.
	/// </summary>
	public UserLevelUpXmlInfo()
	{
		xmlDoc = new System.Xml.XmlDocument();
		UserLevelUpExp = new Dictionary<int, int>();
		try
		{
			TextAsset aa = (TextAsset)Resources.Load("Xml/userlevelexp", typeof(TextAsset));
			xmlDoc.LoadXml(aa.text);
		}
		catch(System.Xml.XmlException ex)
		{
			Debug.LogError("加载XML文件异常:"+ex.Message);
		}
	}

	/// <summary>
	/// Adds one entry per child element of StageInfo: the id attribute is the key and the element
	/// text the value. Entries accumulate in one dictionary, so a second call on the same instance
	/// repeats every id and Add throws; Init uses a new instance each time. If loading failed,
	/// SelectSingleNode returns null and reading ChildNodes throws.
	/// </summary>
	public Dictionary<int,int> GetLevelUpInfo()
	{
		System.Xml.XmlNodeList xmlNode = xmlDoc.SelectSingleNode("StageInfo").ChildNodes;
		foreach(System.Xml.XmlNode aNode in xmlNode)
		{
			if(typeof(System.Xml.XmlElement).Equals(aNode.GetType()))
			{
				System.Xml.XmlElement bossElement = (System.Xml.XmlElement)aNode;
				UserLevelUpExp.Add(int.Parse(bossElement.GetAttribute("id")),int.Parse(bossElement.InnerText));
			}
		}
		return UserLevelUpExp;
	}
}
