/*
 * Runs a daily-login reward panel. InitInUIController loads the saved last-login date, exchange
 * flag, streak count and per-day item strings from PlayerPrefs. ExchangeLogic then compares
 * today's calendar date, taken from DailyTime.m_pIns, with the saved date to advance, keep or
 * reset the streak, and writes the values back. Reward pictures enter through the public
 * GetDailyItemPic and are kept per 0-based day index in m_dailyExchangePicMap, which UpdateDisplay
 * shows up to the streak. Invoke_DailyExchange marks today as claimed and builds the confirmation
 * panel through OpenCheckPanelLogic. Awake must run before InitInUIController because it creates
 * the maps.
 */
using UnityEngine;
using System.Collections.Generic;
public class DailyLoginPlugin : MonoBehaviour
{
	
	//引用代表
	public GameObject m_delegate;
	//唯一实体
	public static DailyLoginPlugin m_pIns;

	public GameObject m_dailyLoginPanelObj;
	public GameObject dailyLoginMakeSurePanelObj;
	public GameObject []currentDayBackground;
	public GameObject []itemBackgroundMakeSure;
	public GameObject []guangQuanMakeSure;
	public GameObject []flowerNormalMakeSure;
	public GameObject []flowerGrayMakeSure;

	public GameObject []m_allPicObj;
	public GameObject []m_DailyLocks;
	public Dictionary<int,Dictionary<string,GameObject>> m_dailyPicMap;
	/// <summary>
	/// Maps each 0-based day to its reward pictures, keyed by picture name plus "Exchange". A
	/// second copy of the same item on one day gets the "ExchangeSame" key, so each day holds at
	/// most two entries per item: Dictionary.Add throws on a key already present.
	/// </summary>
	public Dictionary<int,Dictionary<string,GameObject>> m_dailyExchangePicMap;
	/// <summary>
	/// Prefabs named by digit strings. OpenCheckPanelLogic picks the one whose name equals an item
	/// count, so a count of 2 uses the object named "2".
	/// </summary>
	public GameObject []m_exchangedNumberPicObj;

	public Dictionary<string,GameObject> m_exchangedItemPicMap;
	public Dictionary<string,GameObject> m_exchangedItemNumberPicMap;
	/// <summary>
	/// Item key to how many of that item today's reward holds, rebuilt by OpenCheckPanelLogic.
	/// </summary>
	public Dictionary<string,int> m_exchangedItemNumberMap;
	/// <summary>
	/// Read right after SendMessage("GetExchangeItemNumber"), which runs synchronously, so the
	/// value left here by that call becomes the item's count.
	/// </summary>
	public int m_exchangedItemNumber;
	public int m_tempDay;

	public System.DateTime m_currentDateTime;
	//存储key
	public string m_lastLoginDateTimeKey;
	public string m_bExchangeKey;
	public string m_continueLoginNumberKey;
	/// <summary>
	/// One PlayerPrefs key per reward day. Its Length is also the highest streak value.
	/// </summary>
	public string []m_dailyItemKey;
	//玩家数据
	public System.DateTime m_lastLoginDateTime;
	public bool m_bExchange;
	/// <summary>
	/// 1-based streak day from 1 to m_dailyItemKey.Length. Subtracting one gives the index into the
	/// day arrays and into m_dailyExchangePicMap.
	/// </summary>
	public int m_continueLoginNumber;
	public bool isDailyLogin;
	/// <summary>
	/// Once Invoke_DailyExchange sets this, Update stops blinking today's background.
	/// </summary>
	private bool isFinishDailyLoginExchange = false;

	/// <summary>
	/// Set when the item list is re-rolled. It makes GetDailyItemPic pass each picName to the
	/// delegate with Invoke_DailyItemStringToInt.
	/// </summary>
	public bool m_bNeedRandomItem = false;
	/// <summary>
	/// Saved item string per day, "0" when cleared or never stored.
	/// </summary>
	public string[] m_dailyItem;
	/// <summary>
	/// When true, a consecutive login after the last streak day re-rolls the items instead of
	/// reloading them.
	/// </summary>
	public bool m_bLastDateRandom;

