/*
 * Loads and saves the player's profile, weapons, materials, limited-stage counts and volume in
 * PlayerPrefs, moving data between those keys and the shared GameRunningData instance. Every key
 * is prefixed with the static SaveFile, and ints and strings pass through DataEncry while floats
 * are stored in plain form. GetUserData picks the start path: a first run builds default user data
 * and starter weapons and saves them, and later runs read everything back through GetAll. Lists
 * are stored as separator-terminated strings, and the package keeps one key per weapon plus an
 * index list that each add or delete rewrites.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ProfileManager
{
    /// <summary>
    /// When the shared game data exists, the prefix is replaced by the trimmed device identifier,
    /// so every key read or written afterwards uses that prefix; GetSingleton creates the instance
    /// on its first call.
    /// </summary>
    public ProfileManager()
    {
        if (GameRunningData.m_pIns != null)
        {
            ProfileManager.SaveFile = SystemInfo.deviceUniqueIdentifier.Trim();
        }
    }

    static ProfileManager m_pIns;
    /// <summary>
    /// Prefix put before every key; this starting value is kept only if the constructor skips the
    /// replacement.
    /// </summary>
    public static string SaveFile = "Save_";
    public static ProfileManager GetSingleton()
    {
        if (m_pIns == null)
        {
            m_pIns = new ProfileManager();
            return m_pIns;
        }
        return m_pIns;
    }

    public void GetUserData()
    {
        // A missing flag reads as 0, so a new install builds defaults; the flag is set only after
        // InitProfile has written them.
        if (this.GetInt("IsFirstLoginGame", 0) == 0)
        {
            this.InitProfile();
            this.SetInt("IsFirstLoginGame", 1);
        }
        else
        {
            this.GetAll();
        }
    }

    private void InitProfile()
    {
        // Order matters: user info is saved, then the starter weapons, then volume is read, which
        // on a fresh profile yields the defaults 0.5 and 1.
        this.SetUserInfo();
        this.SetInitWeapon();
        this.GetVolume();
    }

    public void GetAll()
    {
        GameRunningData.m_pIns.userInfo = EntityTool.Profile2Entity<UserInfo>(string.Empty);
        GameRunningData.m_pIns.limitStageInfo.Clear();
        // RemoveEmptyEntries drops the empty piece after the final bar, so "3:2|5:1|" gives stage
        // 3 with 2 and stage 5 with 1; a malformed pair makes int.Parse throw, and a repeated
        // stage makes Add throw.
        foreach (string _item in GetString("limitStageInfo").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] _pair = _item.Split(':');
            GameRunningData.m_pIns.limitStageInfo.Add(int.Parse(_pair[0]), int.Parse(_pair[1]));
        }
        this.GetPackage();
        this.GetMaterialInfo();
        this.GetVolume();
    }

    private void GetVolume()
    {
        // Missing keys fall back to 0.5 for music and 1 for sound.
        GameRunningData.m_pIns.volume_Music = Convert.ToSingle(GetString("MusicVolum", "0.5"));
        GameRunningData.m_pIns.volum_Audio = Convert.ToSingle(GetString("AudioVolum", "1"));
    }

    public void SaveAll()
    {
        // Writes user info, then weapons with equips and MaxIndex, then materials; volume is not
        // written here.
        this.SaveUserInfo();
        this.SavePackageInfo();
        this.SaveMaterialInfo();
    }

    public void SaveUserInfo()
    {
        EntityTool.Entity2Profile(GameRunningData.m_pIns.userInfo, string.Empty);
        //活动关卡已挑战次数："关卡:次数|"
        string _str = string.Empty;
        foreach (KeyValuePair<int, int> kv in GameRunningData.m_pIns.limitStageInfo)
        {
            _str += kv.Key + ":" + kv.Value + "|";
        }
        SetString("limitStageInfo", _str);
    }

    public void SaveMaterialInfo()
    {
        string _str = string.Empty;
        foreach (KeyValuePair<string, MaterialBase> kv in GameRunningData.m_pIns.package.materials)
        {
            // Each save id ends with a bar, which GetMaterialInfo relies on when it skips the last
            // split piece.
            _str += kv.Value.GetSaveId() + "|";
        }
        SetString("materials", _str);
    }

    public void GetMaterialInfo()
    {
        GameRunningData.m_pIns.package.materials.Clear();
        string _str = GetString("materials");
        string[] _allAttribute = _str.Split('|');
        // The piece after the final bar is empty and skipped: "a|b|" splits into three pieces and
        // loads two, and an empty stored string loads nothing.
        for (int i = 0; i < _allAttribute.Length - 1; i++)
        {
            MaterialBase materialBase = MaterialReader.Instance().GetMaterialBySaveId(_allAttribute[i]);
            // Materials are keyed by id, so two saved entries with the same id make Add throw.
            GameRunningData.m_pIns.package.materials.Add(materialBase.id, materialBase);
        }
    }

    public void AddMaterialInfo(MaterialBase _material)
    {
        // For a known id only the stored entry's Num rises by one and the passed object is
        // dropped; a new id stores the passed object itself. Either way the whole material list is
        // rewritten.
        if (GameRunningData.m_pIns.package.materials.ContainsKey(_material.id))
        {
            GameRunningData.m_pIns.package.materials[_material.id].Num++;
        }
        else
        {
            GameRunningData.m_pIns.package.materials.Add(_material.id, _material);
        }

        SaveMaterialInfo();
    }

    public void SavePackageInfo()
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, Weapon> kvPair in GameRunningData.m_pIns.package.weapons)
        {
            // Builds an index list such as "0;1;2;" and writes one key per weapon holding its
            // identifier.
            sb.Append(kvPair.Value.index + ";");
            this.SetString("PackageWeapons" + kvPair.Value.index, kvPair.Value.GetWeaponIdentifier());
        }
        this.SetString("PackageWeaponIndexStr", sb.ToString());

        this.SaveCurrentEquipWeapon();
        this.SetInt("PackageMaxIndex", GameRunningData.m_pIns.package.MaxIndex);
    }

    public void SaveCurrentEquipWeapon()
    {
        string _str = string.Empty;
        foreach (int i in GameRunningData.m_pIns.package.currentEquips)
        {
            _str += i + ";";
        }
        SetString("PackageCurrentEquips", _str);
    }

    public void GetPackage()
    {
        GameRunningData.m_pIns.package.weapons.Clear();
        string _str = this.GetString("PackageWeaponIndexStr", string.Empty);
        // With no index list the weapon map stays empty, but MaxIndex and the equips are still
        // read.
        if (!_str.Equals(string.Empty))
        {
            string[] _allAttribute = _str.Split(';');
            // Length - 1 skips the empty piece after the trailing semicolon.
            for (int i = 0; i < _allAttribute.Length - 1; i++)
            {
                Weapon weapon = WeaponFactory.Instance().CreateWeapon(GetString("PackageWeapons" + _allAttribute[i], string.Empty));
                weapon.index = int.Parse(_allAttribute[i]);
                // A repeated index makes Add throw; the catch drops it, so the first weapon loaded
                // with that index stays.
                try
                {
                    GameRunningData.m_pIns.package.weapons.Add(weapon.index, weapon);
                }
                catch
                {
                }
            }
        }
        // MaxIndex comes from its own key, not from the loaded indices, so AddWeapon continues
        // from the saved counter.
        GameRunningData.m_pIns.package.MaxIndex = GetInt("PackageMaxIndex", 0);
        string currentEquips = GetString("PackageCurrentEquips", string.Empty);
        GameRunningData.m_pIns.package.currentEquips.Clear();
        if (!currentEquips.Equals(string.Empty))
        {
            string[] currentEquipsList = currentEquips.Split(';');
            for (int i = 0; i < currentEquipsList.Length - 1; i++)
            {
                GameRunningData.m_pIns.package.currentEquips.Add(int.Parse(currentEquipsList[i]));
            }
        }
    }

    /// <summary>
    /// Add new weapon to package
    /// </summary>
    /// <param name="_weapon">the weapon need to add to package</param>
    /// <returns>return -1 means weapon is null; otherwise the weapon index in package</returns>
    public int AddWeapon(Weapon _weapon)
    {
        if (_weapon == null)
        {
            return -1;
        }

        // The counter is raised before use, so indices freed by deletes are not handed out again:
        // after the starter set (MaxIndex 2) the first added weapon gets 3.
        GameRunningData.m_pIns.package.MaxIndex++;
        _weapon.index = GameRunningData.m_pIns.package.MaxIndex;
        if (!GameRunningData.m_pIns.package.weapons.ContainsKey(_weapon.index))
        {
            GameRunningData.m_pIns.package.weapons.Add(_weapon.index, _weapon);
        }
        this.SetString("PackageWeapons" + _weapon.index, _weapon.GetWeaponIdentifier());
        // The whole index list is rebuilt from the map and written together with the new counter.
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, Weapon> kvPair in GameRunningData.m_pIns.package.weapons)
        {
            sb.Append(kvPair.Value.index + ";");
        }
        this.SetInt("PackageMaxIndex", GameRunningData.m_pIns.package.MaxIndex);
        this.SetString("PackageWeaponIndexStr", sb.ToString());
        return _weapon.index;
    }

    public void DeleteWeapon(int _index)
    {

        // Remove on a missing index does nothing, yet the weapon key is deleted and the index list
        // is still rewritten.
        GameRunningData.m_pIns.package.weapons.Remove(_index);
        this.DeleteKey("PackageWeapons" + _index);
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, Weapon> kvPair in GameRunningData.m_pIns.package.weapons)
        {
            sb.Append(kvPair.Value.index + ";");
        }
        this.SetString("PackageWeaponIndexStr", sb.ToString());
    }

    public void DeleteWeapon(string[] _indexArr)
    {
        foreach (string _index in _indexArr)
        {
            // A non-numeric entry makes int.Parse throw, leaving earlier entries removed but the
            // index list not yet rewritten.
            GameRunningData.m_pIns.package.weapons.Remove(int.Parse(_index));
            this.DeleteKey("PackageWeapons" + _index);
        }
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, Weapon> kvPair in GameRunningData.m_pIns.package.weapons)
        {
            sb.Append(kvPair.Value.index + ";");
        }
        this.SetString("PackageWeaponIndexStr", sb.ToString());
    }

    public void UpdateWeapon(int _index, Weapon _weapon)
    {
        _weapon.index = _index;
        // Only the weapon's own key is written; GetPackage loads it back only if the index is
        // already in the saved index list.
        GameRunningData.m_pIns.package.weapons[_index] = _weapon;
        this.SetString("PackageWeapons" + _index, _weapon.GetWeaponIdentifier());
    }

    public bool SaveWeaponIsShow(string _weaponId)
    {
        //background is or not new weapon
        if (this.GetInt("WeaponShow" + _weaponId, 0) == 0)
        {
            // The first call for an id marks it and returns false; later calls return true.
            this.SetInt("WeaponShow" + _weaponId, 1);
            return false;
        }
        return true;
    }

    //=============== package new tag =================
    public bool IsNewWeaponInPackage(string _weaponId)
    {
        // Opposite sense to SaveWeaponIsShow: true only on the first call for an id, after which
        // it returns false.
        if (GetInt("PackageNewWeapon" + _weaponId, 0) == 0)
        {
            SetInt("PackageNewWeapon" + _weaponId, 1);
            return true;
        }
        return false;
    }

    public void Clear()
    {
        // DeleteAll wipes every PlayerPrefs key, not only those with this prefix. The first-login
        // flag is set again so the next GetUserData loads instead of rebuilding, and InitProfile
        // fills the fresh Package before the menu scene loads.
        PlayerPrefs.DeleteAll();
        this.SetInt("IsFirstLoginGame", 1);

        GameRunningData.m_pIns.userInfo = new UserInfo();

        GameRunningData.m_pIns.package = new Package();
        GameRunningData.m_pIns.friendsDic.Clear();
        this.InitProfile();
        GameRunningData.m_pIns.isDisplayingLottery = false;

        GameRunningData.m_pIns.LoadScene("Menu", false);
    }
    public void SetInt(string _key, int _value)
    {
        // Ints are stored as encoded strings, so they must be read back with GetInt here, not
        // PlayerPrefs.GetInt.
        PlayerPrefs.SetString(ProfileManager.SaveFile + _key, DataEncry.SaveEncryInt(_value));
    }

    public void SetFloat(string _key, float _value)
    {
        // Floats skip DataEncry and are stored in plain form.
        PlayerPrefs.SetFloat(ProfileManager.SaveFile + _key, _value);
    }

    public void SetString(string _key, string _value)
    {
        PlayerPrefs.SetString(ProfileManager.SaveFile + _key, DataEncry.SaveEncryString(_value));
    }

    public int GetInt(string _key)
    {
        return DataEncry.SaveDecryInt(PlayerPrefs.GetString(ProfileManager.SaveFile + _key));
    }

    public int GetInt(string _key, int _value)
    {
        // The default is encoded first so that, when the key is missing, it goes through the same
        // decoding as a stored value.
        return DataEncry.SaveDecryInt(PlayerPrefs.GetString(ProfileManager.SaveFile + _key, DataEncry.SaveEncryInt(_value)));
    }

    public float GetFloat(string _key)
    {
        return PlayerPrefs.GetFloat(ProfileManager.SaveFile + _key);
    }

    public float GetFloat(string _key, float _value)
    {
        return PlayerPrefs.GetFloat(ProfileManager.SaveFile + _key, _value);
    }

    public string GetString(string _key)
    {
        return DataEncry.SaveDecryString(PlayerPrefs.GetString(ProfileManager.SaveFile + _key));
    }

    public string GetString(string _key, string _value)
    {
        return DataEncry.SaveDecryString(PlayerPrefs.GetString(ProfileManager.SaveFile + _key, DataEncry.SaveEncryString(_value)));
    }

    public bool HasKey(string _key)
    {
        return PlayerPrefs.HasKey(ProfileManager.SaveFile + _key);
    }

    public void DeleteKey(string _key)
    {
        PlayerPrefs.DeleteKey(ProfileManager.SaveFile + _key);
    }

    public void SetInitWeapon()
    {
        // Integer Random.Range excludes the upper bound, so element is 1, 2 or 3.
        int element = UnityEngine.Random.Range(1, 4);
        Weapon _element = WeaponFactory.Instance().CreateWeapon("11" + element + "10100000001");
        Weapon _bullet = WeaponFactory.Instance().CreateWeapon("11" + element + "10100000001");
        Weapon _armor = WeaponFactory.Instance().CreateWeapon("12220100000001");
        // Fixed indices 0 to 2 with MaxIndex 2, so AddWeapon hands out 3 next; only index 0 starts
        // equipped.
        _element.index = 0;
        _bullet.index = 1;
        _armor.index = 2;
        // Add throws if these indices already exist, so this runs on an empty package, as after a
        // first login or Clear.
        GameRunningData.m_pIns.package.weapons.Add(0, _element);
        GameRunningData.m_pIns.package.weapons.Add(1, _bullet);
        GameRunningData.m_pIns.package.weapons.Add(2, _armor);
        GameRunningData.m_pIns.package.currentEquips.Add(0);
        GameRunningData.m_pIns.package.MaxIndex = 2;

        this.SavePackageInfo();
    }

    public void SetUserInfo()
    {
        // Starting values for a new player; the profile is saved right after, then a new-user
        // event with the player id goes to two analytics services.
        UserInfo user = new UserInfo();
        user.userId = "PID" + SystemInfo.deviceUniqueIdentifier;
        user.userName = string.Empty;
        user.level = 1;
        user.exp = 0;
        user.gold = 500;
        user.gem = 20;
        user.friendPoint = 200;
        user.fatigue = 20;
        user.chapterProgress = 1;
        user.stageProgress = 1;
        user.tutorialProgress = 0;
        user.fireSkill = 0;
        user.iceSkill = 1;
        user.windSkill = 2;
        user.NBombNum = 0;
        user.DoubleReward = 0;
        user.bagEnlageTimes = 0;
        user.totalLoginDays = 0;
        user.monthLoginDays = 0;
        user.persistenceLoginDays = 0;
        user.lastServerTime = "2013-10-31 10:02:31";
        user.lastLoginTime = "01/01/0001";
        user.version = string.Empty;
        GameRunningData.m_pIns.userInfo = user;

        SaveUserInfo();

        Dictionary<string, string> _log = new Dictionary<string, string>();
        _log.Add("PlayerID", "" + GameRunningData.m_pIns.userInfo.userId);

        FlurryAgent.logEvent("UniqueUser", _log);
        MobclickAgent.onEvent("UniqueUser", _log);
    }
}
