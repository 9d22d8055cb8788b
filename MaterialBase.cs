/*
 * Holds one material card's XML-loaded fields and derives type, index and star from its
 * four-character id in Init. Num is kept in encoded form through DataEncry. GetSaveId joins the id
 * and the count into one string, and Clone copies the XML fields and the count, then reruns Init.
 */
using System.Xml.Serialization;
/// <summary>
/// 素材卡数据类
/// </summary>
public class MaterialBase{

    //xml数据
    [XmlAttribute("id")]
    public string id;

    //白色的字体标题，如2级电池
    [XmlAttribute("name")]
    public string name;

    //来源描述
    [XmlAttribute("dropDescription")]
    public string dropDescription;

    //通过主键里第4位初始化的
    public int star;

    //通过主键里前2位初始化的
    public MATERIAL_TYPE type;

    //通过主键里第3位初始化的
    public int index;
    
    //蓝色的字体标题，如+5%近战伤害
    [XmlAttribute("describe")]
    public string describe;

    //char类型比较占内存，换成INT
    private int num;
    /// <summary>
    /// The raw num field holds only the output of DataEncry.IntEncry; reading decodes it with
    /// IntDecry, so code must go through Num to get the real count.
    /// </summary>
    public int Num{
        get{
            return DataEncry.IntDecry(num);
        }
        set{
            num=DataEncry.IntEncry(value);
        }
    }
	
	public void Init(){
        // Ids of any other length leave type, index and star at their defaults and Num untouched;
        // for "2102" the steps below give type 21, index 0, star 2 and Num 1.
        if (id.Length == 4)
        {//主键是由4位组成，如2102
            type = (MATERIAL_TYPE)int.Parse(id.Substring(0, 2));//前2位，素材类型
            index = int.Parse(id.Substring(2, 1));//第3位，索引
            star = int.Parse(id.Substring(3, 1));//第4位，星级
            Num = 1;
        }
    }
	
	public int GetPrice() {
        // Star 2 to 5 map to 500, 1000, 2000 and 4000; any other value, including 0 or 1, falls
        // back to 500.
        switch (star)
        {
            case 2:
                return 500;
            case 3:
                return 1000;
            case 4:
                return 2000;
            case 5:
                return 4000;
            default:
                return 500;
        }
    }

    public string GetSaveId()
    {
        // For id "2102" and Num 3 this gives "21023"; MaterialReader.GetMaterialBySaveId splits
        // the first four characters back off as the id.
        return id+Num;
    }

    public MaterialBase Clone()
    {
        MaterialBase _material = new MaterialBase();
        _material.id = id;
        _material.describe = describe;
        _material.dropDescription = dropDescription;
        _material.name = name;
        _material.Num = Num;

        // Rebuilds type, index and star from the copied id.
        _material.Init();
        return _material;
    }
}