	/// <summary>
	/// Per-day anchor for reward pictures. GetDailyItemPic moves it right by m_dailyItemOffset
	/// after each picture, so items of one day line up in a row.
	/// </summary>
	public Vector3[] m_dailyPicPosition;
	public float m_dailyItemOffset;
	private bool m_bRandomItem = false;

	/// <summary>
	/// Blink period in seconds for today's background in Update.
	/// </summary>
	private float timeRate = 0.3f;
	private float timeInit;

	/// <summary>
	/// Where the next count picture goes in OpenCheckPanelLogic; it moves down by
	/// m_checkItemOffectY after each one.
	/// </summary>
	private Vector3 m_checkItemNumberPosition;
	private Vector3 m_checkItemPosition;
	private float m_checkItemOffectY;

	/// <summary>
	/// Indexed in step with m_dayLightObjArray, so it needs at least as many entries.
	/// </summary>
	public GameObject[] m_dayDarkObjArray;
	public GameObject[] m_dayLightObjArray;


	/// <summary>
	/// Creating both maps here lets InitInUIController and GetDailyItemPic add to them. Both panels
	/// start hidden until UpdateDisplay or Invoke_DailyExchange shows one.
	/// </summary>
	void Awake()
	{
		m_pIns = this;
		m_dailyExchangePicMap = new Dictionary<int,Dictionary<string,GameObject>>();
		m_dailyPicMap = new Dictionary<int, Dictionary<string, GameObject>>();
		m_dailyLoginPanelObj.SetActiveRecursively(false);
		dailyLoginMakeSurePanelObj.SetActiveRecursively(false);
	}

	//初始化加载每日登录存储数据信息
	public void InitInUIController(GameObject thisUIController,string lastLoginDateTimeKey,string bExchangeKey,string continueLoginNumberKey,bool bRandomItem,string[] dailyItemKey,Vector3[] dailyItemPosition,bool bLastDateRandom,float dailyItemOffset,
	                               Vector3 checkItemPosition,float checkItemPositionY,Vector3 checkItemNumberPosition)
	{
		m_delegate = thisUIController;
		//获取Key返回值
		m_lastLoginDateTimeKey = lastLoginDateTimeKey;
		m_bExchangeKey = bExchangeKey;
		m_continueLoginNumberKey = continueLoginNumberKey;
		m_bRandomItem = bRandomItem;
		m_dailyItemKey = dailyItemKey;
		m_bLastDateRandom = bLastDateRandom;

		//获取存储的数据信息
		string lastLoginDatetimeString = PlayerPrefs.GetString(lastLoginDateTimeKey,@"01/01/0001");
		if(lastLoginDatetimeString != string.Empty)
		{
			m_lastLoginDateTime = DailyTime.m_pIns.StringToDateTime(lastLoginDatetimeString);
		}

		int bExchangeInt = PlayerPrefs.GetInt(bExchangeKey,0);
		if(bExchangeInt == 0)
		{
			m_bExchange = false;
		}
		else
		{
			m_bExchange = true;
		}
		
		// Defaults to 1 so a first launch starts on day one.
		m_continueLoginNumber = PlayerPrefs.GetInt(continueLoginNumberKey,1);

		m_dailyItem = new string[m_dailyItemKey.Length];
		for(int i = 0;i < m_dailyItemKey.Length;i ++)
		{
			m_dailyItem[i] = PlayerPrefs.GetString(m_dailyItemKey[i],"0");
			Debug.Log ("m_dailyItemKey++++++++++++"+m_dailyItemKey[i]);
			Debug.Log ("m_dailyItem:::"+m_dailyItem[i]);
		}


		m_dailyPicPosition = dailyItemPosition;
		m_dailyItemOffset = dailyItemOffset;
		m_checkItemPosition = checkItemPosition;
		m_checkItemOffectY = checkItemPositionY;
		m_checkItemNumberPosition = checkItemNumberPosition;

		// Continue login exchange logic and update exchange UI
		ExchangeLogic();
	}

