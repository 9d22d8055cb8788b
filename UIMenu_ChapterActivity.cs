using System;
using UnityEngine;

/// <summary>
/// The small activity panel of a chapter with an entry in chapterConfig: its bonus (AP halved,
/// coins doubled or drops doubled, from the first multiplier that is not 1) and the time left,
/// by server time, refreshed once a minute. isActivityEnding tells whether the activity is over
/// (or not begun), so the chapter's multipliers no longer apply.
/// </summary>
public class UIMenu_ChapterActivity : MonoBehaviour
{
	public GameObject obj_BG;
	public SpriteText text_ActivityReward;
	public SpriteText text_RemainTime;

	public bool isActivityEnding = false;

	private int curChapter;

	public void Init(int _chapter)
	{
		curChapter = _chapter;
		ChapterInfo _info = GameRunningData.m_pIns.chapterConfig[_chapter];

		gameObject.SetActive(true);

		if(_info.APMultiple != 1f)
		{
			text_ActivityReward.Text = GlobalText.Chapter_ActivityReward_AP;
		}
		else if(_info.CoinMultiple != 1f)
		{
			text_ActivityReward.Text = GlobalText.Chapter_ActivityReward_Coin;
		}
		else if(_info.DropMultiple != 1f)
		{
			text_ActivityReward.Text = GlobalText.Chapter_ActivityReward_Box;
		}
		else
		{
			text_ActivityReward.Text = string.Empty;
		}

		CancelInvoke("RefreshRemainTime");
		RefreshRemainTime();
		if(!isActivityEnding)
		{
			InvokeRepeating("RefreshRemainTime", 60f, 60f);
		}
	}

	public void CloseActivity()
	{
		CancelInvoke("RefreshRemainTime");
		gameObject.SetActive(false);
	}

	//剩余时间，按服务器时间
	private void RefreshRemainTime()
	{
		ChapterInfo _info = GameRunningData.m_pIns.chapterConfig[curChapter];
		DateTime _curTime = DailyTime.m_pIns.m_currentDateTime + DateTime.Now.Subtract(DailyTime.m_pIns.m_currentLocalDateTime);
		DateTime _beginTime = Convert.ToDateTime(_info.BeginTime);
		DateTime _endTime = Convert.ToDateTime(_info.EndTime);

		int _restMinutes = (int)_endTime.Subtract(_curTime).TotalMinutes;
		isActivityEnding = _curTime.CompareTo(_beginTime) < 0 || _restMinutes <= 0;
		if(isActivityEnding)
		{
			CloseActivity();
			return;
		}

		string _remainTime;
		if(_restMinutes >= 24 * 60)
		{
			_remainTime = (_restMinutes / (24 * 60)) + GlobalText.Chapter_Activity_Day;
		}
		else if(_restMinutes >= 60)
		{
			_remainTime = (_restMinutes / 60) + GlobalText.Chapter_Activity_Hour;
		}
		else
		{
			_remainTime = _restMinutes + GlobalText.Chapter_Activity_Min;
		}
		text_RemainTime.Text = GlobalText.Chapter_ActivityReward_Time + _remainTime;
	}
}
