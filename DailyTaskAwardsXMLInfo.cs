/*
 * Loads daily task award entries from an XML resource and picks a random set of them for the day.
 * The constructor parses every DailyTaskAwards element under the pg_killzombie root into
 * DailyTaskAwardsLst. The public RefreshDailyTask groups those entries by task type, draws from
 * the groups and keeps the draw in TodayTaskAwardsLst, replacing the previous one.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;

public class DailyTaskAwardsXMLInfo
{
	public List<AwardsStruct> DailyTaskAwardsLst=new List<AwardsStruct>();

	public List<AwardsStruct> TodayTaskAwardsLst=new List<AwardsStruct>();
	struct TaskAwardTypeIDLst
	{
		int type;
		List<int> TaskIDLst;
		//ID范围：1101-1199 type:11
		//ID范围：1201-1299 type:12
		//ID范围：1301-1399 type:13
		//ID范围：1401-1499 type:14
		//ID范围：1501-1599 type:15
		//ID范围：1601-1699 type:16
	}
	private XmlNodeList DailyTaskAwardsList;
	private XmlDocument xmlDoc = new XmlDocument ();

	public DailyTaskAwardsXMLInfo ()
	{

		TextAsset xmldata = Resources.Load("DailyTaskAwards/DailyTaskAwards",typeof(TextAsset)) as TextAsset;
		xmlDoc.LoadXml (xmldata.text);
		DailyTaskAwardsList=xmlDoc.SelectNodes("pg_killzombie/DailyTaskAwards");
	
		foreach(XmlNode xn in DailyTaskAwardsList)
		{
			if(typeof(XmlElement).Equals(xn.GetType()))
			{
				AwardsStruct ttt=new AwardsStruct(xn.SelectSingleNode("TASK_ID").InnerText, 
				      xn.SelectSingleNode("AWARD_CONTENT").InnerText, 
				      xn.SelectSingleNode("AWARD_CONDITION_KEY").InnerText, 
				      xn.SelectSingleNode("AWARD_CONDITION_VALUE").InnerText);
				DailyTaskAwardsLst.Add(ttt);
			}
		}
	}

	public List<AwardsStruct> RefreshDailyTask(int taskCount)
	{
		TodayTaskAwardsLst=RefreshDailyTask(DailyTaskAwardsLst,taskCount);
		return TodayTaskAwardsLst;
	}
	private List<AwardsStruct> RefreshDailyTask(List<AwardsStruct> Lst,int taskCount)
	{
		List<AwardsStruct> t_TodayTaskLst=new List<AwardsStruct>();
		//将一种类型的任务划分到一起
		Dictionary<int,List<AwardsStruct>> t_TaskTypeTaskIDPair=new Dictionary<int, List<AwardsStruct>>();
		// Groups entries by taskID divided by 100, so 1305 falls in group 13. Task 1700 gets no
		// group; it is added straight to the result, so it is always included when present.
		foreach (AwardsStruct ttt in Lst)
		{
			if(ttt.taskID==1700)
			{
				t_TodayTaskLst.Add(ttt);
			}
			else if(!t_TaskTypeTaskIDPair.ContainsKey(ttt.taskID/100))
			{
				t_TaskTypeTaskIDPair.Add(ttt.taskID/100,new List<AwardsStruct>());
			}
			if(ttt.taskID!=1700)
			{
				List<AwardsStruct> t_lst=t_TaskTypeTaskIDPair[ttt.taskID/100];
				t_lst.Add(ttt);
				t_TaskTypeTaskIDPair[ttt.taskID/100]=t_lst;
			}
		}
		Debug.LogError("t_TaskTypeTaskIDPair = "+t_TaskTypeTaskIDPair.Count);
		// When taskCount is at least the group count minus one, one random entry from every group
		// is taken. With groups 11 to 16, a taskCount of 5 gives six picks plus task 1700.
		if(taskCount>=t_TaskTypeTaskIDPair.Count-1)
		{
			foreach (KeyValuePair<int,List<AwardsStruct>> ttt in t_TaskTypeTaskIDPair)
			{
				t_TodayTaskLst.Add(ttt.Value[UnityEngine.Random.Range(0,ttt.Value.Count)]);
			}
		}
		else
		{
			List<int> t_KeyList=new List<int>();
			foreach (int ttt in t_TaskTypeTaskIDPair.Keys)
			{
				t_KeyList.Add(ttt);
			}

			List<int> t_KeyLst=new List<int>();
			// Otherwise taskCount distinct groups are drawn, and a repeated key undoes the step
			// with i-- and draws again. With six groups and a taskCount of 3, the result holds
			// three picks from different groups plus task 1700. Integer Random.Range excludes its
			// upper bound, so every index stays inside its list.
			for(int i=0;i<taskCount;i++)
			{
				int t_intKey=t_KeyList[UnityEngine.Random.Range(0,t_KeyList.Count)];
				if(!t_KeyLst.Contains(t_intKey))
				{
					t_KeyLst.Add(t_intKey);
					List<AwardsStruct> t_AwardsLst=t_TaskTypeTaskIDPair[t_intKey];
					t_TodayTaskLst.Add(t_AwardsLst[UnityEngine.Random.Range(0,t_AwardsLst.Count)]);
				}
				else
				{
					i--;
				}
			}
		}
		string t_Log="t_TodayTaskLst = "+t_TodayTaskLst.Count;
		// Logs the result count and at most the first four task ids.
		for(int i=0;i<t_TodayTaskLst.Count&&i<4;i++)
		{
			t_Log+="\t\t"+t_TodayTaskLst[i].taskID;
		}
		Debug.LogError(t_Log);
		return t_TodayTaskLst;
	}
	
}