	public bool IsRandomItem()
	{
		return m_bRandomItem;
	}

	//显示天数背景
	public void DisplayCurrentDayBackground()
	{
		// Hides every day background, since Update blinks only today's. It then shows the normal
		// flower only at the streak index, with gray flowers on all the others; streak 3 shows
		// normal at index 2 and gray at the rest.
		for(int i = 0; i < currentDayBackground.Length;i ++)
		{
			currentDayBackground[i].SetActiveRecursively(false);
		}

		for(int i = 0;i < flowerNormalMakeSure.Length; i++)
		{
			flowerNormalMakeSure[i].SetActiveRecursively(false);
			if((m_pIns.m_continueLoginNumber - 1) == i)
			{
				flowerNormalMakeSure[i].SetActiveRecursively(true);
			}
		}

		for(int i = 0;i < flowerGrayMakeSure.Length; i++)
		{
			flowerGrayMakeSure[i].SetActiveRecursively(true);
			if((m_pIns.m_continueLoginNumber - 1) == i)
			{
				flowerGrayMakeSure[i].SetActiveRecursively(false);
			}
		}
	}




	//刷新
	void Update()
	{
		// While the panel is visible, toggles today's background. The next toggle needs Time.time
		// > timeInit + timeRate, and timeInit is set to Time.time + timeRate. So the first toggle
		// comes 0.3 s after UpdateDisplay, and later ones about 0.6 s apart.
		if(!isFinishDailyLoginExchange)
		{
			if(Time.time > (timeInit + timeRate))
			{
				if(m_dailyLoginPanelObj.active)
				{
					timeInit = Time.time + timeRate;
					if(currentDayBackground[m_pIns.m_continueLoginNumber - 1].active)
					{
						currentDayBackground[m_pIns.m_continueLoginNumber - 1].active = false;
					}
					else
					{
						currentDayBackground[m_pIns.m_continueLoginNumber - 1].active = true;
					}
				}
			}
		}

		// The angle comes from Time.time rather than being added up, so each of the first three
		// halo objects turns 30 degrees per second in the negative direction about z. The array
		// needs at least three entries.
		if(guangQuanMakeSure[0].active)
		{
			guangQuanMakeSure[0].transform.rotation = Quaternion.AngleAxis (-30*Time.time,Vector3.forward);
		}
		if(guangQuanMakeSure[1].active)
		{
			guangQuanMakeSure[1].transform.rotation = Quaternion.AngleAxis (-30*Time.time,Vector3.forward);
		}
		if(guangQuanMakeSure[2].active)
		{
			guangQuanMakeSure[2].transform.rotation = Quaternion.AngleAxis (-30*Time.time,Vector3.forward);
		}
	}


	//Close the item and number picture display
	void CloseItemPicDisplay()
	{
		// Indexes the map by 0..Count-1, so its keys must run from 0 with no gaps, or the lookup
		// throws KeyNotFoundException.
		for(int i = 0;i < m_dailyExchangePicMap.Count; i ++)
		{
			foreach (KeyValuePair<string,GameObject> d in m_dailyExchangePicMap[i])
			{
				d.Value.SetActiveRecursively(false);
			}
		}
	}







