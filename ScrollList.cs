using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A horizontal list of cards (weapons, materials, shop items) that the player drags sideways.
/// Dragging moves this object's own position, so a caller can save transform.localPosition and
/// put it back later to restore where the list was scrolled to.
/// </summary>
public class ScrollList : MonoBehaviour
{
	public List<DisplaySpirit> spirits = new List<DisplaySpirit>();

	//两个卡片之间的距离
	public float itemSpace = 170f;
	//同时显示的卡片数
	public int showCounts = 4;

	//左右滚动按钮
	public GameObject obj_LeftScrollBtn;
	public GameObject obj_RightScrollBtn;

	//列表显示中才可拖动
	[HideInInspector]
	public bool isEnableMoving = false;
	//按住鼠标的帧数：第一帧只记录位置
	[HideInInspector]
	public int Mousecount = 0;

	//新手引导中锁定列表
	private bool isStop = false;
	private Vector3 originPos;
	private float lastMouseX;

	void Update()
	{
		if(!isEnableMoving || isStop)
			return;
		if(Input.GetMouseButton(0))
		{
			if(Mousecount > 0)
				MoveTo(transform.localPosition.x + Input.mousePosition.x - lastMouseX);
			lastMouseX = Input.mousePosition.x;
			Mousecount++;
		}
		else
		{
			Mousecount = 0;
		}
	}

	public void AddItem(DisplaySpirit _item)
	{
		_item.transform.parent = transform;
		spirits.Add(_item);
	}

	public DisplaySpirit GetItem(string _index)
	{
		return spirits.Find(s => s.index == _index);
	}

	public void RemoveAll()
	{
		foreach(DisplaySpirit s in spirits)
			s.DestoryIt();
		spirits.Clear();
	}

	/// <summary>
	/// The current position becomes the start of the list: dragging can go left from here until
	/// the last card shows, never right of it.
	/// </summary>
	public void InitList()
	{
		originPos = transform.localPosition;
		Mousecount = 0;
		RefushChildernPosition();
	}

	//显示中的卡片依次排开，隐藏的不占位置
	public void RefushChildernPosition()
	{
		int n = 0;
		foreach(DisplaySpirit s in spirits)
		{
			if(!s.gameObject.activeSelf)
				continue;
			s.transform.localPosition = new Vector3(n * itemSpace, 0, 0);
			n++;
		}
	}

	//停在最近的一张卡片处
	public void MovingOnePos()
	{
		MoveTo(originPos.x - (float)Math.Round((originPos.x - transform.localPosition.x) / itemSpace) * itemSpace);
	}

	//重新开始记录拖动
	public void RestoreMovingPos()
	{
		Mousecount = 0;
	}

	public void SettingScrolListStop()
	{
		isStop = true;
	}

	public void RestoreScrollistMoving()
	{
		isStop = false;
	}

	public void ShowWeaponScrollBtn()
	{
		obj_LeftScrollBtn.SetActive(true);
		obj_RightScrollBtn.SetActive(true);
	}

	public void HideWeaponScrollBtn()
	{
		obj_LeftScrollBtn.SetActive(false);
		obj_RightScrollBtn.SetActive(false);
	}

	//列表在起点，只能向右翻
	public void ShowRightScrollBtn()
	{
		obj_LeftScrollBtn.SetActive(false);
		obj_RightScrollBtn.SetActive(true);
	}

	private void MoveTo(float _x)
	{
		int shown = 0;
		foreach(DisplaySpirit s in spirits)
		{
			if(s.gameObject.activeSelf)
				shown++;
		}
		float minX = originPos.x - Math.Max(0, shown - showCounts) * itemSpace;
		transform.localPosition = new Vector3(Math.Min(Math.Max(_x, minX), originPos.x), transform.localPosition.y, transform.localPosition.z);
	}
}
