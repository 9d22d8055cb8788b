using System.Xml;
using System.Xml.Serialization;

//武器技能概略信息
public class WeaponSkillInfo
{	
	[XmlAttribute]
	public string id;//技能编号在XML中编号
	[XmlAttribute]
	public string name;//技能名称
	[XmlAttribute]
	public string effect;//技能效果
	[XmlAttribute]
	public int color;//技能所属颜色，魔法门为0
	[XmlAttribute]
	public string weaponId;//技能所属武器编号信息
	[XmlAttribute]
	public int type;//技能类型 0主动技能 1被动技能
	/// <summary>
	/// Value at level 1; each level above 1 adds ratio, so param + ratio * (level - 1).
	/// </summary>
	[XmlAttribute]
	public float param;//技能参数
	[XmlAttribute]
	public float duration;//效果持续时间
	[XmlAttribute]
	public float cd;//技能CD冷却时间
	[XmlAttribute]
	public int mp;//技能消耗MP值
	[XmlAttribute]
	public float ratio;//每一级技能提升参数值
	[XmlAttribute]
	public int maxlv;//技能最高等级
	[XmlAttribute]
	public string skillType;//技能按钮的样式
	
}
