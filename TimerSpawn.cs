/*
 * Runs a one-shot countdown. While enabled, each Update call adds frame time, and once the total
 * passes the interval it calls the stored callback with the two row numbers and its EnemyInfo,
 * then disables itself. The owner must call Update every frame. SetEnable restarts the count, and
 * disabling drops the EnemyInfo, so a timer enabled again after firing passes null.
 */
using UnityEngine;


//秒刻み用　時計
public class TimerSpawn
{
	public delegate void callFunc(int HNum, int VNum, EnemyInfo InEnemyInfo);
	
	private callFunc m_Func;		

	private float m_fIntervalTime;	//間隔時間
	private float m_fTimer;			//タイマー
	private bool m_bEnable = true;	//更新のフラグ
	private int m_HRowNum = -1;		//行数
	private int m_VRowNum = -1;		//行数
	private EnemyInfo m_Info;		//敵の情報

	public TimerSpawn(callFunc func, float interTime, bool able, int HNum, int VNum , EnemyInfo InEnemyInfo)
	{
		m_Func = func;
		m_fIntervalTime = interTime;
		m_bEnable = able;
		m_fTimer = 0;
		m_HRowNum = HNum;
		m_VRowNum = VNum;

		// Builds a new EnemyInfo from the input's x, y and Type.
		m_Info = new EnemyInfo(InEnemyInfo.x,InEnemyInfo.y);
		m_Info.Type =  InEnemyInfo.Type;

	}
	
	public void Update()
	{
		if (!m_bEnable)
		{
			return;
		}

		m_fTimer += Time.deltaTime;//経過時間
		
		//時間が経過したら
		if (m_fTimer > m_fIntervalTime)
		{
			TriggerImmidately();
		}
	}

	public void SetEnable(bool able)
	{
		m_bEnable = able;
		m_fTimer = 0;

		if (!able)
		{
			m_Info = null;
		}
	}

	//すぐに発動
	public void TriggerImmidately()
	{
		if(m_Func != null)
		{
			m_Func(m_HRowNum,m_VRowNum,m_Info);
		}
		
		SetEnable(false);
	}

	public bool IsEnable()
	{
		return m_bEnable;
	}

}
