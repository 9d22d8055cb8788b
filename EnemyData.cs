using UnityEngine;

public class EnemyData : MonoBehaviour {
	//僵尸
	public static int BaseHP_Zombie_01 = 700;
	public static int BaseHP_Zombie_02 = 600;
	public static int BaseHP_Zombie_03 = 800;
	public static int BaseHP_Zombie_04 = 900;
	//原始人
	public static int BaseHP_YuanShiRen = 900;
	//包子
	public static int BaseHP_BaoZi = 95;
	
	//抓手软管
	public static int BaseHP_YeZhu=300;
	
	//透视眼
	public static int BaseHP_TouShiRen = 120;
	
	//翻滚龙
	public static int BaseHP_FeiLong = 115;
	//星星
	public static int BaseHP_XingXing = 800;
	//透视车
	public static int BaseHP_TouShiChe = 1300;
	//冰冻时间
	public static float IceDeltaTime = 2.0f;
	//雷电眩晕时间
	public static float ThunderShunTime = 1.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