	//Refresh all the display items.
	private void UpdateDisplay()
	{
		// -1 means the time fetch failed, timed out or the app is paused. The panel stays hidden
		// and any day pictures are turned off.
		if(DailyTime.m_pIns.m_getInternetTimeResult == -1)
		{
			Debug.LogWarning("Get Internet Result Faild");
			CloseItemPicDisplay();
			return;
		}

		m_dailyLoginPanelObj.SetActiveRecursively(true);
		isDailyLogin = true;
		timeInit = Time.time;

		if(m_dailyExchangePicMap == null)
		{
			Debug.Log("Pic is null");
			return ;

		}

		DisplayCurrentDayBackground();

		for(int i = 0;i < m_dailyExchangePicMap.Count; i ++)
		{

			if(!m_dailyExchangePicMap.ContainsKey(i))
			{
				Dictionary<string,GameObject> tempPicMap = new Dictionary<string, GameObject>();
				m_dailyExchangePicMap.Add(i,tempPicMap);
			}


			//Display the item已经领取了
			if(i < m_continueLoginNumber)
			{
				foreach (KeyValuePair<string,GameObject> d in m_dailyExchangePicMap[i])
				{
					d.Value.SetActiveRecursively(true);
				}

			}

			//Close the item还未领取
			if(i >= m_continueLoginNumber)
			{
				foreach (KeyValuePair<string,GameObject> d in m_dailyExchangePicMap[i])
				{
					d.Value.SetActiveRecursively(false);
				}
			}


			UpdateDayLightDisplay();
		}

		// Unlocks a growing number of day locks: 1 lock for streak 1, 2 for 2, 4 for 3, 6 for 4
		// and 9 for 5. Other values leave the locks as they are.
		switch(m_continueLoginNumber)
		{
		case 1:
			m_DailyLocks[0].active = false;
			break;
		case 2:
			m_DailyLocks[0].active = false;
			m_DailyLocks[1].active = false;

			break;
		case 3:
			m_DailyLocks[0].active = false;
			m_DailyLocks[1].active = false;
			m_DailyLocks[2].active = false;
			m_DailyLocks[3].active = false;

			break;
		case 4:
			m_DailyLocks[0].active = false;
			m_DailyLocks[1].active = false;
			m_DailyLocks[2].active = false;
			m_DailyLocks[3].active = false;
			m_DailyLocks[4].active = false;
			m_DailyLocks[5].active = false;
			break;
		case 5:
			m_DailyLocks[0].active = false;
			m_DailyLocks[1].active = false;
			m_DailyLocks[2].active = false;
			m_DailyLocks[3].active = false;
			m_DailyLocks[4].active = false;
			m_DailyLocks[5].active = false;
			m_DailyLocks[6].active = false;
			m_DailyLocks[7].active = false;
			m_DailyLocks[8].active = false;
			break;
		}

		OpenPanel("DailyLoginPluginPanel");

		SoundController.m_pIns.PlaySoundByName("GainGold");
	}

	


	void OpenPanel(string strPanelName)
	{
	}


