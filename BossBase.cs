/*
 * Drives one boss. Spawn data fills its stats. A state machine with waiting, move, attack, skill,
 * die and action states runs its behaviour, and a coroutine rolls from time to time whether to
 * cast a random skill. Each frame, Update runs the front queued BossAction if there is one,
 * otherwise the current state's ProcessLogic. Damage arrives through message handlers that scale
 * it by colour and headshot, subtract HP and check for death; death switches to the die state,
 * schedules drops and removes the object. Unity calls Awake during Instantiate, so AttributeInit
 * from the spawner runs before Start builds the states, lists and think coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;
using SpriteRenderer = EasyMotion2D.SpriteRenderer;
using Sprite = EasyMotion2D.Sprite;

/// <summary>
/// Boss 基类
/// </summary>

public class BossBase : EnemySpuerBase 
{	
	public string bossName;						//boss名称
	public GameObject head;						//头部object
	public int baseHP = 300;					//HP
	public int HP = 300;						//HP
	public int damage = 100;					//攻击力
	public float moveSpeed = 30;				//移动速度
	public UIProgressBar HpBar;					//血条
	public float currentSpeed;					//当前移动速度	
	public int row;								//所在的横排数
	public WEAPON_COLOR color;					//boss颜色
	public int baseFrameRate;					//帧速率

	//boss参数
	public float attackDistance;				//攻击距离
	public int intelligence;					//智商		
	public Queue<BossAction> actions;			//动作队列
	public List<BossSkillBase> skillList;		//技能列表
	public GameObject attactTraget;				//攻击目标
	public BossStateBase bossState; 
	//状态
	private BossStateBase stateWaitting;
	private BossStateBase stateMove;
	private BossStateBase stateAttack;
	private BossStateBase stateSkill;
	private BossStateBase stateDie;
	private BossStateAction stateAction;  
	
	public SpriteRenderer spriteRenderer;	//渲染组件
    public SpriteAnimation spriteAnimation;//动画组件

	/// <summary>
	/// DropItem acts on codes 1, 2 and 3, passing the code to DropManager.Drop and recording
	/// dropItemId; any other value drops nothing.
	/// </summary>
	private int drop;						//是否掉落 1 掉落物品  2掉落金币  3 什么也没有
    private string dropItemId;				//掉落itemId

    private bool isdigitShow;				//头部爆炸数字
    public BossInfomation bossinfo;
	
	private float CriticalTimeCounter;
	private GameObject EffectObject;
	public bool DeadInHeadShot;
	private GameObject comboManager;
	public float thinkRate;						//Boss释放技能的判断时间  boss每隔ThinkRate秒判断自己是否要释放技能
	private int thinkCount;						//Boss计数器，随着时间推移计数器不断累加，释放技能的概率也会不断提升
	
	private bool isReleaseSkill;				//是否在释放技能，释放后3秒内不再释放其他技能
	
	private float HitedCreateTime;
	private float HitedCreateRate;
	private float HeadShotCreateTime;
	private float HeadShotCreateRate;
	
    /// <summary>
    /// 抵挡技能被打断的标志位
    /// </summary>
    protected bool isBreakSkillByResurgence = false;

    /// <summary>
    /// 判定是否被附加Dot伤害
    /// </summary>
    private bool isAttachDot = false;
	/// <summary>
	/// Components are cached here because AttributeInit, which may call ChangeBody on
	/// spriteAnimation, runs after Awake but before Start.
	/// </summary>
	void Awake()
	{
		isBoss = true;
		this.color = WEAPON_COLOR.NONE;
        spriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
        spriteAnimation = this.gameObject.GetComponent<SpriteAnimation>();
	}
	
	// Use this for initialization
	void Start () 
	{
		// Every state object holds this boss; subclasses may replace states later through
		// OverRideState, so Init is called last, after the lists below exist.
		stateWaitting = new BossStateWaitting(this);
		stateMove = new BossStateMove(this);
		stateAttack = new BossStateAttack(this);
		stateSkill = new BossStateSkill(this);
		stateDie = new BossStateDie(this);
		stateAction = new BossStateAction(this);
		bossState = this.stateWaitting;
		this.skillList = new List<BossSkillBase>();
		this.actions = new Queue<BossAction>();
		this.attactTraget = GameObject.Find("Fence");
		this.comboManager = GameObject.Find("ComboManager");
		HitedCreateTime = Time.time;
		HeadShotCreateTime = Time.time;
		HitedCreateRate = 0.3f;
		
		// Relies on intelligence having been set by AttributeInit before Start; e.g. iq 50 gives 4
		// - 1.5 = 2.5 seconds between rolls.
		thinkRate = GetTinkTate(intelligence);
		
		// baseFrameRate comes from the clip named bossName + "Walk"; if no clip matches, it keeps
		// its inspector value.
		foreach(SpriteAnimationClip clip in spriteAnimation.animations)
		{
			if(clip.name.Equals(bossName + "Walk")) 
			{
				this.baseFrameRate = clip.frameRate;
			}
		}
		SetBossSpeed(this.moveSpeed);
        this.HpBar.gameObject.SetActive(true);
        isdigitShow = false;
		RefushHpBar();
        Init();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(bossState.state == BOSS_STATE.DIE) { return; }
		// While any action is queued, the front action runs instead of the state, so the state
		// machine pauses until ActionsDequeue empties the queue.
		if(this.actions.Count > 0)
		{	
			this.actions.Peek().ProcessLogic();
		}
		else
		{			
			bossState.ProcessLogic();
		}
	}
	
	/// <summary>
	/// init开始调用
	/// </summary>
	public virtual void Init()
	{
		// Entering MOVE ends the waiting state set in Start; the think coroutine then starts
		// rolling for skills.
		ChangeState(BOSS_STATE.MOVE);
		this.BeganThink();
	}
	
	public void AttributeInit(BossInfomation _info)
	{
		// HP and baseHP both take the spawn value, so the HP bar starts full; currentSpeed and
		// moveSpeed also start equal, giving a walk speed ratio of 1.
		HP = baseHP = _info.hp;
		currentSpeed = moveSpeed = _info.speed;
		damage = _info.damage;		
		color = _info.color;
		intelligence = _info.iq;
		drop = _info.drop;
		dropItemId = _info.dropItemId;
		row = _info.row;
		EnemyManager.m_pInstance.AddToBossList(this);
		// Scales relative to the prefab's own scale; e.g. prefab scale 1 with info scale 1.5 gives
		// 1.5.
		base.transform.localScale = base.transform.localScale * _info.scale;
		bossinfo = _info;
		// The white colour and the zero colour value keep the prefab's body; any other colour
		// rebuilds the animation clips.
		if(this.color != WEAPON_COLOR.WHITE && this.color != 0)
		{
			ChangeBody();
		}
	}
	
	public virtual void BossSkillInit(List<BossSkillInfo> skills)
	{
		// Skill info is matched to skillList by index, and only when both lists have the same
		// count; otherwise no skill gets its attributes.
		if(skills.Count == skillList.Count)
		{
			for(int i = 0; i < skills.Count; i++)
			{
				skillList[i].SetAttribute(skills[i]);
			}
		}
	}

	/// <summary>
	/// 动画动出事件
	/// </summary>
	public virtual void OnAnimaEvent(SpriteAnimationEvent evt)
	{
		this.bossState.ProcessAnimEvent(evt);
	}
	
	/// <summary>
	/// 接受消息事件
	/// </summary>
	public virtual void MSG_Game(MessageBase _message)
	{
		bossState.ProcessMessage(_message);
	}

	/// <summary>
	/// Replaces one of the five swappable states; ACTION has no case here. If the replaced state is
	/// the current one, bossState keeps the old object until the next ChangeState.
	/// </summary>
	public void OverRideState(BOSS_STATE _type, BossStateBase _state)
	{
		switch(_type)
		{
			case  BOSS_STATE.WAITTING :
				this.stateWaitting = _state;
			break;
			
			case  BOSS_STATE.MOVE :
				this.stateMove = _state;
			break;
			
			case  BOSS_STATE.ATTACK :
				this.stateAttack = _state;
			break;
			
			case  BOSS_STATE.SKILL :
				this.stateSkill = _state;
			break;
			
			case  BOSS_STATE.DIE :
				this.stateDie = _state;
			break;
		}
	}
	
	public void BeDamage(int nDamage, bool isFriend, bool isHeadShoot)
	{
		if (!isFriend)
		{
			// Friendly hits show no digit. After one digit shows, later digits are suppressed
			// until Invoke_digit clears the flag: 0.5 s later for a large headshot digit, 0.3 s
			// for a normal one.
			if (!isdigitShow)
			{
				if(isHeadShoot)
				{
					BattleDigitManager.instance.Show("" + nDamage, HpBar.transform.position + new Vector3(-50,28,0), DigitAnimType.LARGEN);
	                Invoke("Invoke_digit", 0.5f);
				}
				else
				{
					BattleDigitManager.instance.Show("" + nDamage, HpBar.transform.position + new Vector3(5,10,0), DigitAnimType.NORMAL);
	                Invoke("Invoke_digit", 0.3f);
				}
	            
	            isdigitShow = true;
			}				
		}
		// HP may go below zero, and CheckHP treats any HP <= 0 as death. The HP bar is refreshed
		// by the caller, e.g. ProcessMessage.
		HP -= nDamage;
		CheckHP();
	}

    private void CheckHP()
    {
        // On death the boss is retagged "InDeadList" and its head "None" (FatFather.CallZombie
        // stops once the tag leaves "Enemy"). The combo counter is bumped, drops follow after 1 s,
        // and BossDieMonitor starts as a second removal path.
        if (HP <= 0)
        {
            tag = "InDeadList";
            head.tag = "None";
            comboManager.SendMessage("ComboAdd");
            ChangeState(BOSS_STATE.DIE);
            base.Invoke("DropItem", 1f);
            StartCoroutine(BossDieMonitor());
        }
        else
        {
            //bodyHited创建数
            if (Time.time > HitedCreateTime + HitedCreateRate)
            {
                // Hit effects are throttled to at most one per HitedCreateRate (0.3 s), however
                // many hits land.
                EffectObject = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Hited);
                EffectObject.transform.position = this.transform.position;
                HitedCreateTime = Time.time;
            }
        }
    }
	
	public IEnumerator BossDieMonitor()
	{
		//等待死亡动画结束
		yield return new WaitForSeconds(spriteAnimation.animationStates[bossName+"Dead"].length + 1.0f);
		// Waits the length of bossName + "Dead" plus 1 s. If the die state's "Die" event has
		// already destroyed the object, the coroutine never resumes; otherwise it stops
		// animations, reports the death and destroys the boss.
		if(gameObject.activeSelf == true && spriteRenderer.enabled == true)
		{
			spriteAnimation.StopAll();
			EnemyManager.m_pInstance.BossDie(this);
			DestorySelf();
		}
	}
	
	/// <summary>
	/// 受到攻击
	/// </summary>
	public virtual void BeAttack(MsgBattle battle)
	{
		// Damage is the attack times the colour multiplier from BossCommon.RestrainRelation,
		// truncated to int; e.g. attack 100 with multiplier 1.5 gives 150.
		int damageResult = (int)(battle.Attacker.m_Attack * BossCommon.RestrainRelation(color, battle.color));
		if(battle.Attacker.isHeadShot)
		{
			// DeadInHeadShot records whether the latest hit was a headshot, whether or not that
			// hit kills.
			damageResult = (int)(CombatData.m_pIns.headshotDamage * damageResult);
			DeadInHeadShot = true;
		}
		else
		{
			DeadInHeadShot = false;
		}
		BeDamage(damageResult, battle.Attacker.isFriend, battle.Attacker.isHeadShot);
	}
	
	public void BeSnipeAttack(MsgSnipe msg)
	{
		int damageResult = (int)(msg.damage * BossCommon.RestrainRelation(color, msg.color));
		if(msg.isHeadShoot)
		{
			// Sniper headshots apply both headshotDamage and the running HeadShootRatio on top of
			// the colour multiplier.
			damageResult = (int)(CombatData.m_pIns.headshotDamage * damageResult * GameRunningData.m_pIns.HeadShootRatio);
			DeadInHeadShot = true;
		}
		else
		{
			DeadInHeadShot = false;
		}
		BeDamage(damageResult, msg.isFriend, msg.isHeadShoot);
		// Only one damage-over-time effect runs at a time; a new one is ignored while isAttachDot
		// is set.
		if(msg.HashDotSkill && !isAttachDot)
		{
			StartCoroutine(SnipeDot(msg.dotDamage, msg.dotDuration, msg.dotInterval));
		}
	}
	
	public virtual void BeShotGunAttack(MsgShotgun msg)
	{
		int damageResult = (int)(msg.damege * BossCommon.RestrainRelation(color, msg.color));
		if(msg.isHeadShot)
		{
			damageResult = (int)(CombatData.m_pIns.headshotDamage * damageResult * GameRunningData.m_pIns.HeadShootRatio);
			DeadInHeadShot = true;
		}
		else
		{
			DeadInHeadShot = false;
		}
		BeDamage(damageResult, msg.isFriend, msg.isHeadShot);
	}

    /// <summary>
    /// 被冰冻技能攻击攻击
    /// </summary>
    /// <param name="msg"></param>
    public virtual void BeSkillByIce(MsgSkillIce msg)
    {
        int damageResult = 0;
        if (msg.isRevive)
        {
            // Revive-flagged skills deal 20% of their power, e.g. power 50 gives 10; the bomb and
            // thunder handlers below use the same rule.
            damageResult = (int)(0.2f * msg.m_Power);
        }
        else
        {
            damageResult = msg.m_Power;
        }
        DamageBySkill(damageResult, msg.isRevive);
    }

    /// <summary>
    /// 被燃烧炸弹攻击攻击
    /// </summary>
    /// <param name="msg"></param>
    public virtual void BeSkillByBomb(MsgItemFireBomb msg)
    {
        int damageResult = 0;
        if (msg.isRevive)
        {
            damageResult = (int)(0.2f * msg.m_Power);
        }
        else
        {
            damageResult = msg.m_Power;
        }
        DamageBySkill(damageResult, msg.isRevive);
    }

    /// <summary>
    /// 被雷电技能攻击攻击
    /// </summary>
    /// <param name="msg"></param>
    public virtual void BeSkillByThunder(MsgSkillThunder msg)
    {

        int damageResult = 0;
        if (msg.isRevive)
        {
            damageResult = (int)(0.2f * msg.m_Power);
        }
        else
        {
            damageResult = msg.m_Power;
        }
        DamageBySkill(damageResult, msg.isRevive);
    }

    /// <summary>
    /// 由技能(雷，炸弹，冰)损伤
    /// </summary>
    /// <param name="_damage"></param>
    protected virtual void DamageBySkill(int _damage, bool _isRevive)
    {
        // A non-revive skill hit during SKILL cancels the skill: scale resets to one and the boss
        // returns to MOVE. isBreakSkillByResurgence blocks another cancel for 1 s, until
        // canBeBreakSkill clears it.
        if (bossState.state == BOSS_STATE.SKILL && !isBreakSkillByResurgence && !_isRevive)
        {
            isBreakSkillByResurgence = true;
            transform.localScale = Vector3.one;
            ChangeState(BOSS_STATE.MOVE);
            Invoke("canBeBreakSkill", 1f);
        }
        HP -= _damage;
        // CheckHp handles death without the hit effect or BossDieMonitor that CheckHP adds.
        CheckHp();
    }

    private void canBeBreakSkill()
    {
        isBreakSkillByResurgence = false;
    }
	
	public void ShowHeadShootEffect()
	{
		if(HP > 0)
		{
		    // Uses HitedCreateRate as its interval but its own timestamp, so headshot effects are
		    // limited to one per 0.3 s, separately from hit effects.
		    if (Time.time > HeadShotCreateTime + HitedCreateRate)
		    {
		        EffectObject = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_HeadShot);
		        EffectObject.transform.position = this.transform.position;
		        HeadShotCreateTime = Time.time;
		    }
		}
	}
	
	void Invoke_digit()
    {
        isdigitShow = false;
    }
    //刷新血条
    public void RefushHpBar()
    {
        // e.g. HP 150 of baseHP 300 gives 0.5; HP below zero after a killing blow gives a negative
        // value.
        HpBar.Value = (float)HP / (float)baseHP;
    }
	
	public void ResumeHp()
	{
		// Heals healRatio of maximum HP, capped at baseHP; e.g. ratio 0.2 on 300 adds 60.
		HP += (int)(bossinfo.healRatio * baseHP);
		if (HP > baseHP)
		{
			HP = baseHP;
		}
        RefushHpBar();
		EffectFactory.m_pInstance.CreateBossEffect(EFFECT_TYPE.Effect_NurseHeal, head.transform.position);
	}
	
	#region AI相关函数
	protected void CheckHp()
    {
        if (HP <= 0)
        {
            tag = "InDeadList";
            head.tag = "None";
            comboManager.SendMessage("ComboAdd");
            ChangeState(BOSS_STATE.DIE);
            base.Invoke("DropItem", 1f);
        }
    }

    private void DropItem()
    {
        EffectFactory.m_pInstance.CreateBossEffect(EFFECT_TYPE.Effect_BossDie, gameObject.transform.position);
        EffectFactory.m_pInstance.CreateBossEffect(EFFECT_TYPE.Effect_BossDie2, gameObject.transform.position);
        SoundController.m_pIns.PlaySoundByNameSolo("BossDropGold");
        switch (drop)
        {
            case 1:
                DropManager.instance.Drop(this.transform.position, 1);
                EnemyManager.m_pInstance.AddDropList(dropItemId);
                break;
            case 2:
                DropManager.instance.Drop(this.transform.position, 2);
                EnemyManager.m_pInstance.AddDropList(dropItemId);
                break;
            case 3:
                DropManager.instance.Drop(this.transform.position, 3);
                EnemyManager.m_pInstance.AddDropList(dropItemId);
                break;
        }
    }

	/// <summary>
	/// 开始思考决定使用哪个技能(可以在这个地方打怪物技能断点)
	/// </summary>
	public void BeganThink()
	{
		// Started once from Init; the coroutine loops for the life of the object.
		this.StartCoroutine(think(thinkRate));

	}
	
    /// <summary>
    /// Boss的释放技能判断：Boss在Move状态下每隔一段时间判断一次，
    /// 释放概率为智商加上连续未释放技能的次数乘以5，释放技能后计数清零，
    /// 释放后3秒内不再释放其他技能
    /// </summary>
    /// <returns></returns>
    /// <param name="thinkRate">判断间隔</param>
	public virtual IEnumerator think(float thinkRate)
	{		
		while (true)
		{
            yield return new WaitForSeconds(thinkRate);
            if (bossState.state == BOSS_STATE.MOVE)
			{
				// Range with int bounds excludes the upper bound, so ran is 1 to 99.
				int ran = UnityEngine.Random.Range(1, 100);
				// The chance grows by 5 points per missed roll; e.g. iq 20 after three misses
				// gives 35, so 34 of the 99 possible rolls cast a skill.
				float skill = this.GetSkillProbability() + this.thinkCount * 5;
				
				// During the 3 s lockout the roll is discarded without raising thinkCount.
				if(isReleaseSkill == true)
				{
				   continue;
				}
				
				if(ran > 0 && ran < skill) //释放技能
				{
					this.thinkCount = 0;
					ReleaseSkill();
					isReleaseSkill = true;
					Invoke("RemoveReleaseState",3f);
				}		
				else //继续移动,并且提高技能释放概率
				{
					this.thinkCount += 1;
					continue;
				}  
			}
		}
    }
	//released 后3秒删除标记
	public void RemoveReleaseState()
	{
		isReleaseSkill = false;
	}
	
	public virtual float GetSkillProbability()
	{
		return this.intelligence;
	}
	
	public virtual float GetTinkTate(int _iq)
	{
		// Intelligence 1 to 100 maps linearly from 3.97 down to 1 second; any other value gives
		// 1000 seconds between rolls.
		if(_iq > 0 && _iq <= 100)
		{
			return 4 - 0.03f * _iq;
		}
		return 1000.0f;
	}
	
	public virtual void ReleaseSkill()
	{
		if (skillList.Count > 0)
		{
			// Each skill has an equal chance. An empty list casts nothing, though think still
			// resets its counter and starts the lockout.
			int ran = UnityEngine.Random.Range(0, skillList.Count);
			SetSkill(skillList[ran]);
		}
	}
	#endregion
	
	#region state相关函数
	/// <summary>
	/// 多态状态机的状态切换函数
	/// </summary>
	public virtual void ChangeState(BOSS_STATE _state)
	{
		// The old state's EndState always runs before the new one's BeginState, even when
		// re-entering the same state, which restarts that state's animation. An unlisted value
		// ends and restarts the current state.
		this.bossState.EndState();
		switch(_state)
		{
			case BOSS_STATE.WAITTING:
				this.bossState = this.stateWaitting;
			break;
			
			case BOSS_STATE.MOVE:
				this.bossState = this.stateMove;
			break;
			
			case BOSS_STATE.ATTACK:
				this.bossState = this.stateAttack;
			break;
			
			case BOSS_STATE.SKILL:
				this.bossState = this.stateSkill;
			break;
			
			case BOSS_STATE.DIE:
				this.bossState = this.stateDie;
			break;
			
			case BOSS_STATE.ACTION:
				this.bossState = this.stateAction;
			break;

        }
		this.bossState.BeginState();
	}
	
	/// <summary>
	/// Requires stateSkill to still be a BossStateSkill. The skill is set before ChangeState so
	/// that BeginState can call SkillInit on it.
	/// </summary>
	public void SetSkill(BossSkillBase _skill)
	{
		((BossStateSkill)this.stateSkill).SetSkill(_skill);
		this.ChangeState(BOSS_STATE.SKILL);
	}
	#endregion	
	
	#region 视图相关函数
	public void ShowReleaseAnim()
	{	
        ((Character_Player)BattleLogicManager.instance.Obj_player).ReleaseSkill(false);
		Vector3 pos = this.head.transform.position;
		EffectFactory.m_pInstance.CreateBossEffect(EFFECT_TYPE.Effect_ReleaseSkill, pos);
	}
	
	public void SetBossSpeed(float _speed)
	{        
		this.currentSpeed = _speed;
		foreach (KeyValuePair<string, SpriteAnimationState> pair in spriteAnimation.animationStates)
		{
			if ( pair.Key.Equals(bossName.ToString() + "Walk") )
			{
				// The walk clip speed is the ratio to the base speed, truncated to int; e.g. 45
				// over 30 gives 1, and 15 over 30 gives 0.
				pair.Value.speed = (int)(this.currentSpeed / this.moveSpeed);
			}
		}
	}
	
	public void AnimationPlay(string _clipname)
	{
		spriteAnimation.StopAll();	
		// A missing clip is logged as a warning instead of throwing, which leaves all animations
		// stopped.
		try
		{
			spriteAnimation.Play(bossName + _clipname);	
		}
		catch(Exception err)
		{
			Debug.LogWarning("动画列表中未找到" + _clipname + "! 错误详细：" + err.Message);
		}	
	}
	
	public virtual void RefreshDepth()
	{
		if(null != spriteRenderer )
		{
			// Depth follows height; e.g. y = 250 gives 125 and y = -250 gives 75.
			spriteRenderer.depth = (int)(transform.position.y / 10) + 100;
		}
	}
	//销毁
	public void DestorySelf()
	{
		Destroy(this.gameObject);
	}
	#endregion
	
	#region 动作相关函数
	/// <summary>
	/// Boss动作队列入队
	/// </summary>
	public void ActionsEnqueue(BossAction action)
	{
		// Only the first queued action is begun here; later actions begin from ActionsDequeue when
		// they reach the front.
		this.actions.Enqueue(action);	
		if(this.actions.Count == 1)
		{
			this.actions.Peek().BeginAction();
		}
	}
	
	/// <summary>
	/// Boss动作队列出队
	/// </summary>
	public void ActionsDequeue()
	{
		// The next action begins at once; once the queue is empty, Update resumes the current
		// state.
		this.actions.Dequeue();
		if(this.actions.Count > 0)
		{
			this.actions.Peek().BeginAction();
		}
	}	
	#endregion
	
	/// <summary>
	/// 狙击枪Dot伤害
	/// </summary>
	/// <param name="_damage"></param>
	/// <param name="_duration"></param>
	/// <param name="_interval"></param>
	IEnumerator SnipeDot(float _damage, float _duration, float _interval)
	{
		isAttachDot = true;
		// The tick count is duration over interval, truncated; e.g. 3 s every 0.5 s gives 6 ticks,
		// the first applied immediately.
		int count = (int)(_duration / _interval);
		for(int i = 0; i < count; ++i)
		{
			// Ends early once the boss is dead; isAttachDot then stays set, so no further
			// damage-over-time attaches.
			if(HP <= 0) { yield break; }
			HP -= (int)_damage;
			RefushHpBar();
			CheckHP();
			yield return new WaitForSeconds(_interval);
		}
		isAttachDot = false;
	}
	
	/// <summary>
	/// 换颜色
	/// </summary>
	public void ChangeBody()
	{
		// Builds a duplicate of every clip and swaps in the whole array. In each clip, a component
		// named "body" with exactly three children shows the child matching the colour (red 0,
		// blue 1, green 2), or none for NONE. Other colours leave it as it was.
		SpriteAnimationClip[] newClip = new SpriteAnimationClip[spriteAnimation.animations.Length];
		for (int i = 0, count = spriteAnimation.animations.Length; i < count; i++)
		{
			SpriteAnimationClip newAni = SpriteAnimationClip.Duplicate(spriteAnimation.animations[i], true); //拷贝其中一个动画
			
			foreach (SpriteAnimationComponent com in newAni.subComponents)
			{
				switch (color)
				{
				case (WEAPON_COLOR.RED):
					if ("body".Equals(com.name) && 3 == com.children.Length)
					{
						newAni.subComponents[com.children[0]].visible = true;
						newAni.subComponents[com.children[1]].visible = false;
						newAni.subComponents[com.children[2]].visible = false;
					}
					break;
				case (WEAPON_COLOR.BLUE):
					if ("body".Equals(com.name) && 3 == com.children.Length)
					{
						newAni.subComponents[com.children[0]].visible = false;
						newAni.subComponents[com.children[1]].visible = true;
						newAni.subComponents[com.children[2]].visible = false;
					}
					break;
				case (WEAPON_COLOR.GREEN):
					if ("body".Equals(com.name) && 3 == com.children.Length)
					{
						newAni.subComponents[com.children[0]].visible = false;
						newAni.subComponents[com.children[1]].visible = false;
						newAni.subComponents[com.children[2]].visible = true;
					}
					break;
                case (WEAPON_COLOR.NONE):
                    if ("body".Equals(com.name) && 3 == com.children.Length)
                    {
                        newAni.subComponents[com.children[0]].visible = false;
                        newAni.subComponents[com.children[1]].visible = false;
                        newAni.subComponents[com.children[2]].visible = false;
                    }
                    break;
				}
			}
			
			newAni.Init(true);
			newClip[i] = newAni;
		}
		
		spriteAnimation.animations = newClip;
		spriteAnimation.resetClip();
		spriteAnimation.Play();
	}
	
	/// <summary>
	/// 更换装备
	/// </summary>
	public void ChangeEquip(string _path, Sprite _sprite)
	{
		// A null sprite, or a path with no sprite transform, leaves the renderer unchanged.
		if(null != _sprite)
		{		
			SpriteTransform transform = this.spriteRenderer.GetSpriteTransform(_path);
			
			if(null != transform)
			{	
				transform.overrideSprite = _sprite;
			}
		}
	}
}
