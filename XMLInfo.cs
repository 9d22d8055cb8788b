/*
 * Parses one chapter's XML from Resources into stage data. The constructor loads the chapter text
 * and keeps the child nodes of its Chapter root, and both public readers scan those nodes for
 * Stage elements. GetStageInfoByStage empties the single shared StageInfo and fills it from the
 * matching stage's config, waves and elites, plus the boss list from BossConfigReader. It then
 * hands that same object to the callback, so a caller's reference changes on the next call.
 * GetPreLoadConfig instead builds a fresh summary per stage, keyed by id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.Globalization;

public class XMLInfo
{
    /// <summary>
    /// Shared wave list; readStageWaves appends one inner list per Wave node, then assigns this
    /// same list to stageInfo.waves.
    /// </summary>
    private List<List<EnemyInfomation>>
        waves;
    private StageInfo stageInfo;
    XmlDocument xmlDoc;
    XmlNodeList stageList;

    /// <summary>
    /// Reads the resource Chapters/chapter plus the index, so index 2 gives Chapters/chapter2. Only
    /// XmlException is caught and logged, and stageList is then left unset.
    /// </summary>
    public XMLInfo(int _chapterIndex)
    {
        waves = new List<List<EnemyInfomation>>();
        stageInfo = new StageInfo();
        xmlDoc = new XmlDocument();
        try
        {
            TextAsset _readTxt = (TextAsset)Resources.Load("Chapters/chapter" + _chapterIndex, typeof(TextAsset));
            xmlDoc.LoadXml(_readTxt.text);
            stageList = xmlDoc.SelectSingleNode("Chapter").ChildNodes;
        }
        catch (XmlException e)
        {
            Debug.LogError("加载XML文件异常:" + e.Message);
        }
    }

    public void GetStageInfoByStage(int _stageIndex, ReadXMlCallBack callback)
    {

        // Clearing first means a stage id with no match hands the callback empty lists, while
        // name, id and the other scalar fields still hold the previous stage's values.
        clearStageInfo();
        foreach (XmlNode node in stageList)
        {

            // GetType must be exactly XmlElement, so comment and whitespace nodes are skipped. An
            // id attribute that is missing or not an integer makes int.Parse throw. If two Stage
            // nodes share the id, both are read and their waves are appended together.
            if (typeof(XmlElement).Equals(node.GetType()) && "Stage".Equals(node.Name)
                && int.Parse(((XmlElement)node).GetAttribute("id")) == _stageIndex)
            {
                stageInfo.id = _stageIndex;
                readStageWaves(node);
            }
        }
        callback(stageInfo);
    }

    public Dictionary<int, PreLoadConfig> GetPreLoadConfig()
    {
        // Each Stage element must have StageConfig/NativeConfig with Name, Type, IsSpecialStage,
        // Describe, Fatigue and MonsterLevel; a missing node throws while reading.
        Dictionary<int, PreLoadConfig> preLoad = new Dictionary<int, PreLoadConfig>();
        foreach (XmlNode node in stageList)
        {
            if (typeof(XmlElement).Equals(node.GetType()) && "Stage".Equals(node.Name))
            {
                PreLoadConfig _nativeConfig = new PreLoadConfig();
                XmlNode _stageConfigNode = node.SelectSingleNode("StageConfig");
                XmlNode _nativeConfigNode = _stageConfigNode.SelectSingleNode("NativeConfig");
                _nativeConfig.name = _nativeConfigNode.SelectSingleNode("Name").InnerText;
                // Type is matched to STAGE_TYPE ignoring case.
                _nativeConfig.type = (STAGE_TYPE)Enum.Parse(typeof(STAGE_TYPE), _nativeConfigNode.SelectSingleNode("Type").InnerText, true);
                _nativeConfig.isSpecialStage = Boolean.Parse(_nativeConfigNode.SelectSingleNode("IsSpecialStage").InnerText);
                _nativeConfig.describe = _nativeConfigNode.SelectSingleNode("Describe").InnerText;
                _nativeConfig.fatigue = int.Parse(_nativeConfigNode.SelectSingleNode("Fatigue").InnerText);
                _nativeConfig.monsterLevel = int.Parse(_nativeConfigNode.SelectSingleNode("MonsterLevel").InnerText);
                // EnemyColor is optional: a missing or non-integer value falls back to 0.
                try
                {
                    _nativeConfig.enemyColor = int.Parse(_nativeConfigNode.SelectSingleNode("EnemyColor").InnerText);
                }
                catch (Exception)
                {
                    _nativeConfig.enemyColor = 0;
                }
                // Dictionary.Add throws on a repeated stage id.
                preLoad.Add(int.Parse(((XmlElement)node).GetAttribute("id")), _nativeConfig);
            }
        }
        return preLoad;
    }
    /// <summary>
    /// 读取波次信息
    /// </summary>
    /// <param name="_stageNode"></param>
    private void readStageWaves(XmlNode _stageNode)
    {
        // Children are handled by name; anything other than StageConfig, Wave and Elite is
        // ignored.
        XmlNodeList stageChildNodes = _stageNode.ChildNodes;
        foreach (XmlNode node in stageChildNodes)
        {
            List<EnemyInfomation> enemyInfoList = new List<EnemyInfomation>();
            if ("StageConfig".Equals(node.Name))
            {
                XmlNode nativeConfigNode = node.SelectSingleNode("NativeConfig");
                readNativeConfig(nativeConfigNode);
            }
            else if ("Wave".Equals(node.Name))
            {
                XmlElement wave = (XmlElement)node;
                int _row = 0;
                float _wait = 0;
                string _type = null;

                foreach (XmlNode n in wave.ChildNodes)
                {
                    if ("enemy".Equals(n.Name))
                    {
                        XmlElement enemy = (XmlElement)n;
                        _type = enemy.GetAttribute("type");
                        _row = int.Parse(enemy.GetAttribute("row"));
                        _wait = float.Parse(enemy.GetAttribute("wait"), CultureInfo.InvariantCulture);
                        // For a type of 07-2, characters 0–1 parse to 7, whose string form
                        // Enum.Parse reads as the numeric value, and character 3 gives colour 2.
                        // Character 2 is never read, and a type shorter than four characters
                        // throws.
                        ENEMY_TYPE _enemyType = (ENEMY_TYPE)Enum.Parse(typeof(ENEMY_TYPE), int.Parse(_type.Substring(0, 2)).ToString());
                        WEAPON_COLOR _color = (WEAPON_COLOR)Enum.Parse(typeof(WEAPON_COLOR), _type[3].ToString());
                        EnemyInfomation info = new EnemyInfomation(_enemyType, _color, _row, _wait);
                        info.isElite = false;
                        enemyInfoList.Add(info);
                    }
                }
                // Every Wave node adds one list, even an empty one, so wave indices follow the XML
                // order.
                waves.Add(enemyInfoList);                
            }
            else if ("Elite".Equals(node.Name))
            {
                // Each Elite node builds a new list that replaces stageInfo.elites, so only the
                // last Elite node's entries remain.
                List<EliteInfo> eliteList = new List<EliteInfo>();
                XmlElement elite = (XmlElement)node;
                foreach (XmlNode no in elite.ChildNodes)
                {
                    if ("elite".Equals(no.Name))
                    {
                        XmlElement eliteEnemy = (XmlElement)no;
                        // Fields are set directly rather than through the four-argument
                        // EnemyInfomation constructor, so id and postionX keep their defaults for
                        // elites.
                        EliteInfo info = new EliteInfo();
                        string type = eliteEnemy.GetAttribute("type");
                        info.enemyType = (ENEMY_TYPE)Enum.Parse(typeof(ENEMY_TYPE), int.Parse(type.Substring(0, 2)).ToString());
                        info.row = int.Parse(eliteEnemy.GetAttribute("row"));
                        info.waitTime = float.Parse(eliteEnemy.GetAttribute("wait"), CultureInfo.InvariantCulture);
                        info.color = (WEAPON_COLOR)Enum.Parse(typeof(WEAPON_COLOR), type[3].ToString());
                        info.wave = int.Parse(eliteEnemy.GetAttribute("wave"));
                        info.scale = float.Parse(eliteEnemy.GetAttribute("scale"), CultureInfo.InvariantCulture);
                        info.hp = int.Parse(eliteEnemy.GetAttribute("hp"));
                        info.speed = float.Parse(eliteEnemy.GetAttribute("speed"), CultureInfo.InvariantCulture);
                        info.attack = int.Parse(eliteEnemy.GetAttribute("attack"));
                        info.isElite = true;
                        eliteList.Add(info);
                    }
                }
                stageInfo.elites = eliteList;
            }
        }
        stageInfo.waves = waves;
        // Uses the id set by GetStageInfoByStage before this call, and replaces the bosslist that
        // was cleared earlier.
        stageInfo.bosslist = BossConfigReader.Instance().ReadBossListByStage(stageInfo.id);
    }

    public void readNativeConfig(XmlNode xmlNode)
    {
        XmlNodeList xlist = xmlNode.ChildNodes;
        // Name, IsSpecialStage, Type, Fatigue, Exp, Coin, Describe, HpMul and SpeedMul are
        // required. Floats parse with the invariant culture, so a dot is the decimal separator
        // whatever the device locale.
        stageInfo.name = xmlNode.SelectSingleNode("Name").InnerText;

        stageInfo.isSpecialStage = Boolean.Parse(xmlNode.SelectSingleNode("IsSpecialStage").InnerText);
        stageInfo.type = (STAGE_TYPE)Enum.Parse(typeof(STAGE_TYPE), xmlNode.SelectSingleNode("Type").InnerText, true);
        stageInfo.fatigue = int.Parse(xmlNode.SelectSingleNode("Fatigue").InnerText);
        stageInfo.experience = int.Parse(xmlNode.SelectSingleNode("Exp").InnerText);
        stageInfo.coin = int.Parse(xmlNode.SelectSingleNode("Coin").InnerText);
        stageInfo.describe = xmlNode.SelectSingleNode("Describe").InnerText;
        stageInfo.HpMultiple = float.Parse(xmlNode.SelectSingleNode("HpMul").InnerText, CultureInfo.InvariantCulture);
        stageInfo.SpeedMultiple = float.Parse(xmlNode.SelectSingleNode("SpeedMul").InnerText, CultureInfo.InvariantCulture);
        // LastWaveSpeed and LastWaveHP default to 1 when absent or unparsable; the HP tag is
        // written in upper case.
        try
        {
            stageInfo.LastWaveSpeed = float.Parse(xmlNode.SelectSingleNode("LastWaveSpeed").InnerText, CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            stageInfo.LastWaveSpeed = 1;
        }
        try
        {

            stageInfo.LastWaveHp = float.Parse(xmlNode.SelectSingleNode("LastWaveHP").InnerText, CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            stageInfo.LastWaveHp = 1;
        }

        //读取敌人血量信息
        xlist = xmlNode.SelectSingleNode("EnemyHP").ChildNodes;
        foreach (XmlNode node in xlist)
        {
            if (typeof(XmlElement).Equals(node.GetType()))
            {
                // Each EnemyHP child maps a case-insensitive ENEMY_TYPE name to an integer HP; a
                // repeated type makes Add throw here, outside any try.
                stageInfo.enemyHP.Add((ENEMY_TYPE)Enum.Parse(typeof(ENEMY_TYPE), ((XmlElement)node).GetAttribute("type"), true), int.Parse(node.InnerText));
                try
                {
                    // Speed is an optional integer attribute; if it is missing or unparsable, the
                    // exception is swallowed and only the HP entry is kept.
                    stageInfo.enemySpeed.Add((ENEMY_TYPE)Enum.Parse(typeof(ENEMY_TYPE), ((XmlElement)node).GetAttribute("type"), true), int.Parse(((XmlElement)node).GetAttribute("speed")));
                }
                catch (Exception)
                {
                }
            }
        }
        //读取敌人掉落信息
        stageInfo.rareEnemyShowPro = float.Parse(xmlNode.SelectSingleNode("RareEnemyShowPro").InnerText, CultureInfo.InvariantCulture);
        stageInfo.goldenBoxPro = float.Parse(xmlNode.SelectSingleNode("GoldenBoxPro").InnerText, CultureInfo.InvariantCulture);
        stageInfo.DropItemId = xmlNode.SelectSingleNode("DropItemId").InnerText;
        // The rarity attribute sits on the DropItemId element itself.
        stageInfo.RareDropRarity = int.Parse(((XmlElement)xmlNode.SelectSingleNode("DropItemId")).GetAttribute("rarity"));
        xlist = xmlNode.SelectSingleNode("NormalBoxPro").ChildNodes;
        for (int i = 0; i < xlist.Count; i++)
        {
            if (typeof(XmlElement).Equals(xlist[i].GetType()))
            {
                stageInfo.NormalBoxId.Add(((XmlElement)xlist[i]).GetAttribute("id"));
                // Id and probability are appended in pairs, which keeps both lists index-aligned.
                // Each probability is scaled by BoxDropProRatio, so 0.2 with a ratio of 1.5
                // becomes 0.3.
                stageInfo.NormalBoxPro.Add(float.Parse(xlist[i].InnerText, CultureInfo.InvariantCulture) * GameRunningData.m_pIns.BoxDropProRatio);
            }
        }
    }

    /// <summary>
    /// Resets waves, elites, enemyHP, enemySpeed, the box lists and bosslist; other StageInfo
    /// fields keep values from the previous stage.
    /// </summary>
    private void clearStageInfo()
    {
        // After the first stage read, stageInfo.waves is the waves field itself, so this also
        // empties that field before new waves are appended.
        stageInfo.waves.Clear();
        stageInfo.enemyHP.Clear();
        stageInfo.enemySpeed.Clear();
        stageInfo.elites.Clear();
        stageInfo.NormalBoxId.Clear();
        stageInfo.NormalBoxPro.Clear();
        stageInfo.bosslist.Clear();
    }

}
/// <summary>
/// Describes one enemy spawn entry. The four-argument constructor fills it from a Wave enemy and
/// leaves hp, speed, wave and index at their defaults.
/// </summary>
public class EnemyInfomation
{

    public ENEMY_TYPE enemyType;
    public WEAPON_COLOR color;
    public int wave;
    public int index;
    public int row;
    public float postionX;
    public float waitTime;
    public int hp;
    public float speed;
    public bool isSummon = false;     //是否为召唤物
    public string id;
    public int drop;
    public string dropItemId;
    public bool isElite;
    public EnemyInfomation() { }
    public EnemyInfomation(ENEMY_TYPE _enemyType, WEAPON_COLOR _color, int _row, float _waitTime)
    {
        enemyType = _enemyType;
        color = _color;
        row = _row;
        postionX = Common.ENEMY_SPAWN_TOP;
        waitTime = _waitTime;
        // The type is zero-padded to two digits, followed by '0' and the colour value: type 5 with
        // colour 2 gives 0502, and type 12 with colour 3 gives 1203.
        id = ((((int)_enemyType) >= 10) ? ("" + (int)_enemyType) : ("0" + (int)_enemyType)) + "0" + (int)_color;
        drop = 0;
        dropItemId = null;
    }
}
public class BossInfomation
{
    public BOSS_TYPE type;
    public WEAPON_COLOR color;
    public int row;
    public int hp;
    public int speed;
    public int damage;
    public int wave;
    public int wait;
    public int iq;
    public int drop;
    public string dropItemId;
    public List<BossSkillInfo> skillinfo;
    public float scale;
    public float healRatio;

    /// <summary>
    /// The skill list starts empty, so callers can add to it without a null check.
    /// </summary>
    public BossInfomation()
    {
        skillinfo = new List<BossSkillInfo>();
    }
}
public class EliteInfo : EnemyInfomation
{
    public float scale;
    public int attack;
}
public class BossSkillInfo
{
    public String skillInfoName;
}
/// <summary>
/// GetPreLoadConfig sets only name, type, isSpecialStage, describe, fatigue, monsterLevel and
/// enemyColor; the remaining flags keep their false default there.
/// </summary>
public class PreLoadConfig
{
    public String describe;
    public int fatigue;
    public String name;
    public STAGE_TYPE type;
    public int monsterLevel;
    public int enemyColor;
    public bool isOpen;
    public bool isSpecialStage;
    public bool isDoublePro;
    public bool isDoubleCoin;
    public bool isHalfFatigue;
}

public class ChapterInfo
{
    public int chapterId { get; set; }
    public int type { get; set; }
    public string BeginTime { get; set; }
    public string EndTime { get; set; }
    public float CoinMultiple { get; set; }
    public float ExpMultiple { get; set; }
    public float DropMultiple { get; set; }
    public float APMultiple { get; set; }
    public float RareShowMultiple { get; set; }
    public float stageLimitTimes { get; set; }
    public string ActivityName { get; set; }
}
public class StageInfo
{
    public List<List<EnemyInfomation> > waves;
    public List<EliteInfo> elites;
    public int id;
    public string name;
    public bool isSpecialStage;
    public int fatigue;
    public STAGE_TYPE type;
    public string describe;
    public int experience;
    public int coin;
    public float HpMultiple;
    public float SpeedMultiple;
    public float LastWaveHp;
    public float LastWaveSpeed;
    public Dictionary<ENEMY_TYPE, int> enemyHP;
    public Dictionary<ENEMY_TYPE, int> enemySpeed;
    public float rareEnemyShowPro;
    public float goldenBoxPro;
    public string DropItemId;
    public int RareDropRarity;
    public List<float> NormalBoxPro;
    public List<string> NormalBoxId;
    public List<BossInfomation> bosslist;

    /// <summary>
    /// Every collection is allocated here because clearStageInfo calls Clear on them before
    /// anything is read.
    /// </summary>
    public StageInfo()
    {
        waves = new List<List<EnemyInfomation> >();
        elites = new List<EliteInfo>();
        enemyHP = new Dictionary<ENEMY_TYPE, int>();
        NormalBoxPro = new List<float>();
        NormalBoxId = new List<string>();
        bosslist = new List<BossInfomation>();
        enemySpeed = new Dictionary<ENEMY_TYPE, int>();
    }
}