	//Determine whether for exchange when get the data from the plist file.
	void ExchangeLogic()
	{
		// Needs DailyTime to have produced m_currentDateTime already. A negative day difference,
		// when the clock is before the saved date, matches no branch: nothing is shown, but the
		// dates below are still saved.
		m_currentDateTime = DailyTime.m_pIns.m_currentDateTime;
		
		// Days counts calendar days between the two dates, so a login on the next calendar day
		// counts as 1 day regardless of the hours elapsed.
		System.TimeSpan dateSub = m_currentDateTime.Date - m_lastLoginDateTime.Date;
		
		if(m_lastLoginDateTime != System.DateTime.Parse(@"01/01/0001"))	//不是第一次打开游戏
		{

			#region //#1change//不是第一次登录游戏

			if(dateSub.Days == 1)
			{	
				Debug.Log("今天首次登录 可以兑换");
				PlayerPrefs.SetInt(m_bExchangeKey,0);		//兑换信息存储 可以兑换了

				// With 5 keys, a login on the day after streak day 5 re-rolls only when both
				// m_bLastDateRandom and m_bRandomItem are true. If m_bRandomItem is false in that
				// case, no items are requested.
				if(m_bLastDateRandom && m_continueLoginNumber == m_dailyItemKey.Length)
				{
					if(m_bRandomItem)
					{
						m_bNeedRandomItem = true;
						ClearDailyItemProfile();
						m_delegate.SendMessage("Invoke_RandomDailyItem");
					}

				}
				else
				{
					GetItemFromProfile();
				}



				PlayerPrefs.SetInt(m_bExchangeKey,0);

				// Caps the streak at the key count, so after the last day it stays, for example,
				// at 5.
				if(m_continueLoginNumber < m_dailyItemKey.Length)
				{
					m_continueLoginNumber ++;			//天数+1
				}
				UpdateDisplay();
				
			}
			else if(dateSub.Days == 0)
			{	
				// m_bExchange holds the claimed flag loaded at init, so a same-day reopen after
				// claiming shows nothing.
				if(m_bExchange)		//如果为true 
				{
					Debug.Log ("今天已经兑换过了 不能兑换");
				}
				else			//如果为false
				{
					GetItemFromProfile();
					PlayerPrefs.SetInt(m_bExchangeKey,0);
					Debug.Log ("今天登录过，但还没有兑换过  可以兑换");
					
					UpdateDisplay();
				}
			}
			else if(dateSub.Days > 1)
			{
				Debug.Log ("隔天登录 可以兑换  兑换天数一天");
				// A gap of two or more calendar days restarts the streak at day one.
				m_continueLoginNumber = 1;
				PlayerPrefs.SetInt(m_bExchangeKey,0);

				if(m_bRandomItem)
				{
					m_bNeedRandomItem = true;
					ClearDailyItemProfile();
					m_delegate.SendMessage("Invoke_RandomDailyItem");
				}
				else
				{
					GetItemFromProfile();
				}
				UpdateDisplay();
			}
			#endregion
		}
		else
		{
			PlayerPrefs.SetInt(m_bExchangeKey,0);		//可以兑换
			Debug.Log ("第一次打开游戏 可以兑换");

			if(m_bRandomItem)
			{
				m_bNeedRandomItem = true;
				ClearDailyItemProfile();
				m_delegate.SendMessage("Invoke_RandomDailyItem");
			}
			UpdateDisplay();
		}


		//数据存储
		PlayerPrefs.SetInt(m_continueLoginNumberKey,m_continueLoginNumber);		//更新记录为今天
		// Today is saved as the last login even when nothing was shown, so reopening the same day
		// takes the Days == 0 branch.
		m_lastLoginDateTime = m_currentDateTime;
		PlayerPrefs.SetString(m_lastLoginDateTimeKey,m_lastLoginDateTime.ToString());

		for(int i = 0;i < m_dailyItem.Length; i ++)
		{
			PlayerPrefs.SetString(m_dailyItemKey[i],m_dailyItem[i]);
		}
	}





	//领取奖励
	public void Invoke_DailyExchangeMakeSureBtn()
	{
		dailyLoginMakeSurePanelObj.SetActiveRecursively(false);
		// The 0.1 s delay clears isDailyLogin a moment after the confirmation panel closes.
		Invoke("IsDailyLoginChange",0.1f);
		CloseCheckPanleLogic();
		SoundController.m_pIns.PlaySoundByName("GainGold");
	}

	void IsDailyLoginChange()
	{
		OpenPanel("InitPanel");
		isDailyLogin = false;
	}

	//兑换
	public void Invoke_DailyExchange()
	{
		SoundController.m_pIns.PlaySoundByName("GainGold");
		m_delegate.SendMessage("Invoke_DailyExchange");

		PlayerPrefs.SetString(m_lastLoginDateTimeKey,m_lastLoginDateTime.ToString());
		// Storing 1 marks today as claimed, so the same-day branch of ExchangeLogic skips the
		// panel on the next init.
		PlayerPrefs.SetInt(m_bExchangeKey,1);
		PlayerPrefs.SetInt(m_continueLoginNumberKey,m_continueLoginNumber);

		m_dailyLoginPanelObj.SetActiveRecursively(false);
		dailyLoginMakeSurePanelObj.SetActiveRecursively(true);
		isFinishDailyLoginExchange = true;

		for(int i =0 ;i < m_allPicObj.Length; i ++)
		{
			// Destroys the templates that GetDailyItemPic instantiates from, so picture loading
			// has to happen before this call.
			Destroy(m_allPicObj[i].gameObject);
		}

		CloseItemPicDisplay();
		OpenCheckPanelLogic();
	}

