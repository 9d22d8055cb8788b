using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of the lists that show the package's weapons for one purpose (FriendManager: picking a
/// friend weapon). A subclass fills in where the data comes from in Init and what a tap on an
/// item does in Invoke_Item.
/// </summary>
public class ListManager : MonoBehaviour
{
	public Package package;
	//列表项数量与起始编号
	public int ItemNumber;
	public int originNumber;
	public FrameType weaponFrame;
	public WayToPackage enterWay;
	public DataSort curDataInfo;
	//当前点选的项
	public int currentSelected = -1;

	//列表中生成的项
	protected List<DisplaySpirit> items = new List<DisplaySpirit>();

	void Start()
	{
		Init();
	}

	public virtual void Init()
	{
	}

	public virtual void Invoke_Item(string _str)
	{
	}

	public void RemoveItems()
	{
		foreach(DisplaySpirit item in items)
			item.DestoryIt();
		items.Clear();
	}
}
