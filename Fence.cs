/*
 * Holds the fence's hit points and mana, both scaled by user level. MSG_Game routes messages into
 * BeAttack, which changes the values, and UIFresh then redraws the bars, the texts and the normal
 * or broken fence objects. Damage also drives a mask on one weapon skill, game over at zero HP,
 * and damage-up tiers for weapon skills as HP drops. Start creates the tier dictionaries, so it
 * must run before SetHalfHpSkill.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fence : MonoBehaviour {

	public GameObject Cross;
	public UIProgressBar Progress_HP;
	public UIProgressBar Progress_MP;
	public SpriteText Text_HP;
	public SpriteText Text_MP;
	public SpriteText CoinsNumber;
	public SpriteText GemsNumber;
	private float ManaReduceRate;
	private float ManaRecoverTimeCounter;

	/// <summary>
	/// The backing fields hold DataEncry-encoded values, so read and write them only through the
	/// properties.
	/// </summary>
	int _BaseHP;
	public int m_BaseHP 
	{
		get 
		{
			return DataEncry.IntDecry(_BaseHP);
		}
		set 
		{
			_BaseHP = DataEncry.IntEncry(value);
		}
	}
	int _HP;
	public int m_HP 
	{
		get 
		{
			return DataEncry.IntDecry(_HP);
		}
		set 
		{
			_HP = DataEncry.IntEncry(value);
		}
	}
	int _BaseMP;
	public int m_BaseMP 
	{
		get 
		{
			return DataEncry.IntDecry(_BaseMP);
		}
		set 
		{
			_BaseMP = DataEncry.IntEncry(value);
		}
	}
	int _MP;
	public int m_MP 
	{
		get 
		{
			return DataEncry.IntDecry(_MP);
		}
		set 
		{
			_MP = DataEncry.IntEncry(value);
		}
	}

	private int deadLine = 0;
	private int deadLineIndex = 0;

	public float mitigate = 0;
	private bool isDamageResume = true;
	private bool isHpLowDamageUp = false;
	private Dictionary<int, float> HpRatio;
	private int lastIndex;
	public GameObject[] LiBa;
	private bool TurnDown = true;
	private float Rate = 1.2f;
	private void Awake()
	{
		m_BaseHP = 0;
		m_HP = 0;
		m_BaseMP = 0;
		m_MP = 0;
	}
	// Use this for initialization
	void Start () 
	{
		ManaReduceRate = CombatData.m_pIns.ManaReduceRate;
		m_BaseMP = GameConstant.GetAngry_UpperLimit(GameRunningData.m_pIns.userInfo.level);
		m_BaseHP = GameConstant.GetBlood_UpperLimit(GameRunningData.m_pIns.userInfo.level);
		m_HP = m_BaseHP;
		m_MP = 0;
		mitigate = 0;
		isReduce = false;
		deadLine = 0;
		isResurgence = false;
		isGameOver = false;

		UIFresh();
		FreshCoins();


		isHpLowDamageUp = false;

		// Keys 1 to 3 are the damage-up tiers that BeAttack checks below 50%, 35% and 20% HP. A
		// ratio of 0 turns a tier off.
		HpRatio = new Dictionary<int, float>();
		HpRatio.Add(1, 0);
		HpRatio.Add(2, 0);
		HpRatio.Add(3, 0);

		weaponSkillIndex.Add(1, new List<int>());
		weaponSkillIndex.Add(2, new List<int>());
		weaponSkillIndex.Add(3, new List<int>());
	}

    public void HpRefresh()
    {
		m_BaseHP = GameConstant.GetBlood_UpperLimit(GameRunningData.m_pIns.userInfo.level);
        m_HP = m_BaseHP;
        UIFresh();
    }

    public float reduceManaDistance = 3;

    private float reduceManaTimer;
	private bool isReduce = false;
	private bool isGameOver = false;
	public void ReduceMana()
	{
		// Adds ResumeManaEveryWave times ResumeManaRatio, truncated; for example, 10 * 1.5 adds
		// 15. Unlike the recover-mana message, this is not capped at m_BaseMP.
		m_MP += (int)(GameConstant.ResumeManaEveryWave * GameRunningData.m_pIns.ResumeManaRatio);
		WeaponSkillManager.instance.GetMana(m_MP);
		UIFresh();
	}
	//恢复能量
	public void RecoverMana(int _mana)
	{
		m_MP += _mana;

		WeaponSkillManager.instance.GetMana(m_MP);
		
		UIFresh();
	}
	private bool isResurgence = false;
	public GameObject[] fenceNormal;
	public GameObject[] fenceBreak;
	//复活
	public void Resurgence()
	{
		m_HP = m_BaseHP;
		isResurgence = true;
		// A revive raises mana to at least half, using integer division: a base of 25 gives 12.
		if(m_MP < m_BaseMP / 2)
		{
			m_MP = m_BaseMP / 2;
		}
		
		if(deadLine != 0)
		{
			WeaponSkillManager.instance.UISkills[deadLineIndex].RemovePassvityMask();
		}
		// While isResurgence is set, MSG_Game drops every message; overResurgence clears it after
		// 3 seconds.
		Invoke("overResurgence", 3);

		WeaponSkillManager.instance.GetMana(m_MP);
		List<int> temp = new List<int>();
		temp.Add(-1);
		// Resets the damage-up multiplier to 1.0 and lastIndex to 0, so the tiers can apply again
		// after the revive.
		WeaponSkillFactory.instance.DamageUPAllColor(1.0f, temp);
		lastIndex = 0;
		isGameOver = false;
		UIFresh();
	}

	/// <summary>
	/// deadLine is an HP threshold, and 0 turns the mask handling off. _index picks the UISkills
	/// entry that is masked while HP is at or below the threshold.
	/// </summary>
	public void SetDeadLine(int _deadLine, int _index)
	{
		deadLine = _deadLine;
		deadLineIndex = _index;
	}

	void overResurgence()
	{
		isResurgence = false;
	}

	//刷新HP MP
	private void FreshHPMP()
	{
		m_BaseMP = GameConstant.GetAngry_UpperLimit(GameRunningData.m_pIns.userInfo.level);
		m_HP = m_BaseHP;
		m_MP = 0;
	}

	private void ResetLogic()
	{
		m_BaseHP = GameConstant.GetBlood_UpperLimit(GameRunningData.m_pIns.userInfo.level);
		m_HP = m_BaseHP;
		m_MP = 0;
		m_BaseMP = GameConstant.GetAngry_UpperLimit(GameRunningData.m_pIns.userInfo.level);
		m_MP = 0;

		UIFresh();
	}
	//--UI数值刷新
	public void UIFresh()
	{
		//--能量条满
		if(m_MP >= m_BaseMP)
		{
			EnoughMana();
		}
		float fHP = (float)m_HP / (float)m_BaseHP;
		float fMP = (float)m_MP / (float)m_BaseMP;
		Progress_HP.Value = fHP;
		//hp大于某个值才要清除物理技能的mask
		if(deadLine != 0 && m_HP > deadLine)
		{
			WeaponSkillManager.instance.UISkills[deadLineIndex].RemovePassvityMask();
		}
			
		// Negative values display as "0", but the bars still receive the unclamped ratios.
		Text_HP.Text = m_HP + string.Empty;
		if(m_HP < 0)
		{
			Text_HP.Text = "0";
		}
			
		Progress_MP.Value = fMP;
		Text_MP.Text = string.Empty + m_MP;
		if(m_MP < 0)
		{
			Text_MP.Text = "0";
		}


		// Below half HP the broken fence objects are shown. For example, with a base of 1000, HP
		// 499 shows broken and 500 shows normal.
		if(m_HP < 0.5 * m_BaseHP)
		{
			foreach(GameObject g in fenceNormal)
			{
				g.SetActive(false);
			}
			foreach(GameObject b in fenceBreak)
			{
				b.SetActive(true);
			}
		}else
		{
			foreach(GameObject g in fenceNormal)
			{
				g.SetActive(true);
			}
			foreach(GameObject b in fenceBreak)
			{
				b.SetActive(false);
			}
		}
	}
	// Update is called once per frame
	void Update () 
	{
		CrossBling();


		AutoReduceMana();

		// Sets isReduce once reduceManaDistance seconds pass without a recover-mana message, which
		// resets reduceManaTimer.
		if(Time.time > reduceManaTimer + reduceManaDistance)
		{
			isReduce = true;
		}
		if(m_IsChangingColor)
		{
			m_CurrentUpdateTime += Time.deltaTime;
			if(m_CurrentUpdateTime >= m_ChangeColorTime)
			{
				m_CurrentUpdateTime = 0.0f;
				m_IsChangingColor = false;
			}
		}
	}
	void AutoReduceMana()
	{
		
	}
	void RecoverMana()
	{
		
	}
	public void Remove()
	{
		
	}
	private FENCE_STATE m_State = FENCE_STATE.NONE;
	//---计算栅栏的状态-----
	private FENCE_STATE ComputeState()
	{
		
		//---栅栏最大耐久度的3/4以上-------
		if(m_HP > m_BaseHP * 0.75f)
		{
			return FENCE_STATE.PERFECT;
		}
		
		//--栅栏最大耐久度的2/4-3/4-------
		if(m_HP > m_BaseHP * 0.5f)
		{
			return FENCE_STATE.GOOD;
		}
		
		//----栅栏最大耐久度的1/4-2/4-----
		if(m_HP > m_BaseHP * 0.25f)
		{
			return FENCE_STATE.WEAK;
		}
		
		//----栅栏最大耐久度小于1/4 > 0----
		if(m_HP > 0)
		{
			return FENCE_STATE.CRASH;
		}
		return FENCE_STATE.NONE;
	}

	/// <summary>
	/// _index picks tier 1 to 3. _wpindex is appended to that tier's skill list, and the new ratio
	/// replaces the tier's old one.
	/// </summary>
	public void SetHalfHpSkill(int _index, float _damageUpRatios, int _wpindex)
	{
		isHpLowDamageUp = true;
		weaponSkillIndex[_index].Add(_wpindex);
		HpRatio[_index] = _damageUpRatios;
		
	}
	
	private bool m_IsChangingColor = false;
	private float m_CurrentUpdateTime = 0.0f;

	Dictionary<int, List<int>> weaponSkillIndex = new Dictionary<int, List<int>>();

    private float m_ChangeColorTime = 0.2f;
	
	//--受到攻击
	public void BeAttack(MessageBase msg)
	{
		if(!m_IsChangingColor)
		{
			m_IsChangingColor = true;
		}
		switch(msg.m_MsgType)
		{
		case MESSAGE_TYPE.MSG_DAMAGE:
		{
			// In sub-stage 0 with tutorial progress 0, damage is ignored, including the sound.
			if (GameRunningData.m_pIns.currentSubStage == 0 
				&& GameRunningData.m_pIns.userInfo.tutorialProgress == 0) 
			{
				break;
			}
			SoundController.m_pIns.PlaySoundByName("EnemyAttack");
			MsgDamage l_Message = (MsgDamage)msg;
			// Direct damage and a percentage of base HP are both scaled by mitigate and by the
			// global MitigateRatio, and each is truncated on its own. For example, 100 direct
			// damage, a base of 1000, 5 percent, mitigate 0.2 and a ratio of 0 remove 80 + 40 =
			// 120 HP.
			m_HP -= (int)(l_Message.m_DirectHarm * (1f - mitigate) * (1f - GameRunningData.m_pIns.MitigateRatio) );
			m_HP -= (int)(m_BaseHP * (1f - mitigate) * (1f - GameRunningData.m_pIns.MitigateRatio) * l_Message.m_PercentageHarm / 100.0f);
			
			FENCE_STATE l_kState = ComputeState();
			UIFresh();
			
			if(deadLine != 0 && m_HP <= deadLine)
			{
				WeaponSkillManager.instance.UISkills[deadLineIndex].SetPassvityMask();
			}
			// isGameOver keeps later hits from calling GameOver again until Resurgence clears it.
			if(m_HP <= 0)
			{
				if(!isGameOver)
				{
					isGameOver = true;
					BattleLogicManager.instance.GameOver();
				}
			}else
			{
				// The tiers are checked from the lowest HP up, so only the deepest enabled tier
				// applies, and lastIndex avoids reapplying the active tier. When any branch
				// matches, break leaves the switch, so ChangeState is skipped for that hit.
				if(isHpLowDamageUp)
				{
					if(HpRatio[3] != 0 && m_HP < 0.20f * m_BaseHP)
					{
						if(lastIndex != 3)
						{
							WeaponSkillFactory.instance.DamageUPAllColor(HpRatio[3], weaponSkillIndex[3]);
						}
						lastIndex = 3;
						break;
						
					}else if(HpRatio[2] != 0 && m_HP < 0.35f * m_BaseHP)
					{
						
						if(lastIndex != 2)
						{
							WeaponSkillFactory.instance.DamageUPAllColor(HpRatio[2], weaponSkillIndex[2]);
						}
						lastIndex = 2;
						break;
						
					}else if(HpRatio[1] != 0 && m_HP < 0.50f * m_BaseHP)
					{
						
						if(lastIndex != 1)
						{
							WeaponSkillFactory.instance.DamageUPAllColor(HpRatio[1], weaponSkillIndex[1]);
						}
						lastIndex = 1;
						break;
						
					}
					else if(m_HP >= 0.50f * m_BaseHP)
					{
						if(lastIndex != 0)
						{
							List<int> temp = new List<int>();
							WeaponSkillFactory.instance.DamageUPAllColor(1f, temp);
							lastIndex = 0;
						}
						break;
					}
				}
				if(l_kState != m_State)
				{
					ChangeState(l_kState);
				}		
			}
			break;
		}
			
		case MESSAGE_TYPE.MSG_HEAL:
		{
			MsgHeal l_Message = (MsgHeal)msg;
			m_HP += l_Message.m_DirectHeal;
			// Adds the direct heal plus a percentage of base HP, capped at m_BaseHP. For example,
			// with a base of 1000, 10 percent adds 100.
			m_HP += (int)(m_BaseHP * l_Message.m_PercentageHeal / 100.0f);
			if(m_HP > m_BaseHP)
			{
				m_HP = m_BaseHP;
			}
			UIFresh();
			FENCE_STATE l_kState = ComputeState();
			if(l_kState != m_State)
			{
				ChangeState(l_kState);
			}
			break;
		}
			
		case MESSAGE_TYPE.MSG_REDUCEMANA:
		{
			MsgReduceMana l_Message = (MsgReduceMana)msg;
			// This reduction is not clamped at zero. Cross is shown, but UIFresh hides it again if
			// MP is still at or above base.
			m_MP -= l_Message.m_Mana;
			NotEnoughMana();
			UIFresh();
			WeaponSkillManager.instance.CheckMana(m_MP);
			break;
		}
			
		case MESSAGE_TYPE.MSG_RECOVERMANA:
		{
			MsgRecoverMana l_Message = (MsgRecoverMana)msg;
			m_MP += l_Message.m_Mana;
			if(m_MP > m_BaseMP)
			{
				m_MP = m_BaseMP;
			}
			UIFresh();
			reduceManaTimer = Time.time;
			isReduce = false;

				WeaponSkillManager.instance.GetMana(m_MP);
			break;
		}
		}
	}
	
	//--没有能量
	private void NotEnoughMana()
	{
		Cross.active = true;
	}
	private void EnoughMana()
	{
		Cross.active = false;
	}
	//---根据状态改换外观------
	private void ChangeState(FENCE_STATE kState)
	{
		m_State = kState;
		
		switch(m_State)
		{
		case FENCE_STATE.PERFECT:
		{
			break;
		}
		case FENCE_STATE.GOOD:
		{
			break;
		}
		case FENCE_STATE.WEAK:
		{
			
			break;
		}
		case FENCE_STATE.CRASH:
		{
			
			break;
		}
		case FENCE_STATE.NONE:
		{
			break;
		}
		}
	}
	
	
	//--游戏中的特殊消息--------------------------------
	public void MSG_Game(MessageBase InBattleInfo)
	{
		// While reviving, all four message types are dropped, so for 3 seconds the fence takes no
		// damage, healing or mana change.
		if(isResurgence)
		{
			return;
		}
		switch(InBattleInfo.m_MsgType)
		{
			//--被击中
		case MESSAGE_TYPE.MSG_DAMAGE:
		{
			BeAttack(InBattleInfo);
			break;
		}
			
			//--恢复HP
		case MESSAGE_TYPE.MSG_HEAL:
		{
			BeAttack(InBattleInfo);
			break;
		}	
			//--减少MP
		case MESSAGE_TYPE.MSG_REDUCEMANA:
		{
			BeAttack(InBattleInfo);
			break;
		}
			
			//--恢复MP
		case MESSAGE_TYPE.MSG_RECOVERMANA:
		{
			BeAttack(InBattleInfo);
			break;
		}
		}
	}
	public virtual void OnAnimEventTrigger(EasyMotion2D.SpriteAnimationEvent evt)
	{
	}

	private void CrossBling()
	{
		
	}

	private void GetHP()
	{
		GameRunningData.m_pIns.CurrentHP = m_HP;
		GameRunningData.m_pIns.BaseHP = m_BaseHP;
	}

	public void FreshCoins()
	{
	}
	public void Tutorial_GetMana()
	{
		// In sub-stage 1, mana is raised to at least 10.
		if (GameRunningData.m_pIns.currentSubStage == 1) 
		{
			if(m_MP < 10)
			{
				m_MP = 10;
			}
			UIFresh ();
		}
	}
}