	//关闭领取的图片
	void CloseCheckPanleLogic()
	{
		// Only hides objects. It needs OpenCheckPanelLogic to have created both maps first.
		foreach(KeyValuePair<string,GameObject> o in m_exchangedItemPicMap)
		{
			o.Value.SetActiveRecursively(false);
		}

		foreach(KeyValuePair<string,GameObject> n in m_exchangedItemNumberPicMap)
		{
			n.Value.SetActiveRecursively(false);
		}
	}


	//查看领取的图片
	public void OpenCheckPanelLogic()
	{
		//领取对象
		m_exchangedItemPicMap = new Dictionary<string, GameObject>();
		//领取数量
		m_exchangedItemNumberMap = new Dictionary<string, int>();
		//领取奖励
		foreach(KeyValuePair<string,GameObject> d in m_dailyExchangePicMap[m_continueLoginNumber - 1])
		{
			// Walks today's pictures. A key ending in "Same" adds one to the count of its base key
			// (the key minus "Same"), which must already have been handled earlier in the walk.
			// Any other key gets its own scaled copy, an entry in the picture map and its count
			// from the delegate.
			if(d.Key.Substring(d.Key.Length - 4,4) == "Same" )
			{
				//Add number
				
				string tempItemStr = d.Key.Substring(0,d.Key.Length - 4);
				int tempExchangedNumber = m_exchangedItemNumberMap[tempItemStr];
				tempExchangedNumber ++;
				
				// Removing and adding again replaces the count, so 1 becomes 2.
				m_exchangedItemNumberMap.Remove(tempItemStr);
				m_exchangedItemNumberMap.Add(tempItemStr,tempExchangedNumber);
			}
			else
			{
				//Add object and add number
				GameObject tempObj = (GameObject)Instantiate(d.Value,m_checkItemPosition,transform.rotation);

				tempObj.transform.localScale = new Vector3(0.67f,0.67f,0.67f);

				// Each new item moves the next spot down; with y 1.0 and offset 0.3, items land at
				// 1.0, then 0.7, then 0.4.
				m_checkItemPosition = new Vector3(m_checkItemPosition.x,(m_checkItemPosition.y - m_checkItemOffectY),m_checkItemPosition.z);
				
				m_exchangedItemPicMap.Add(d.Key,tempObj);
				
				m_delegate.SendMessage("GetExchangeItemNumber",d.Key);
				m_exchangedItemNumberMap.Add(d.Key,m_exchangedItemNumber);

				// Hides all children, then turns only the root back on.
				tempObj.SetActiveRecursively(false);
				tempObj.active = true;
			}

			

			// Created again on every pass. It is filled only in the loop below, so that loop
			// starts with it empty.
			m_exchangedItemNumberPicMap = new Dictionary<string, GameObject>();
		}
		
		// Matches each count to the prefab named by its digits. A count with no matching prefab
		// gets no number picture and does not move the number position.
		foreach(KeyValuePair<string,int> e in m_exchangedItemNumberMap)
		{
			for(int i = 0;i < m_exchangedNumberPicObj.Length; i ++)
			{
				if(e.Value.ToString() == m_exchangedNumberPicObj[i].name)
				{
					GameObject tempNumberObj = (GameObject)Instantiate(m_exchangedNumberPicObj[i],m_checkItemNumberPosition,transform.rotation);

					m_checkItemNumberPosition = new Vector3(m_checkItemNumberPosition.x,(m_checkItemNumberPosition.y - m_checkItemOffectY),m_checkItemNumberPosition.z);

					if(!m_exchangedItemNumberPicMap.ContainsKey(e.Key))
					{
						m_exchangedItemNumberPicMap.Add(e.Key,tempNumberObj);
					}
					break;
				}
			}
		}
		// Turns on one background per distinct item; two items light backgrounds 0 and 1.
		for(int i = 0;i < itemBackgroundMakeSure.Length; i ++)
		{
			itemBackgroundMakeSure[i].SetActiveRecursively(false);
			if(i < m_exchangedItemNumberMap.Count)
			{
				itemBackgroundMakeSure[i].SetActiveRecursively(true);
			}
		}
	}

