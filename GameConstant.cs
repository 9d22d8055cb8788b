/*
 * Static tuning values, formulas and helpers for the game's economy, player limits, stage and
 * chapter mapping, helper-partner selection and weapon UI display, all as members of one class.
 * The formulas take a level, star count or counter and return derived values, with fixed fallbacks
 * for keys missing from their lookup tables. SelectHelper reads GameRunningData, PlayerPrefs
 * cooldown timestamps and the server singleton to fill GameRunningData.m_pIns.helpPartnerDic, then
 * rebuilds the helper scroll list. The weapon setters write a Weapon's fields into SpriteText and
 * GameObject widgets that the caller supplies.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Holds only static members, so every value and table is shared process-wide and any assignment to
/// a public field changes it for all callers.
/// </summary>
public class GameConstant{

    public static int MaxAttack = 1000;
    public static int MaxRate = 1000;
    public static int MaxCapacity = 200;

    public static int HelpFriendOfFriendValue = 30;
    public static int HelpStrangerOfFriendValue = 20;

    public static int UnlockLevel_UpgradeSkill = 5;
    public static int Tutorial_UpgradeSkill_BeginningTeachNode = -2;
    public static int Tutorial_UpgradeSkill_EndTeachNode = -3;

    public static int UnlockLevel_Evolution = 4;
    public static int Tutorial_Evolution_BeginningTeachNode = -4;
    public static int Tutorial_Evolution_EndTeachNode = -5;

    public static int NormalTutorial_TeachNode = -1;

    public static int SkillUp_ClickGemsFactor = 20;

    public static string Tutorial_UpgradeSkill_GiveID = "11330100000001";
    public static string Tutorial_Evolution_GiveWeaponID = "11112000000001";
    public static string Tutorial_Evolution_GiveMaterialID = "0112";
    public static int Tutorial_Evolution_GiveMaterialNum = 1;

    public static int Tutorial_UpgradeSkill_GiveGems =  20;

    public static int Tutorial_UpgradeSkill_GiveCoins = 100;

    public static int Tutorial_Evolution_GivGolds = 1000;

    public static int Tutorial_OverAward_Gems = 50;
    public static int Tutorial_OverAward_ScreenItem = 4;

    public static int UnlockIceSkillLevel = 5;
    public static int UnlockWindSkillLecel = 8;

    public static int maxSellCounts = 5;

    public static int Gashapon_costFriendVlaue = 300;
    public static int Gashapon_CostGold = 300;
    public static int Gashapon_costGem = 50;

    public static int Gashapon_FriValueDiscount = 9;
    public static int Gashapon_GemDiscount = 10;

    public static int ChangeFacadeLv1 = 16;
    public static int ChangeFacadeLv2 = 28;

    public static int ResumeManaEveryWave = 5;

    public static int NinthStageFail = 9;
    public static int SuccessStage_105 = 106;
    public static int UnlockNextWaveStage = 6;
	
	public static int BagEnlageMaxCounts  = 15;
	public static int FriendEnlageMaxCounts = 15;
    public static int OnceExpandCount = 4;
	public static int BagEnlage_TotalPos = 60;
	public static int FriendEnlage_TotalPeople = 60;

    static int SelectHelperCount = 0;

    /// <summary>
    /// Coin cost of a skill upgrade, keyed by the current skill level 1 to 9; read only through
    /// SkillUp_NeedCoins.
    /// </summary>
    static Dictionary<int, int> SkillLevelCoinsDic = new Dictionary<int, int>()
	{
		{1, 100}, {2, 200}, {3, 500},
		{4, 1000}, {5, 2000}, {6, 3000}, 
		{7, 5000}, {8, 8000}, {9, 10000}
	};

    /// <summary>
    /// Base success value per current skill level, paired with StarProDic in
    /// SkillUp_NormalProbability.
    /// </summary>
    static Dictionary<int, int> SkillLevelBaseProDic = new Dictionary<int, int>()
	{
		{1, 80}, {2, 60}, {3, 60},
		{4, 40}, {5, 40}, {6, 20}, 
		{7, 20}, {8, 10}, {9, 10}
	};

    /// <summary>
    /// Multiplier applied to the base value when the material weapon has a different skill; only
    /// stars 2 to 5 have an entry.
    /// </summary>
    static Dictionary<int, float> StarProDic = new Dictionary<int, float>()
	{
		{2, 0.2f}, {3, 0.3f}, {4, 0.4f}, {5, 0.5f}
	};

    /// <summary>
    /// Base gem cost per skill level; SkillUp_NeedGems adds a per-attempt increment on top of it.
    /// </summary>
    static Dictionary<int, int> SkillLevelGemsDic = new Dictionary<int, int>()
	{
		{1, 20}, {2, 40}, {3, 60},
		{4, 100}, {5, 150}, {6, 200}, 
		{7, 250}, {8, 300}, {9, 400}
	};

    /// <summary>
    /// Evolution coin cost by star 1 to 4; Evolution_NeedCoins falls back to 10000 for any other
    /// star.
    /// </summary>
    static Dictionary<int, int> m_StarCoinsPair = new Dictionary<int, int>()
    {
        {1, 1000}, {2, 3000}, {3, 5000}, {4, 10000}
    };

    /// <summary>
    /// Evolution gem cost per remaining item, by star 1 to 4; other stars fall back to 20.
    /// </summary>
    static Dictionary<int, int> m_StarGemsPair = new Dictionary<int, int>()
    {
        {1, 2}, {2, 5}, {3, 10}, {4, 20}
    };
	
	//扭蛋机
	 public static int Lansquenet_CostGems = 15;
     public static int Lansquenet_CostCoins_3Star = 500;
     public static int Lansquenet_CostCoins_4Star = 1000;

     //新手礼包
     public static int NewPlayerGift_Gems = 20;
     public static int NewPlayerGift_Coins = 1000;
     public static int NewPlayerGift_AwardDTimes = 10;
     public static float NewPlayerGift_RMB = 0.1f;

     //一般礼包
     public static int GenericGift_Gems = 200;
     public static int GenericGift_AwardD = 20;
     public static int GenericGift_Cards = 3;
     public static string GenericGift_CardID = "0013";
     public static int GenericGift_ClearItem = 5;
     public static float GenericGift_RMB = 12;

     //Gift Pass Ticket
     public static int Gift_ItemCounts = 4;
     public static int Gift_ItemPrices = 4;

     //Whether GameGem is trigger
     public static int GameGem_ThreeStage = 10;

    public static int refreshFriendCoeffcient()
    {
        // The result grows with the stored refresh count up to 5, then switches to a flat
        // per-level rate. Example: level 10 with count 3 gives 200 - 100 + 60 = 160; with count 6
        // it gives 300 - 100 = 200.
        int refreshCount = PlayerPrefs.GetInt("RefushFriendCount", 0);
        int number = 0;
        if (refreshCount <= 5)
        {
            number = GameRunningData.m_pIns.userInfo.level * 20 - 100 + GameRunningData.m_pIns.userInfo.level * 2 * refreshCount;
        }
        else
        {
            number = GameRunningData.m_pIns.userInfo.level * 30 - 100;
        }
        // Low levels can go negative (level 3, count 0 gives -40), so the result is clamped to at
        // least 20.
        if (number < 20)
        {
            number = 20;
        }
        return number;
    }

    // 计算出当前角色等级的体力值上限
    public static int GetAP_UpperLimit(int _level)
    {
        // The two branches meet without a jump: level 11 gives 30 and level 12 gives 25 + 6 = 31.
        if (_level <= 11)    return 19 + _level;
        else                 return 25 + _level / 2;
    }

    // 计算出当前角色等级的统御值上限
    public static int GetLeaderShip_UpperLimit(int _level)
    {
        // Grows by one per level, e.g. level 10 gives 31.
        return 21 + _level;
    }

    //计算出当前角色等级的好友数上限
    public static int GetFriends_UpperLimit(int _level, int times)
    {
        // Each purchased expansion adds OnceExpandCount slots on top of the level-based base.
        // Example: level 6 with 2 expansions gives 8 + 18 = 26; level 9 gives 8 + 17 + 3 = 28.
        int total = times*OnceExpandCount;
        if (_level <= 6)    total += 12 + _level;
        else                total += 17 + _level / 3;
        return total;
    }

    // 计算出当前角色等级的包袱空间上限
    public static int GetPackage_UpperLimit(int _level, int times)
    {
        // Same layout as the friend limit; level 6 gives 20 + 2 = 22 base, level 7 gives 21 + 1 =
        // 22, so the base stays flat across the branch change.
        int total = times*OnceExpandCount;
        if (_level <= 6)    total += 20 + _level / 3;
        else                total += 21 + _level / 4;
        return total;
    }

    // 计算出当前角色等级的憎恶值上限
    public static int GetAngry_UpperLimit(int _level)
    {
        // Integer division makes this rise in steps of 20 every five levels: levels 10 to 14 all
        // give 90.
        return 50 + _level / 5 * 20;
    }
    // 计算出当前角色等级的血条上限
    public static int GetBlood_UpperLimit(int _level)
    {
            // The base 50 is scaled by the shared BaseAddRatio before the level bonus is added,
            // and the sum is truncated to int; e.g. a ratio of 1.5 at level 12 gives 75 + 20 = 95.
            return (int)(50 * GameRunningData.m_pIns.BaseAddRatio + _level / 5 * 10);
        
    }

    /// <summary>
    /// Linear in the stage number, e.g. stage 5 gives 200.
    /// </summary>
    public static int GetStageExp(int _stage)
    {
        return 100 + 20 * _stage;
    }

    // 根据不同的关卡数取得对应的章节
    public static int GetChapterByStage(int stage)
    {
        // Stages 1 to 9 form chapters 1 to 3 at three stages each; stages 10 to 999 use six per
        // chapter from chapter 4, so 15 gives 4 and 16 gives 5. Stages of 1000 or more take their
        // first two digits followed by a zero, so 1203 gives 120. Zero or negative stages give 0.
        if (stage >= 1 && stage <= 9) return (stage - 1) / 3 + 1;
        else if (stage > 9 && stage < 1000) return (stage - 10) / 6 + 4;
        else if (stage >= 1000)
        {
            string _stage = string.Empty + stage;
            string temp = _stage.Substring(0, 2);
            return int.Parse(temp + "0");
        }
        return 0;
    }

    // 根据不同的章节取得上一个章节的最后一个关卡数
    public static int GetLastChapterStages(int _chapter)
    {
        // Inverse of the chapter layout above: chapter 5 returns 15, whose next stage 16 opens
        // chapter 5, and chapter 3 returns 6. Chapter 1 and below return 0.
        if (_chapter >= 4)
            return 9 + (_chapter - 4) * 6;
        else if (_chapter >= 2)
            return (_chapter - 1) * 3;
        else
            return 0;
    }

    //选择自己的助战好友
    public  static void SelectHelper()
    {
        // Expired cooldown entries are pruned first so they do not take part in the selection
        // below.
        ClearFriendCDCache();
		// With fewer than three strangers cached, the method asks the server for more and returns;
		// its callback hides the loading screen and calls SelectHelper again, so the selection
		// reruns once new data is in.
		if(GameRunningData.m_pIns.strangersDic.Count < 3)
        {
			C2SManager.m_pIns.GetStrangerHelper(delegate(string[] message) {
                ServerLoading.instance.Hidden();
                SelectHelper();
			},0,0);
			return; // get generic stranger
		}
        // The partner dictionary is rebuilt from empty on each successful pass, so earlier picks
        // do not accumulate.
        GameRunningData.m_pIns.helpPartnerDic.Clear();
        List<string> myFriendsTemplates = new List<string>(); // store temp index

        //get my friends helpers
        Dictionary<string, FriendInfo> firendDic = GameConstant.CheckFriendHelper();

        // Five or fewer eligible friends are all taken; otherwise five distinct keys are drawn at
        // random, each removed from the pool after being picked so none repeats.
        if(firendDic.Count <= 5)
        {
            foreach(KeyValuePair<string,FriendInfo> item in firendDic)
            {
                GameRunningData.m_pIns.helpPartnerDic.Add(item.Key, item.Value);
            }
        }
        else
        {
            foreach (KeyValuePair<string, FriendInfo> item in firendDic)
            {
                myFriendsTemplates.Add(item.Key);
            }
            for (int i = 0; i < 5; i++)
            {
                int index = UnityEngine.Random.Range(0, myFriendsTemplates.Count);
                GameRunningData.m_pIns.helpPartnerDic.Add(myFriendsTemplates[index], firendDic[myFriendsTemplates[index]]);
                myFriendsTemplates.Remove(myFriendsTemplates[index]);
            }
        }
		
  		// The same list is reused as a pool of stranger keys, which is why its final count is
  		// tested at the end of the method.
  		myFriendsTemplates = new List<string>();
        foreach (KeyValuePair<string, FriendInfo> item in GameRunningData.m_pIns.strangersDic)
        {
            myFriendsTemplates.Add(item.Key);
        }
        for (int i = 0; i < 3; i++)
        {
            // Stops early when every stranger has been picked or discarded, which also ends the
            // retries caused by the cooldown skips below.
            if (myFriendsTemplates.Count == 0)
                break;

            int index = UnityEngine.Random.Range(0, myFriendsTemplates.Count);

            // Cooldown stamps are stored per user and per helper id; the "null" default marks a
            // helper never used.
            string temp = PlayerPrefs.GetString(GameRunningData.m_pIns.userInfo.userId + "HelperTime" + myFriendsTemplates[index], "null");
            if (!"null".Equals(temp))
            {
                try
                {
                    DateTime currentDateTime = Convert.ToDateTime(temp);
                    DateTime nowTime = System.DateTime.Now;
                    TimeSpan timeBetween = nowTime.Subtract(currentDateTime);

                    // A stranger still inside friendHelperMaxCd minutes is dropped from the pool
                    // and i is decremented, so the slot is retried with another stranger instead
                    // of being lost.
                    if (timeBetween.TotalMinutes <= GameRunningData.m_pIns.friendHelperMaxCd)
                    {
                        myFriendsTemplates.Remove(myFriendsTemplates[index]);
                        i--;
                        continue;
                    }
                }
                catch
                {
                }
            }

            // A chosen stranger moves out of strangersDic into helpPartnerDic, so later calls draw
            // from the strangers that remain.
            GameRunningData.m_pIns.helpPartnerDic.Add(myFriendsTemplates[index], GameRunningData.m_pIns.strangersDic[myFriendsTemplates[index]]);
			GameRunningData.m_pIns.strangersDic.Remove(myFriendsTemplates[index]);
            myFriendsTemplates.Remove(myFriendsTemplates[index]);
        }
        // The helper list UI is cleared, rebuilt from the new helpPartnerDic and then hidden.
        ScrollListManager.instance.helpPartnerList.RemoveAll();
        ScrollListManager.instance.InitWithHelpPartnerWeapons();
        ScrollListManager.instance.UpdateFriendWeaponElements(WayToWeaponList.Stage_FriendSelect, ScrollListManager.instance.helpPartnerList, GameRunningData.m_pIns.helpPartnerDic);
        ScrollListManager.instance.HidePackageList(ScrollListManager.instance.helpPartnerList);

        // When fewer than three strangers remain in the pool, another stranger fetch is sent with
        // an empty callback, refilling strangersDic for later calls without reselecting.
        if (myFriendsTemplates.Count < 3)
        {
            C2SManager.m_pIns.GetStrangerHelper(delegate(string[] message)
            {
                return;
            }, 0, 0);
        }
    }

    public static Dictionary<string, FriendInfo> CheckFriendHelper()
    {
		// A friend is eligible only if their last login time and any cooldown stamp both parse and
		// pass the limits below; any parse error excludes them.
		string userIdstr = GameRunningData.m_pIns.userInfo.userId;
        Dictionary<string, FriendInfo> canHelpList = new Dictionary<string, FriendInfo>();
        foreach (KeyValuePair<string, FriendInfo> item in GameRunningData.m_pIns.friends)
        {
            try
            {
                DateTime lastTime = Convert.ToDateTime(item.Value.lastLoginTime); // 最后登录时间
                // Current time is estimated as the server time recorded by DailyTime plus local
                // time elapsed since that record, so a wrong device clock changes only the elapsed
                // part.
                TimeSpan ss = DailyTime.m_pIns.m_currentDateTime.Add(System.DateTime.Now.Subtract(DailyTime.m_pIns.m_currentLocalDateTime)).Subtract(lastTime);

                // Friends more than five levels above the player may be offline up to 48 hours;
                // the rest only up to 30 hours.
                if (item.Value.level - GameRunningData.m_pIns.userInfo.level > 5 && ss.TotalHours > 48)
                {
                    continue;
                }
                if(item.Value.level - GameRunningData.m_pIns.userInfo.level <= 5 && ss.TotalHours > 30)
                {
                    continue;
                }
            }
            catch
            {
                continue;
            }

            string temp = PlayerPrefs.GetString(userIdstr + "HelperTime" + item.Value.friendId, "null");
            if (!"null".Equals(temp))
            {
                try
                {
                    DateTime ft = Convert.ToDateTime(temp);
                    DateTime t1 = System.DateTime.Now;
                    TimeSpan ss = t1.Subtract(ft);
                    // Higher-level friends wait out the longer friendHelperMaxCd after use;
                    // friends within five levels only the shorter friendHelperMinCd.
                    if (item.Value.level - GameRunningData.m_pIns.userInfo.level > 5 && ss.TotalMinutes < GameRunningData.m_pIns.friendHelperMaxCd)
                    {
                        continue;
                    }
                    if (item.Value.level - GameRunningData.m_pIns.userInfo.level <= 5 && ss.TotalMinutes < GameRunningData.m_pIns.friendHelperMinCd)
                    {
                        continue;
                    }
                }
                catch
                {
                    continue;
                }
            }
            canHelpList.Add(item.Key, item.Value);
        }
        return canHelpList;
    }

	public static void ClearFriendCDCache()
	{
		string userIdstr = GameRunningData.m_pIns.userInfo.userId;
        // The list is '|'-separated with a trailing separator, so Split yields an empty last
        // element that the loop bound skips.
        string hListItem = PlayerPrefs.GetString(userIdstr+"HelperList", string.Empty);

		string[] temp = hListItem.Split(new char[]{'|'});
		string newCacheList = string.Empty;
		for(int i=0; i<(temp.Length - 1); ++i){
			string cache = PlayerPrefs.GetString("HelperTime"+temp[i], "null");
			if(!"null".Equals(cache)) {
				try {
					DateTime ft = Convert.ToDateTime(cache);
			        DateTime t1 = System.DateTime.Now;
			        TimeSpan ss = t1.Subtract(ft);
			        // Entries past friendHelperMaxCd, unparsable ones and missing ones have their
			        // key deleted where present and become "null" in the rebuilt list; only live
			        // entries keep their id.
			        if(ss.TotalMinutes > GameRunningData.m_pIns.friendHelperMaxCd){
						PlayerPrefs.DeleteKey("HelperTime"+temp[i]);
						temp[i] = "null";
					}
				}
				catch {
					PlayerPrefs.DeleteKey("HelperTime"+temp[i]);
					temp[i] = "null";
				}
			}else{
				temp[i] = "null";
			}
			// Every entry, live or "null", is appended with its trailing '|', so the rebuilt
			// string keeps the same slot count and layout.
			newCacheList += (temp[i] + "|");
		}
        PlayerPrefs.SetString("HelperList", newCacheList);
	}

    public static string GetRomanNumber(int _level)
    {
        // Row 0 holds units and row 1 holds tens, so the table covers values 0 to 99; 47 gives
        // "XL" + "VII" = "XLVII", and 0 gives an empty string.
        string[,] arrayRoman = new string[,]{
            {string.Empty, "I", "II", "III",    "IV",   "V",    "VI",   "VII",  "VIII", "IX"},
            {string.Empty, "X", "XX", "XXX",    "XL",   "L",    "LX",   "LXX",  "LXXX", "XC"}
        };

        int _individual = _level % 10;
        int _decade = _level / 10;

        return arrayRoman[1, _decade] + arrayRoman[0, _individual];
    }

    public static bool IsTextAllNotJapanese(string _name)
    {
        // The pattern matches any character outside ASCII letters and digits, so the result is
        // true only when none is present; an empty name also returns true.
        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"[^a-zA-Z0-9]");
        if (reg.IsMatch(_name))
            return false;
        else
            return true;
    }

    public static void HandleNotificationOnbackground()
    {
    }

    public static void CancelNotificationAction()
    {
    }

    public static void SettingWeaponName(SpriteText _name, WEAPON_NAME _weaponName)
    {
        // The scale is reset first so a label reused for another weapon does not keep an earlier
        // shrink.
        _name.transform.localScale = new Vector3(1, 1, 1);

        switch (_weaponName)
        {
            case WEAPON_NAME.Barrett:
            case WEAPON_NAME.Laser:
                // Only these two weapon names are drawn at 0.85 scale; every other name stays at
                // full size.
                _name.transform.localScale = new Vector3(0.85f, 0.85f, 1);
                break;
        }
    }

    public static void SettingWeaponInfo(Weapon _weapon, EasyMotion2D.SpriteAnimation _attribute, GameObject _weaponObj, List<GameObject> _starObjs, SpriteText _weaponLevel = null)
    {
        // A failure resolving or playing the attribute animation is logged and skipped so the rest
        // of the card still gets filled in.
        try
        {
            _attribute.Play(UIMenuControl.singleton.GetWeaponAttribute(_weapon.Color));
        }
        catch 
        {
            Debug.LogError("No Attribute!");
        }
        WeaponManager.Instance.InitByWeapon(_weapon, _weaponObj, new Vector3(0.45f, 0.45f, 1));

        // Stars from index star upward are hidden, then the first star ones are shown, so a widget
        // reused for a weaker weapon drops its extra stars.
        for (int i = _weapon.star; i < _starObjs.Count; ++i)
            _starObjs[i].SetActive(false);
        for (int i = 0; i < _weapon.star; ++i)
            _starObjs[i].SetActive(true);

        if (_weaponLevel != null)
            _weaponLevel.Text = _weapon.Level + string.Empty;
    }

    public static void SettingWeaponAttribute(Weapon _weapon, SpriteText _attack, SpriteText _rate, SpriteText _capacity, SpriteText _maxLV)
    {
        // Damage is truncated to int before display.
        _attack.Text = string.Empty + (int)_weapon.damage;
        _rate.Text = _weapon.rate + string.Empty;
        _capacity.Text = _weapon.capacity + string.Empty;
        if (_maxLV != null)
            _maxLV.Text = _weapon.GetMaxLv() + string.Empty;
    }

    public static void SettingWeaponFrame(Weapon _weapon, GameObject _gold, GameObject _silver, GameObject _copper, SpriteText _nameText = null)
    {
        // The frame is chosen by star count before the name is written, and the name text is
        // cleared so the prefix and name below append to an empty label.
        SetWeaponFrame(_gold, _silver, _copper, _weapon.star);

        if (_nameText != null)
        {
            _nameText.Text = string.Empty;
            UIMenu_DetailWeaponInfo.singleton.SetWeaponNamePrefix(_nameText, _weapon.WeaponName, _weapon.star, true, false);
            SettingWeaponName(_nameText, _weapon.WeaponName);
            // The prefix is written first, then the scale is adjusted, then the weapon's own name
            // is appended after the prefix.
            _nameText.Text += _weapon.name;
        }
    }

    public static void GenericWeaponSkillDescript(Weapon _weapon, SpriteText _skillType, SpriteText _skillDescript, SpriteText _skillName, SpriteText _skillLevel, 
                                                  SpriteText _skillAngry, SpriteText _skillAngryBG, SpriteText _skillCD, SpriteText _skillCDBG)
    {
        // Weapons below two stars show no skill name or level.
        if (_skillName != null)
        {
            if (_weapon.star < 2)
                _skillName.Text = string.Empty;
            else
                _skillName.Text = _weapon.skillinfo.name;
        }
        if (_skillLevel != null)
        {
            if (_weapon.star < 2)
                _skillLevel.Text = string.Empty;
            else if (_weapon.SkillLevel >= 10)
                _skillLevel.Text = "0";
            else
                _skillLevel.Text = _weapon.SkillLevel + string.Empty;
        }

        if (_skillType != null)
        {
            // Type 0 is shown as passive and clears the cooldown and rage fields; any other type
            // is active and fills them. _skillCD, _skillCDBG, _skillAngry, _skillAngryBG and
            // _skillDescript are written whenever _skillType is given, so they must be non-null
            // then.
            if (_weapon.skillinfo.type != 0)
            {
                _skillType.Text = GlobalText.WeaponSkill_ActiveType;
                _skillCD.Text = _weapon.skillinfo.cd + string.Empty;
                _skillCDBG.Text = GlobalText.WeaponSkill_CD;
                _skillAngry.Text = _weapon.skillinfo.mp + string.Empty;
                _skillAngryBG.Text = GlobalText.WeaponSkill_Angry;
            }
            else
            {
                _skillType.Text = GlobalText.WeaponSkill_PassiveType;
                _skillCD.Text = string.Empty;
                _skillCDBG.Text = string.Empty;
                _skillAngry.Text = string.Empty;
                _skillAngryBG.Text = string.Empty;
            }

            _skillDescript.Text = _weapon.skillinfo.effect;
        }
    }

    public static GameObject SetWeaponFrame(GameObject _gold, GameObject _silver, GameObject _copper, int _star, bool _hide = false)
    {
        // Stars 1 to 2 show copper, 3 silver and 4 to 5 gold, and the shown frame is returned. Any
        // other star leaves all three frames unchanged and returns null; _hide hides all three and
        // also returns null.
        if (_hide == false)
        {
            if (_star == 1 || _star == 2)
            {
                _gold.SetActive(false);
                _silver.SetActive(false);
                _copper.SetActive(true);
                return _copper;
            }
            else if (_star == 3)
            {
                _gold.SetActive(false);
                _silver.SetActive(true);
                _copper.SetActive(false);
                return _silver;
            }
            else if (_star == 4 || _star == 5)
            {
                _gold.SetActive(true);
                _silver.SetActive(false);
                _copper.SetActive(false);
                return _gold;
            }
        }
        else
        {
            _gold.SetActive(false);
            _silver.SetActive(false);
            _copper.SetActive(false);
        }
        return null;
    }

    /// <summary>
    /// 当前等级升级所需要的金平数量
    /// </summary>
    public static int SkillUp_NeedCoins(int _skillLevel)
    {
        // Skill levels outside 1 to 9 cost 0 coins.
        int result = 0;
        if (SkillLevelCoinsDic.ContainsKey(_skillLevel))
             result = SkillLevelCoinsDic[_skillLevel];
        return result;
    }

    /// <summary>
    /// 计算升级成功的概率
    /// </summary>
    public static float SkillUp_NormalProbability(Weapon _selectedWeapon, Weapon _itemWeapon)
    {
        // A material with the same skill gives the full base value; otherwise the base is scaled
        // by the material's star factor. Example: skill level 3 (base 60) with a different-skill
        // 4-star material gives 24, and a 1-star one gives 0.
        float result = 0;
        int _baseValue = 0;

        if (SkillLevelBaseProDic.ContainsKey(_selectedWeapon.SkillLevel))
            _baseValue = SkillLevelBaseProDic[_selectedWeapon.SkillLevel];

        if (_selectedWeapon.skillId.Equals(_itemWeapon.skillId))
            result = _baseValue;
        else if (StarProDic.ContainsKey(_itemWeapon.star))
            result = _baseValue * StarProDic[_itemWeapon.star];
        return result;
    }

    /// <summary>
    /// 当前等级升级所需要的金石数量
    /// </summary>
    public static int SkillUp_NeedGems(int _skillLevel, int _times, ref int _oneTimeGems)
    {
        // The per-attempt increment is one fifth of the base rounded down to a multiple of 10, and
        // the total sums _times attempts that rise by it each time. Example: level 5 has base 150
        // and increment 30, so three attempts cost 150 + 180 + 210 = 540 and _oneTimeGems becomes
        // 240, the cost of the next attempt.
        int result = 0;
        if (SkillLevelGemsDic.ContainsKey(_skillLevel))
        {
            int baseValue = SkillLevelGemsDic[_skillLevel];

            int addValue = (int)(baseValue / 10 * 0.2f) * 10;

            if (_times > 0)
            {
                for (int i = 0; i < _times; i++)
                {
                    result += baseValue + addValue * i;
                }
            }
            else
            {
                result = 0;
            }
			// For levels missing from the table, _oneTimeGems keeps the caller's value and the
			// result is 0.
			_oneTimeGems = baseValue + addValue * _times;
        }
        return result;
    }
	
    // 包袱拓展对应扩充的pos数
    public static int PackageFriendExpandFormula(int _times)
    {
        // Up to 5 expansions give 20, 6 to 10 give 40, and more than 10 give 80.
        int value = 0;
        if (_times <= 5)
        {
            value = 20;
        }
        else if (_times <= 10)
        {
            value = 40;
        }
        else if (_times <= 15)
        {
            value = 80;
        }
        else
        {
            value = 80;
        }
        return value;
    }

    /// <summary>
    /// 进化所需要的金钱数
    /// </summary>
    public static int Evolution_NeedCoins(Weapon weapon)
    {
        // Stars 1 to 4 read the table, e.g. 3 stars cost 5000; any other star costs 10000.
        if (m_StarCoinsPair.ContainsKey(weapon.star))
        {
            return m_StarCoinsPair[weapon.star];
        }
        return 10000;
    }

    /// <summary>
    ///  进化所需要的金石数
    /// </summary>
    public static int Evolution_NeedGems(Weapon weapon, int leftNum)
    {
        // The per-item cost is multiplied by leftNum, e.g. 2 stars with 3 remaining give 15.
        if (m_StarGemsPair.ContainsKey(weapon.star))
        {
            return m_StarGemsPair[weapon.star] * leftNum;
        }
        return 20 * leftNum;
    }

    /// <summary>
    ///  升级所需要的金钱数
    /// </summary>
    public static int WeaponUpdate_NeedCoins(Weapon weapon, int materialWeaponCount)
    {
        // Example: a level 4 weapon fed 3 materials costs 4 * 3 * 75 = 900 coins.
        return weapon.Level * materialWeaponCount * 75;
    }

    /// <summary>
    /// 包袱中最大的ID值，有删除导致不连续
    /// </summary>
    public static int GetMaxBagID(Dictionary<int, Weapon> weapons)
    {
        // Returns 0 for an empty bag; keys are not assumed contiguous, so every key is scanned.
        int maxId = 0;
        foreach (KeyValuePair<int, Weapon > psKvp in weapons)
        {
            if (psKvp.Key > maxId)
                maxId = psKvp.Key;
        }
        return maxId;
    }

    /// <summary>
    /// 出售所获取到的金额
    /// </summary>
    public static int getWeaponSell(List<WeaponInfo> weapons)
    {        
        // Sums getWeaponSellCoin over the list; an empty list sells for 0.
        int val = 0;
        foreach(WeaponInfo weapon in weapons)
        {
			val += getWeaponSellCoin(weapon.kind, weapon.rarity, weapon.level);
        }
        return val;
    }
	/// <summary>
	/// The price key is kind * 10 + rarity, a two-digit code while rarity stays in 0 to 9. Example:
	/// kind 3, rarity 2 gives key 32, so a level 5 weapon sells for 700 * 5 = 3500; unknown pairs
	/// sell for 0.
	/// </summary>
	public static int getWeaponSellCoin(int kind, int rarity, int level)
	{
		Dictionary<int,int> WeaponSellCoin = 
				new Dictionary<int, int>()
				{{11, 100},{12, 150},{13, 200},
				 {21, 200},{22, 400},{23, 800},
				 {31, 300},{32, 700},{33, 1600},{34, 2000},{35,3000},
				 {41, 450},{42, 850},{43, 1750}
				};
			
		int type = kind*10 + rarity;
		if(WeaponSellCoin.ContainsKey(type))
		{
			return WeaponSellCoin[type] * level;
		}
		return 0;			
	}
    // 读取音乐设置
    public static void GetVolume(float musicVolume, float soundVolume)
    {
        //---------读取声音大小保存设置---------
        AudioManager.m_pIns.UpdateMusicVolume(Convert.ToSingle(ProfileManager.GetSingleton().GetString("MusicVolum", musicVolume.ToString())));
        // The passed values serve only as defaults when nothing is saved; stored strings are
        // parsed back with Convert.ToSingle using the current culture.
        AudioManager.m_pIns.soundVolume = Convert.ToSingle(ProfileManager.GetSingleton().GetString("AudioVolum", soundVolume.ToString()));
    }

    // 保存音乐记录
    public static void SetVolume(float musicVolume, float soundVolume)
    {
        // Writes the same keys GetVolume reads, as strings formatted in the current culture.
        ProfileManager.GetSingleton().SetString("MusicVolum", musicVolume.ToString());
        ProfileManager.GetSingleton().SetString("AudioVolum", soundVolume.ToString());
    }

    #region [Lansquenet]

    /// <summary>
    /// Example: a 3-star weapon at level 10 scores 300 + 100 = 400.
    /// </summary>
    public static int Lansquenet_GetFight(int _star, int _weaponLevel)
    {
        return _star * 100 + _weaponLevel * 10;
    }

    #endregion
}
