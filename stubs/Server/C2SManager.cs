// Stand-in for the game-server client (C2SManager): no network. Each call answers at once, through
// the callbacks it is given, from its arguments, the game's own data files (Resources) and the local
// save. The server kept the player's account and filled the run data with what it sent; here the
// account is the game's running data, reached by name because this project does not reference the
// game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class C2SManager
{
	public static C2SManager m_pIns = new C2SManager();

	// Rolls the skill upgrades and makes up the strangers; a test may replace it with a seeded one.
	public System.Random random = new System.Random();

	// Weapon names whose star-5 templates the tutorial also uses (06, 07 and 13).
	static readonly string[] strangerWeapons = { "06", "07", "13" };
	int strangerCount;

	const string SystemAwards = "SystemAwards/SystemAwards", DailyTaskAwards = "DailyTaskAwards/DailyTaskAwards";

	// The day's counts by the names the daily tasks' conditions give them, each beside the
	// DailyTaskBase field that the game saves it in.
	static readonly string[] DayCounts = {
		"FINISH_ANY_LEVEL_TIMES", "completeAnyStageTimes", "FINISH_EVENT_LEVEL_TIMES", "completeActivityStageTimes",
		"FRIEND_LOTTERY_TIMES", "friendPointLotteryTimes", "GEM_LOTTERY_TIMES", "gemLotteryTimes",
		"UPDATE_FIRE_WEAPON_TIMES", "strength_FireWeapon_Times", "UPDATE_WATER_WEAPON_TIMES", "strength_WaterWeapon_Times",
		"UPDATE_WOOD_WEAPON_TIMES", "strength_WoodWeapon_Times", "UPDATE_3_STAR_WEAPON_TIMES", "strength_3Star_WeaponTimes",
		"UPDATE_4_STAR_WEAPON_TIMES", "strength_4Star_WeaponTimes", "UPDATE_5_STAR_WEAPON_TIMES", "strength_5Star_WeaponTimes",
		"SELL_FIRE_WEAPON_COUNT", "sell_FireWeapon_Times", "SELL_WATER_WEAPON_COUNT", "sell_WaterWeapon_Times",
		"SELL_WOOD_WEAPON_COUNT", "sell_WoodWeapon_Times", "KILL_ENEMY_COUNT", "killZombieCounts", "BE_INVITED_TIMES", "invitedCounts" };

	// The game passes no callbacks: the plugin answered the title scene itself. The sign-in's
	// answer carried the server's event calendar (the chapter activities), which the run data keeps
	// in chapterConfig: here Resources/Chapters/chapterConfig, each BeginTime/EndTime given in days
	// from the sign-in day. The account's data (here the local save) is loaded and the title's
	// sign-in success runs, as its own start does.
	public void LoginWithName(string name, string pwd, int mode, EventResult ok, EventResult fail)
	{
		IDictionary chapters = (IDictionary)Get(Game("GameRunningData"), "chapterConfig");
		foreach (JObject item in JArray.Parse(((TextAsset)Resources.Load("Chapters/chapterConfig", typeof(TextAsset))).text))
		{
			foreach (string time in new[] { "BeginTime", "EndTime" })
				item[time] = DateTime.Today.AddDays(int.Parse((string)item[time])).ToString("yyyy-MM-dd HH:mm:ss");
			chapters[(int)item["chapterId"]] = item.ToObject(chapters.GetType().GetGenericArguments()[1]);
		}
		((Component)GameType("LogoScene").GetField("instance").GetValue(null)).SendMessage("Invoke_LoadNextScene");
	}

	public void AutoRegister()
	{
		Debug.Log("C2SManager: AutoRegister");
	}

	public void SelectStage(EventResult ok, EventResult fail)
	{
		ok("0");
	}

	// A stamina refill is paid from the account's gems: "101" when they are fewer than its price
	// (the 10 that MenuStageManager.BuyFatigueSuccess takes).
	public void BuyFatigue(EventResult ok, EventResult fail)
	{
		if (Convert.ToInt32(Get(Get(Game("GameRunningData"), "userInfo"), "gem")) < 10)
			fail("101");
		else
			ok("0");
	}

	// "node|[ids]": the ids of the weapons the node grants (three for the skill-upgrade tutorial,
	// one for the evolution tutorial, none otherwise).
	public void PostTeachingNode(int node, EventResult ok, EventResult fail)
	{
		int granted = node == -2 ? 3 : node == -4 ? 1 : 0;
		List<int> ids = new List<int>();
		for (int i = 0; i < granted; i++)
			ids.Add(NewId());
		ok(node + "|[" + string.Join(",", ids) + "]");
	}

	// "0" success or "1" failure, rolled against the percentage sent; "120" when the player's
	// gems, "130" when the coins, do not cover the game's own cost of this upgrade.
	public void UpgradeSkill(string weaponIndex, string maxSkillLevel, string items, string probability, string clickCounts, EventResult ok, EventResult fail)
	{
		object data = Game("GameRunningData");
		object user = Get(data, "userInfo");
		object weapon = ((IDictionary)Get(Get(data, "package"), "weapons"))[int.Parse(weaponIndex)];
		int level = Convert.ToInt32(Get(weapon, "SkillLevel"));
		int gems = (int)GameType("GameConstant").GetMethod("SkillUp_NeedGems").Invoke(null, new object[] { level, int.Parse(clickCounts), 0 });
		int coins = (int)GameType("GameConstant").GetMethod("SkillUp_NeedCoins").Invoke(null, new object[] { level });
		if (Convert.ToInt32(Get(user, "gem")) < gems)
			fail("120");
		else if (Convert.ToInt32(Get(user, "gold")) < coins)
			fail("130");
		else
			ok(random.NextDouble() * 100 < float.Parse(probability) ? "0" : "1");
	}

	// The award setup as RewardAnalyseDataSource.GetConfigAwardInfoSuccess reads it:
	// "0|Str:<achievements>Str:<day's tasks>Str:<claimed progress>Str:<day's counts>Str:<claimed
	// tasks>Str:<messages>". The day's tasks are drawn once a day by the game's own
	// DailyTaskAwardsXMLInfo.RefreshDailyTask (one of each type) and sent in the table's TASK_ID
	// order. The day's counts are the ones the game saves (StatisticsDialyAwardData), under the
	// names of DayCounts; a new day, which starts at 3 a.m. (GlobalText.Award_TipContent), zeroes
	// them and sends none. No messages.
	public void GetConfigAwardInfo(EventResult ok, EventResult fail)
	{
		string today = DateTime.Now.AddHours(-3).ToString("yyyy-MM-dd");
		bool newDay = PlayerPrefs.GetString("C2SManager.AwardDay", "") != today;
		if (newDay)
		{
			object tasks = Get(Game("GameRunningData"), "dailyTaskAwardsXMLInfo");
			string ids = ";";
			foreach (object task in (IList)tasks.GetType().GetMethod("RefreshDailyTask", new[] { typeof(int) }).Invoke(tasks, new object[] { int.MaxValue }))
				ids += Get(task, "taskID") + ";";
			PlayerPrefs.SetString("C2SManager.AwardDay", today);
			PlayerPrefs.SetString("C2SManager.DailyTasks", ids);
			PlayerPrefs.SetString("C2SManager.DailyClaimed", ";");
		}
		Type schedule = GameType("DailyTaskBase");
		if (newDay)
			GameType("EntityTool").GetMethod("Entity2Profile").MakeGenericMethod(schedule).Invoke(null, new[] { Activator.CreateInstance(schedule), "DailyAward_Schedule_" });
		object day = GameType("EntityTool").GetMethod("Profile2Entity").MakeGenericMethod(schedule).Invoke(null, new object[] { "DailyAward_Schedule_" });
		Dictionary<string, string> counts = new Dictionary<string, string>();
		for (int i = 0; i < DayCounts.Length; i += 2)
			counts[DayCounts[i]] = "" + Get(day, DayCounts[i + 1]);
		List<Dictionary<string, string>> claimed = new List<Dictionary<string, string>>();
		foreach (string id in PlayerPrefs.GetString("C2SManager.DailyClaimed").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			claimed.Add(new Dictionary<string, string> { { "TASK_ID", id } });
		ok("0|Str:" + JsonConvert.SerializeObject(Rows(SystemAwards, null))
			+ "Str:" + JsonConvert.SerializeObject(Rows(DailyTaskAwards, PlayerPrefs.GetString("C2SManager.DailyTasks")))
			+ "Str:" + PlayerPrefs.GetString("C2SManager.AwardProgress", "[]") + "Str:" + (newDay ? "[]" : JsonConvert.SerializeObject(counts))
			+ "Str:" + JsonConvert.SerializeObject(claimed) + "Str:[]");
	}

	// An achievement or activity award, once: its claim is kept as "<condition key>_GET_PROGRESS"
	// = its condition value, the progress the award setup sends back.
	public void AcceptAward(string id, EventResult ok, EventResult fail)
	{
		List<Dictionary<string, string>> rows = Rows(SystemAwards, ";" + id + ";");
		Dictionary<string, string> row = rows[0];
		string progress = PlayerPrefs.GetString("C2SManager.AwardProgress", "[]");
		Dictionary<string, string> got = progress == "[]" ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(progress);
		string key = row["AWARD_CONDITION_KEY"] + "_GET_PROGRESS";
		if (got.ContainsKey(key) && int.Parse(got[key]) >= int.Parse(row["AWARD_CONDITION_VALUE"]))
		{
			fail("1");
			return;
		}
		got[key] = row["AWARD_CONDITION_VALUE"];
		PlayerPrefs.SetString("C2SManager.AwardProgress", JsonConvert.SerializeObject(got));
		Accepted(ok, AwardReply(rows));
	}

	public void AcceptSystemAward(string id, EventResult ok, EventResult fail)
	{
		Accepted(ok, AwardReply(Rows(SystemAwards, ";" + id + ";")));
	}

	// A daily task's award, once a day.
	public void AcceptDailyTaskAward(string id, EventResult ok, EventResult fail)
	{
		string claimed = PlayerPrefs.GetString("C2SManager.DailyClaimed", ";");
		if (claimed.Contains(";" + id + ";"))
		{
			fail("1");
			return;
		}
		PlayerPrefs.SetString("C2SManager.DailyClaimed", claimed + id + ";");
		Accepted(ok, AwardReply(Rows(DailyTaskAwards, ";" + id + ";")));
	}

	// The game credits the award to the run data in its answer callback; the account (the save)
	// then keeps it, as the server's did.
	void Accepted(EventResult ok, string reply)
	{
		ok(reply);
		object profile = GameType("ProfileManager").GetMethod("GetSingleton").Invoke(null, null);
		profile.GetType().GetMethod("SaveAll").Invoke(profile, null);
	}

	// The rows of an award table (child element name -> text), all or those whose TASK_ID is in
	// the ";"-list ids, in the table's order.
	static List<Dictionary<string, string>> Rows(string file, string ids)
	{
		List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(((TextAsset)Resources.Load(file, typeof(TextAsset))).text);
		foreach (XmlNode node in doc.SelectNodes("pg_killzombie/*"))
		{
			Dictionary<string, string> row = new Dictionary<string, string>();
			foreach (XmlNode field in node.ChildNodes)
				if (field is XmlElement)
					row[field.Name] = field.InnerText.Trim();
			if (ids == null || ids.Contains(";" + row["TASK_ID"] + ";"))
				rows.Add(row);
		}
		return rows;
	}

	// Adds five strangers near the given level (the player's when 0) to the run data's
	// strangersDic, where the caller's callback looks for them, and answers them as JSON.
	public void GetStrangerHelper(EventResult ok, int level, int page)
	{
		object data = Game("GameRunningData");
		IDictionary strangers = (IDictionary)Get(data, "strangersDic");
		if (level <= 0)
			level = Convert.ToInt32(Get(Get(data, "userInfo"), "level"));
		List<object> answer = new List<object>();
		for (int i = 0; i < 5; i++)
		{
			string id = "stranger" + (++strangerCount);
			int lv = Math.Max(1, level + random.Next(-3, 4));
			string weaponId = strangerWeapons[random.Next(strangerWeapons.Length)] + random.Next(1, 4) + "5" + Math.Min(lv, 60).ToString("00") + "00000001";
			strangers[id] = Stranger(strangers.GetType().GetGenericArguments()[1], id, lv, weaponId);
			answer.Add(new { friendId = id, name = id, level = lv, weaponId = weaponId });
		}
		ok(JsonConvert.SerializeObject(answer));
	}

	// Uploads of the designers' tables (DataTools): recorded in the log only.
	public void lottery2DB(int pool, bool localServer)
	{
		Debug.Log("C2SManager: lottery2DB " + pool);
	}

	public void NeedExp2DB(bool localServer)
	{
		Debug.Log("C2SManager: NeedExp2DB");
	}

	public void StageToDB(int chapter, int stage, bool localServer)
	{
		Debug.Log("C2SManager: StageToDB " + chapter + " " + stage);
	}

	// "0|" then one "cardId<id>,cardName=<code>;" per energy card ("00..." key, value = count) in
	// the award's content; the ids are new, as the server's were.
	string AwardReply(List<Dictionary<string, string>> rows)
	{
		string cards = string.Empty;
		foreach (Dictionary<string, string> row in rows)
		{
			foreach (string item in row["AWARD_CONTENT"].Split(';'))
			{
				if (!item.StartsWith("00"))
					continue;
				string[] pair = item.Split(':');
				for (int i = 0; i < int.Parse(pair[1]); i++)
					cards += "cardId" + NewId() + ",cardName=" + pair[0] + ";";
			}
		}
		return "0|" + cards;
	}

	object Stranger(Type infoType, string id, int level, string weaponId)
	{
		object info = Activator.CreateInstance(infoType);
		Set(info, "friendId", id);
		Set(info, "name", id);
		Set(info, "level", level);
		Set(info, "weaponId", weaponId);
		Set(info, "lastLoginTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
		Type factory = GameType("WeaponFactory");
		Set(info, "weapon", factory.GetMethod("CreateWeapon").Invoke(factory.GetMethod("Instance").Invoke(null, null), new object[] { weaponId }));
		return info;
	}

	// Server-side ids, kept in the local save so they stay new across starts.
	int NewId()
	{
		int id = PlayerPrefs.GetInt("C2SManager.NextId", 1000000);
		PlayerPrefs.SetInt("C2SManager.NextId", id + 1);
		return id;
	}

	static Type GameType(string name)
	{
		foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
		{
			Type type = assembly.GetType(name);
			if (type != null)
				return type;
		}
		return null;
	}

	static object Game(string name)
	{
		return GameType(name).GetField("m_pIns").GetValue(null);
	}

	static object Get(object target, string field)
	{
		return target.GetType().GetField(field).GetValue(target);
	}

	static void Set(object target, string field, object value)
	{
		FieldInfo info = target.GetType().GetField(field);
		info.SetValue(target, value == null || info.FieldType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, info.FieldType));
	}
}