	//获取每日登录需要领取的对象以及犹豫是第几天还没有领取(今天为第几天)
	public void GetDailyItemPic(int days,string picName)
	{
		// days is a 0-based day index. Every template named picName + "Exchange" is copied at 0.45
		// scale to that day's anchor.
		m_tempDay = days;

		for(int i = 0; i < m_allPicObj.Length; i ++)
		{
			if(m_allPicObj[i].name == picName+"Exchange")
			{
				GameObject tempPicObj = (GameObject)Instantiate(m_allPicObj[i],m_dailyPicPosition[days],transform.rotation);
				tempPicObj.transform.localScale = new Vector3(0.45f,0.45f,0.45f);

				Debug.Log("picName::"+picName);

				if(!m_dailyExchangePicMap.ContainsKey(days))
				{
					Dictionary<string,GameObject> picMap  = new Dictionary<string, GameObject>();
					m_dailyExchangePicMap.Add(days, picMap);
				}

				// A repeat of the same item on the same day takes the "ExchangeSame" key, which
				// OpenCheckPanelLogic counts rather than drawing.
				if(m_dailyExchangePicMap[days].ContainsKey(picName + "Exchange"))
				{
					m_dailyExchangePicMap[days].Add(picName + "ExchangeSame",tempPicObj);
				}
				else if(!m_dailyExchangePicMap[days].ContainsKey(picName + "Exchange") )
				{

					m_dailyExchangePicMap[days].Add(picName + "Exchange",tempPicObj);
				}
				m_dailyPicPosition[days] = new Vector3(m_dailyPicPosition[days].x + m_dailyItemOffset,m_dailyPicPosition[days].y,m_dailyPicPosition[days].z);
			}

		}

		if(m_bNeedRandomItem)
		{
			m_delegate.SendMessage("Invoke_DailyItemStringToInt",picName);
		}

	}

	//每日奖励随机之前先情况m_dailyItem的数据
	void ClearDailyItemProfile()
	{
		// Resets both the stored and in-memory items to "0" before a new random set is requested.
		for(int i = 0;i < m_dailyItem.Length; i ++)
		{
			PlayerPrefs.SetString(m_dailyItemKey[i],"0");
			m_dailyItem[i] = "0";
		}
	}

	//从存储信息获取 每日登录需要领取的对象 并存储在 m_dailyExchangePicMap中
	void GetItemFromProfile()
	{
		for(int i = 0;i < m_dailyItem.Length; i ++)
		{
			// Prefixes each saved item with its day index, so item "5" on day 2 is sent as "25".
			m_delegate.SendMessage("Invoke_GetItemPic",i.ToString() + m_dailyItem[i].ToString());

		}
	}

	//根据天数更新每日登录日光背景和夜光背景
	void UpdateDayLightDisplay()
	{
		// Lights every day up to the streak and darkens the rest; streak 2 lights indices 0 and 1.
		for(int i = 0; i < m_dayLightObjArray.Length; i++)
		{
			if((m_continueLoginNumber - 1) >= i)
			{
				m_dayLightObjArray[i].SetActiveRecursively(true);
				m_dayDarkObjArray[i].SetActiveRecursively(false);
			}
			else
			{
				m_dayLightObjArray[i].SetActiveRecursively(false);
				m_dayDarkObjArray[i].SetActiveRecursively(true);
			}
		}
	}
}
