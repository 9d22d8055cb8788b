using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The main-line chapter map of the stage panel: one node per chapter (chapter i + 1 at index i),
/// open up to userInfo.chapterProgress and locked after it, and the map background that stays
/// behind the pages opened from it.
/// </summary>
public class UIMenu_SelectChapter : MonoBehaviour
{
	public static UIMenu_SelectChapter singleton;

	//章节节点：已解锁 / 未解锁
	public List<GameObject> Stage_UnlockObj;
	public List<GameObject> Stage_LockedObj;

	//主线章节出场动画
	public Animation anim_Chapter;

	//地图背景
	public GameObject obj_MapBG;

	void Awake()
	{
		singleton = this;
	}

	public void SetChapterAnim()
	{
		anim_Chapter.Play();
	}

	//隐藏所有章节节点，由Area_ShowStageObj重新显示
	public void Reset()
	{
		foreach(GameObject _obj in Stage_UnlockObj)
		{
			_obj.SetActive(false);
		}
		foreach(GameObject _obj in Stage_LockedObj)
		{
			_obj.SetActive(false);
		}
	}

	public void Area_ShowStageObj()
	{
		int _chapterProgress = GameRunningData.m_pIns.userInfo.chapterProgress;
		for(int i = 0; i < Stage_UnlockObj.Count; i++)
		{
			bool _isUnlock = i + 1 <= _chapterProgress;
			Stage_UnlockObj[i].SetActive(_isUnlock);
			Stage_LockedObj[i].SetActive(!_isUnlock);
		}
	}

	public void DisplayMap_BG()
	{
		obj_MapBG.SetActive(true);
	}

	public void HideMap_BG()
	{
		obj_MapBG.SetActive(false);
	}

	//主线/活动切换动画（UIMenu_Stage.anim_Stage，在本节点上）结束的动画事件：解除切换锁定
	void AnimationEnd()
	{
		GameRunningData.m_pIns.isAnimMoving = false;
	}
}
