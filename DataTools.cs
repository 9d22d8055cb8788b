/*
 * Draws a debug panel of buttons that push configuration through the shared C2SManager instance:
 * lottery pools 1 to 4, a typed range of stages, level-up experience, or a fixed batch of stages.
 * Every call passes the localServer flag along.
 */
using UnityEngine;

public class DataTools : MonoBehaviour {
	public bool localServer = false;
	public string minstageNum = "开始关卡";
	public string maxstageNum = "结束关卡";

	void OnGUI()
	{
		if (GUI.Button (new Rect (30, 30, 100, 50), "导入扭蛋配置")) {
			C2SManager.m_pIns.lottery2DB (1,localServer);
			C2SManager.m_pIns.lottery2DB(2,localServer);
			C2SManager.m_pIns.lottery2DB(3,localServer);
			C2SManager.m_pIns.lottery2DB(4,localServer);
		}

		minstageNum = GUI.TextField(new Rect(230, 20, 100, 30), minstageNum);
		maxstageNum = GUI.TextField(new Rect(230, 60, 100, 30), maxstageNum);
		if (GUI.Button (new Rect (330, 30, 100, 50), "导入关卡配置")) {

			// int.Parse throws on text that is not a number, such as the initial labels, so both
			// fields must hold numbers first. If min is above max, the loop runs zero times.
			int minnum = int.Parse(minstageNum);
			int maxnum = int.Parse(maxstageNum);
			for(int i = minnum; i <= maxnum; i ++)
			{
				C2SManager.m_pIns.StageToDB(GameConstant.GetChapterByStage(i), i, localServer);
			}
		}

		if (GUI.Button (new Rect (0, 300, 100, 50), "导入升级经验")) 
		{
			C2SManager.m_pIns.NeedExp2DB(localServer);
		}


		if (GUI.Button (new Rect (150, 300, 150, 50), "关卡配置一键导入")) 
		{
			StageInfo2Xml();
		}
	}


	void StageInfo2Xml()
	{
		int  i = 0;
		int maxnum = 1;
		for( i = 0 ; i <= 105 ; i ++)
		{
			C2SManager.m_pIns.StageToDB(GameConstant.GetChapterByStage(i), i,localServer);
		}
		maxnum = 1070;
		// Each step of ten sends three stages: 1011 to 1013, 1021 to 1023, and so on up to 1071 to
		// 1073.
		for( i = 1010 ; i <= maxnum ; i += 10)
		{
			for(int j = 1 ; j <= 3 ; j++)
			{
				C2SManager.m_pIns.StageToDB(GameConstant.GetChapterByStage(i + j), i + j,localServer);
			}
		}

		maxnum = 2003;
		for( i = 2001 ; i <= maxnum ; i ++)
		{
			C2SManager.m_pIns.StageToDB(GameConstant.GetChapterByStage(i),i,localServer);
		}
		maxnum = 3003;
		for(i = 3001; i <= maxnum ; i ++)
		{
			C2SManager.m_pIns.StageToDB(GameConstant.GetChapterByStage(i),i,localServer);
		}
	}
}
