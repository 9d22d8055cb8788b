/*
 * Fetches the current date and time from a server over WWW at start and again on each resume or
 * focus gain. It publishes the result through the static m_pIns, with a status in
 * m_getInternetTimeResult: 0 before any result, 1 on success, and -1 on failure, timeout or while
 * the app is paused or unfocused. m_getInternetOver signals that an attempt has finished.
 * DailyLoginPlugin reads m_currentDateTime and that status.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class DailyTime : MonoBehaviour
{
	//唯一实例
	public static DailyTime m_pIns = null;
	public DateTime m_currentDateTime;
	public DateTime m_currentLocalDateTime;
	public WWW www;

	//#1 from Internet
	public string m_serverTimeURL = "http://time.example/highscore/servertime.php";

	public int m_getInternetTimeResult;
	public bool m_getInternetOver;
	public bool m_bDebug = false;
	private float m_CurrentTimeOut;
	//Logic
	void Awake()
	{
		m_pIns = this;
		// Keeps the single instance alive across scene loads, so m_pIns stays valid.
		DontDestroyOnLoad(this);

		m_getInternetTimeResult = 0;
		m_getInternetOver = false;
	}

	IEnumerator Start()
	{
		www = new WWW(m_serverTimeURL);
		while(!www.isDone)
		{
			yield return www;
		}
		
		if(www.error == null)
		{
			m_currentDateTime = GetCurrentDateTime(www);
			m_currentLocalDateTime = DateTime.Now;
			if(m_bDebug)
			{
				// Debug mode replaces the server value with today's local date at midnight,
				// produced by formatting the date and parsing it back.
				m_currentDateTime = DateTime.Parse(DateTime.Now.ToShortDateString());
			}
			m_getInternetTimeResult = 1;	//Get internet successful
			m_getInternetOver = true;
		}else		//如果获取不到网络时间 即为 m_getInternetTimeResult = -1; 无法获取
		{
			Debug.Log("Read time error");
			if(m_bDebug)
			{
				m_currentDateTime = DateTime.Now;
				m_getInternetTimeResult = 1;
			}
			else
			{
				m_getInternetTimeResult = -1;
			}
			m_getInternetOver = true;
		}
	}

	void Update()
	{
		if(!m_getInternetOver)
		{
			m_CurrentTimeOut += Time.deltaTime;

			// After 30 seconds without a finished fetch, this reports failure. The counter runs
			// only while m_getInternetOver is false, which losing focus or pausing sets again.
			if(m_CurrentTimeOut >= 30)
			{
				m_CurrentTimeOut = 0;
				Debug.Log ("DailyTime request TimeOut");
				m_getInternetTimeResult = -1;	//Get internet faild
				m_getInternetOver = true;
			}
		}
	}

	IEnumerator GetServerTime()
	{
		www = new WWW (m_serverTimeURL);
		while(!www.isDone)
		{
			yield return www;
		}
		
		if(www.error == null)
		{
			m_currentDateTime = GetCurrentDateTime(www);
			m_currentLocalDateTime = DateTime.Now;

			if(m_bDebug)
			{
				m_currentDateTime = DateTime.Now;
			}

			m_getInternetOver = true;
			m_getInternetTimeResult = 1;
		}
		else
		{
			if(m_bDebug)
			{
				m_currentDateTime = DateTime.Now;
				m_getInternetTimeResult = 1;
			}
			else
			{
				m_getInternetTimeResult = -1;
			}
			m_getInternetOver = true;
		}
	}

	void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			m_getInternetOver = false;
			// Time is marked unusable while paused. Resuming starts GetServerTime.
			m_getInternetTimeResult = -1;//程序不在游戏状态下的时候置为-1
		}
		else
		{
			StartCoroutine("GetServerTime");
		}
	}
	
	void OnApplicationFocus(bool focus)
	{
		if(!focus)
		{
			m_getInternetOver = false;
			m_getInternetTimeResult = -1;
		}
		else
		{
			StartCoroutine("GetServerTime");
		}
	}



	//Method
	public DateTime GetCurrentDateTime(WWW www)
	{
		string CurrentdateTimeString = GetCurrentDateTimeString(www);
		return Convert.ToDateTime(CurrentdateTimeString, System.Globalization.CultureInfo.InvariantCulture);
	}
	
	public string GetCurrentDateTimeString(WWW www)
	{
		string[] strs = www.text.Split('-');//www.text:服务器时间数据"2010-9-30-10-56-21"
		// A reply with fewer than six parts is only logged, and the indexing below then throws
		// IndexOutOfRangeException.
		if (strs.Length < 6)
		{
			Debug.LogError("Time Format Error!  " + www.text);
		}
		//获取服务器时间的年月日时分秒
		string strYear = strs[0];
		string strMonth = strs[1];
		string strDay = strs[2];
		string strHour = strs[3];
		string strMinute = strs[4];
		string strSecond = strs[5];
		string dateTime = string.Empty;
		
		//服务器时间用"11/5/2011 10:45:01"格式
		dateTime = strMonth + "/" + strDay + "/" + strYear + " " + strHour + ":" + strMinute + ":" + strSecond;
		
		return dateTime;
	}
	
	public DateTime StringToDateTime(string dateTimeString)
	{
		// Parses with the current culture, matching the DateTime.ToString that DailyLoginPlugin
		// uses to save the date.
		DateTime currentDateTime = Convert.ToDateTime(dateTimeString);
		return currentDateTime;
	}
}
