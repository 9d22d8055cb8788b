/*
 * Loads a boss configuration XML from Resources and turns the Boss elements under its Root into
 * BossInfomation objects for a requested stage id. ReadBossListByStage reads each matching
 * element's attributes, then passes the element to ReadBossSkillByType. That method picks a reader
 * for the boss type, which walks the element's Skill child and returns a list of BossSkillInfo
 * subclasses. The parsed document and the list of Root's children are held in fields and reused by
 * every call, so the resource is parsed once per reader instance.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;

/// <summary>
/// Reached through Instance, which creates one shared reader on first use and hands the same object
/// back on later calls.
/// </summary>
public class BossConfigReader
{
	/// <summary>
	/// BossConfigReader 单体实现
	/// </summary>
	private static BossConfigReader instance;
	/// <summary>
	/// 存储xml文件
	/// </summary>
	private XmlDocument xmlDoc;
	/// <summary>
	/// xml节点
	/// </summary>
	private XmlNodeList xmlNodeList;
	/// <summary>
	/// 构造函数 初始化
	/// </summary>
	public BossConfigReader ()
	{
		xmlDoc = new XmlDocument ();
		TextAsset text = (TextAsset)Resources.Load ("Chapters/bossConfig", typeof(TextAsset));
		xmlDoc.LoadXml (text.text);
		// Only the direct children of Root are kept, so Boss elements must sit directly under Root
		// to be found; a missing Root makes SelectSingleNode return null and this line throws.
		xmlNodeList = xmlDoc.SelectSingleNode ("Root").ChildNodes;
	}
	/// <summary>
	/// 返回单体
	/// </summary>
	/// <returns>The instance.</returns>
	public static BossConfigReader Instance ()
	{
		// The first call runs the constructor and loads the XML; later calls return the cached
		// object without reloading.
		if (instance == null) {
			instance = new BossConfigReader ();
		}
		return instance;
	}
	/// <summary>
	/// Reads the boss list by stage.
	/// </summary>
	/// <returns>The boss list by stage.</returns>
	/// <param name="_stageId">_stage identifier.</param>
	public List<BossInfomation> ReadBossListByStage (int _stageId)
	{	
		// Collects every Boss element whose id equals the stage id, in document order, so a stage
		// with two bosses yields two entries and an unknown stage yields an empty list.
		List<BossInfomation> ret = new List<BossInfomation> ();
		foreach (XmlNode node in xmlNodeList) {
			// The exact type comparison skips comments, whitespace and other non-element children
			// of Root.
			if (typeof(XmlElement).Equals (node.GetType ())) {  
				// The name test short-circuits first, so only Boss elements need a numeric id; a
				// Boss element with a non-integer id makes int.Parse throw FormatException, which
				// aborts the whole lookup even when that boss belongs to another stage.
				if ("Boss".Equals (node.Name) && int.Parse (((XmlElement)node).GetAttribute ("id")) == _stageId) {
					BossInfomation bossInfomation = new BossInfomation ();
					XmlElement ele = (XmlElement)node;
					// type and color are stored as integers and cast straight to their enums, so a
					// number with no matching member is kept as an unnamed enum value rather than
					// rejected.
					bossInfomation.type = (BOSS_TYPE)int.Parse (ele.GetAttribute ("type"));
					// Floats use the invariant culture, so a value such as 1.5 parses the same on
					// devices whose locale uses a comma as the decimal separator.
					bossInfomation.scale = float.Parse (ele.GetAttribute ("scale"), CultureInfo.InvariantCulture);
					bossInfomation.color = (WEAPON_COLOR)int.Parse (ele.GetAttribute ("color"));
					bossInfomation.wave = int.Parse (ele.GetAttribute ("wave"));
					bossInfomation.wait = int.Parse (ele.GetAttribute ("wait"));
					bossInfomation.row = int.Parse (ele.GetAttribute ("row"));
					bossInfomation.hp = int.Parse (ele.GetAttribute ("hp"));
					bossInfomation.speed = int.Parse (ele.GetAttribute ("speed"));
					bossInfomation.damage = int.Parse (ele.GetAttribute ("damage"));
					bossInfomation.iq = int.Parse (ele.GetAttribute ("iq"));
					// The XML attribute is named heal but fills healRatio.
					bossInfomation.healRatio = float.Parse (ele.GetAttribute ("heal"), CultureInfo.InvariantCulture);
					// Skills are parsed after type because the type chooses the reader; the whole
					// Boss element is passed since each reader looks up its own Skill child.
					bossInfomation.skillinfo = ReadBossSkillByType (bossInfomation.type, node);
					ret.Add (bossInfomation);
				}
			}
		}
		
		return ret;
	}

	/// <summary>
	/// 读取boss 技能.
	/// </summary>
	/// <returns>The boss skill by type.</returns>
	/// <param name="_type">_type.</param>
	/// <param name="_node">_node.</param>
	private List<BossSkillInfo> ReadBossSkillByType (BOSS_TYPE _type, XmlNode _node)
	{	
		// Bird and NewBird share one reader, as do Uncle and UncleBrother, and any type not listed
		// gets an empty skill list instead of an error. Each reader expects a Skill child; without
		// one, the cast yields null and reading its ChildNodes throws.
		switch (_type) {
		case BOSS_TYPE.Bird :
			return ReadBirdSkill(_node);
		case BOSS_TYPE.Uncle :
			return ReadUncleSkillInfo (_node);
		case BOSS_TYPE.FatFather :
			return ReadFatFatherSkill (_node);
		case BOSS_TYPE.FatSon :
			return ReadFatSonSkill(_node);
		case BOSS_TYPE.UncleBrother :
			return ReadUncleSkillInfo(_node);
		case BOSS_TYPE.HeadBNurse:
			return ReadNurseSkill (_node);
		case BOSS_TYPE.NewBird:
			return ReadBirdSkill(_node);
		case BOSS_TYPE.ShieldCommander:
			return ReadShieldCommanderSkill(_node);
		default:
			return new List<BossSkillInfo> ();
		}
	}
	/// <summary>
	/// 读取掉落物品.
	/// </summary>
	/// <returns>The drop items.</returns>
	/// <param name="_node">_node.</param>
	private List<DropItem> ReadDropItems (XmlNode _node)
	{	
		// Each drop element under the Drop child becomes one DropItem built from its inner text,
		// parsed as an invariant-culture float, and its id attribute. For example, a drop element
		// with inner text 0.25 gives a DropItem holding 0.25 and that element's id. A missing Drop
		// child makes SelectSingleNode return null, and the ChildNodes access throws.
		List<DropItem> list = new List<DropItem> ();
		XmlNodeList drops = _node.SelectSingleNode ("Drop").ChildNodes;
		foreach (XmlNode drop in drops) {
			if (typeof(XmlElement).Equals (drop.GetType ())) {  
				if ("drop".Equals (drop.Name)) {
					XmlElement ele = (XmlElement)drop;
					DropItem item = new DropItem (float.Parse (ele.InnerText, CultureInfo.InvariantCulture), ele.GetAttribute ("id"));
					list.Add (item);
				}
			}
		}
		return list;
	}
	/// <summary>
	///  读取狂暴大叔的技能数据 目前先定为 初步狂暴 每隔几秒召唤僵尸
	/// </summary>
	/// <returns>The uncle skill info.</returns>
	/// <param name="node">Node.</param>
	private List<BossSkillInfo> ReadUncleSkillInfo (XmlNode node)
	{
		List<BossSkillInfo> skillInfos = new List<BossSkillInfo> ();
		FuryInfo furyInfo;
		CallInfo callInfo;
		// Both fury and call must exist under Skill, because their ChildNodes are read without a
		// null check.
		XmlElement furyEle = (XmlElement)node.SelectSingleNode ("Skill").SelectSingleNode ("fury");
		XmlElement callEle = (XmlElement)node.SelectSingleNode ("Skill").SelectSingleNode ("call");
		furyInfo = new FuryInfo ();
		// An empty fury or call element still adds its info object with default field values. The
		// result therefore always holds exactly two entries, fury first and call second.
		if (furyEle.ChildNodes.Count != 0) {
			furyInfo.FuryRangeWidth = int.Parse (furyEle.SelectSingleNode ("FuryRangeWidth").InnerText);
			furyInfo.FuryRangeHeight = int.Parse (furyEle.SelectSingleNode ("FuryRangeHeight").InnerText);
			furyInfo.Hpincrease = float.Parse (furyEle.SelectSingleNode ("Hpincrease").InnerText, CultureInfo.InvariantCulture);
			furyInfo.SpeedMultiple = int.Parse (furyEle.SelectSingleNode ("SpeedMultiple").InnerText);
			furyInfo.sustainTime = int.Parse (furyEle.SelectSingleNode ("sustainTime").InnerText);
		}

		callInfo = new CallInfo ();
		if (callEle.ChildNodes.Count != 0) {
			callInfo.callZombieNum = int.Parse (callEle.SelectSingleNode ("callZombieNum").InnerText);
			callInfo.callZombieType = int.Parse (callEle.SelectSingleNode ("callZombieType").InnerText);
			callInfo.callZombieHp = int.Parse (callEle.SelectSingleNode ("callZombieHp").InnerText);
			callInfo.callZombieSpeed = float.Parse (callEle.SelectSingleNode ("callZombieSpeed").InnerText, CultureInfo.InvariantCulture);
		}
		skillInfos.Add (furyInfo);
		skillInfos.Add (callInfo);
		return skillInfos;
	}
	/// <summary>
	/// 读取胖子儿子的技能数据 目前是 攻击变得更快 ，速度变快
	/// </summary>
	/// <returns>The fat son skill.</returns>
	/// <param name="node">Node.</param>
	private List<BossSkillInfo> ReadFatSonSkill (XmlNode node)
	{
		List<BossSkillInfo> skillInfos = new List<BossSkillInfo> ();
		FatSonSkillInfo fatSonSkillInfo;
		XmlElement fatSonEle = (XmlElement)node.SelectSingleNode ("Skill");
		
		// An empty Skill element gives an empty list; otherwise every child read below must be
		// present or SelectSingleNode returns null and InnerText throws.
		if (fatSonEle.ChildNodes.Count != 0) {
			fatSonSkillInfo = new FatSonSkillInfo ();
			fatSonSkillInfo.attackTime = int.Parse (fatSonEle.SelectSingleNode ("attackTime").InnerText);
			fatSonSkillInfo.zombieType = int.Parse (fatSonEle.SelectSingleNode ("zombieType").InnerText);
			// The XML element callZombieNum fills the callZombieCount field.
			fatSonSkillInfo.callZombieCount = int.Parse (fatSonEle.SelectSingleNode ("callZombieNum").InnerText);
			fatSonSkillInfo.callZombieHp = int.Parse (fatSonEle.SelectSingleNode ("callZombieHp").InnerText);
			fatSonSkillInfo.callZombieSpeed = float.Parse (fatSonEle.SelectSingleNode ("callZombieSpeed").InnerText, CultureInfo.InvariantCulture);
			fatSonSkillInfo.addSpeed = float.Parse (fatSonEle.SelectSingleNode ("addSpeed").InnerText, CultureInfo.InvariantCulture);
			fatSonSkillInfo.addLimit = int.Parse (fatSonEle.SelectSingleNode ("addLimit").InnerText);
			skillInfos.Add (fatSonSkillInfo); 
		}
		return skillInfos;
	}
	/// <summary>
	/// 读取胖子父亲的技能数据
	/// </summary>
	/// <returns>The fat fat father skill.</returns>
	/// <param name="node">Node.</param>
	private List<BossSkillInfo> ReadFatFatherSkill (XmlNode node)
	{
		List<BossSkillInfo> skillInfos = new List<BossSkillInfo> ();
		FatFatherThrowInfo fatFatherThrowInfo;
		FatFatherCollideInfo fatFatherCollideInfo;
		XmlElement fatFatherEle = (XmlElement)node.SelectSingleNode ("Skill");
		
		// When Skill has children, ThrowDamage and CollideDamage are parsed outside the try block,
		// so a missing or bad value there throws to the caller. On success the list holds the
		// throw info followed by the collide info.
		if (fatFatherEle.ChildNodes.Count != 0) {
			fatFatherThrowInfo = new FatFatherThrowInfo ();
			fatFatherThrowInfo.throwDamage = int.Parse (fatFatherEle.SelectSingleNode ("ThrowDamage").InnerText);
		
			// The summon fields are optional, and a missing element leaves 0. If a present value
			// fails to parse, the catch only resets callZombieCount to 0; fields assigned before
			// the failing one keep their parsed values.
			try {
				fatFatherThrowInfo.callZombieType = fatFatherEle.SelectSingleNode ("callZombieType") != null ? (ENEMY_TYPE)int.Parse (fatFatherEle.SelectSingleNode ("callZombieType").InnerText) : 0;
				fatFatherThrowInfo.callZombieCount = fatFatherEle.SelectSingleNode ("callZombieCount") != null ? int.Parse (fatFatherEle.SelectSingleNode ("callZombieCount").InnerText) : 0;
				fatFatherThrowInfo.callZombieHp = fatFatherEle.SelectSingleNode ("callZombieHp") != null ? int.Parse (fatFatherEle.SelectSingleNode ("callZombieHp").InnerText) : 0;
				// callZombieSpeed goes through int.Parse, so a value such as 1.5 throws. The catch
				// then runs, leaving callZombieCount at 0 and interval at its default.
				fatFatherThrowInfo.callZombieSpeed = fatFatherEle.SelectSingleNode ("callZombieSpeed") != null ? int.Parse (fatFatherEle.SelectSingleNode ("callZombieSpeed").InnerText) : 0;
				fatFatherThrowInfo.interval = fatFatherEle.SelectSingleNode ("interval") != null ? float.Parse (fatFatherEle.SelectSingleNode ("interval").InnerText, CultureInfo.InvariantCulture) : 0f;
			} catch {
				fatFatherThrowInfo.callZombieCount = 0;
			}
		
			fatFatherCollideInfo = new FatFatherCollideInfo ();
			fatFatherCollideInfo.collideDamage = int.Parse (fatFatherEle.SelectSingleNode ("CollideDamage").InnerText);
			skillInfos.Add (fatFatherThrowInfo);
			skillInfos.Add (fatFatherCollideInfo);
		}
		return skillInfos;
	}
	/// <summary>
	/// 读取小鸟的技能数据
	/// </summary>
	/// <returns>The bird skill.</returns>
	/// <param name="node">Node.</param>
	private List<BossSkillInfo> ReadBirdSkill (XmlNode node)
	{
		List<BossSkillInfo> skillInfos = new List<BossSkillInfo> ();
		// 小鸟的技能下有很多技能 （旋风，俯冲）
		XmlElement birdEle = (XmlElement)node.SelectSingleNode ("Skill");
		if (birdEle.ChildNodes.Count != 0) {
			// Visits every child of Skill in document order. Each child named Hurricane or
			// Subduction adds one entry, so a repeated element adds a repeated entry. Other
			// children, including text and comment nodes, are ignored.
			foreach (XmlNode birdSkillNode in birdEle) {
				if ("Hurricane".Equals (birdSkillNode.Name)) {
					BirdHurricaneInfo birdHurricaneInfo = new BirdHurricaneInfo ();
					// skillInfoName tags each entry so the two kinds can be told apart in the
					// shared BossSkillInfo list.
					birdHurricaneInfo.skillInfoName = "Hurricane";
					birdHurricaneInfo.hp = int.Parse (birdSkillNode.SelectSingleNode ("hp").InnerText);
					birdHurricaneInfo.speed = float.Parse (birdSkillNode.SelectSingleNode ("speed").InnerText, CultureInfo.InvariantCulture);
					birdHurricaneInfo.damage = int.Parse (birdSkillNode.SelectSingleNode ("damage").InnerText);
					birdHurricaneInfo.damageNum = int.Parse (birdSkillNode.SelectSingleNode ("damageNum").InnerText);
					birdHurricaneInfo.hurricaneNum = int.Parse (birdSkillNode.SelectSingleNode ("hurricaneNum").InnerText);
					birdHurricaneInfo.interval = float.Parse (birdSkillNode.SelectSingleNode ("interval").InnerText, CultureInfo.InvariantCulture);
					birdHurricaneInfo.maxDuration = float.Parse (birdSkillNode.SelectSingleNode ("maxDuration").InnerText, CultureInfo.InvariantCulture);
					skillInfos.Add (birdHurricaneInfo);
				} else if ("Subduction".Equals (birdSkillNode.Name)) {
					BirdSubductionInfo birdSubductionInfo = new BirdSubductionInfo ();
					birdSubductionInfo.skillInfoName = "Subduction";
					birdSubductionInfo.damage = int.Parse (birdSkillNode.SelectSingleNode ("damage").InnerText);
					skillInfos.Add (birdSubductionInfo);
				}
			}
			
		}
		return skillInfos;
	}
	
	/// <summary>
	/// Only children of Skill named Heal are read, each adding one HeadNurseHealInfo with its
	/// healRatio; other children are skipped, and an empty Skill gives an empty list.
	/// </summary>
	public List<BossSkillInfo> ReadNurseSkill(XmlNode node){
		List<BossSkillInfo> ret = new List<BossSkillInfo>();
		XmlElement skillEle = (XmlElement)node.SelectSingleNode ("Skill");
		if (skillEle.ChildNodes.Count != 0) {
			foreach (XmlNode skill in skillEle.ChildNodes) {
				if ("Heal".Equals (skill.Name)) {
					HeadNurseHealInfo info = new HeadNurseHealInfo();
					info.healRatio = float.Parse (skill.SelectSingleNode ("healRatio").InnerText, CultureInfo.InvariantCulture);
					ret.Add(info);
				}
			}
		}
		
		return ret;
	}
	
	/// <summary>
	/// A non-empty Skill must contain shieldHp, which fills the sheildHp field; an empty Skill
	/// yields an empty list.
	/// </summary>
	public List<BossSkillInfo> ReadShieldCommanderSkill(XmlNode node){
		List<BossSkillInfo> ret = new List<BossSkillInfo>();
		XmlElement skillEle = (XmlElement)node.SelectSingleNode ("Skill");
		if (skillEle.ChildNodes.Count != 0) { 
			ShieldCommanderInfo info = new ShieldCommanderInfo();
			info.sheildHp = int.Parse (skillEle.SelectSingleNode ("shieldHp").InnerText);
			ret.Add(info);
		} 
		return ret;
	}
}
