/*
 * Models one enemy's life: its HP, speed, weapon colour and the damage, knockback, slow, stun and
 * burn effects it takes. Hit messages enter through MSG_Game, which hands them to the current
 * state object in m_pSate. ProcessMessage scales the damage by the colour match between enemy and
 * shot, subtracts it from m_HP, then calls BeDamage or BeShotByShotgun for damage numbers,
 * knockback and hit effects. CheckHp starts the death sequence. Update ends the timed effects,
 * runs the current state each frame and removes the body after a death delay. ChangeState always
 * ends the old state object before it begins the new one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using EasyMotion2D;
using Sprite = EasyMotion2D.Sprite;
using SpriteRenderer = EasyMotion2D.SpriteRenderer;

public class EnemyBase : EnemySpuerBase
{
    /// <summary>
    /// Relogic sets this object's tag to "Head" and turns it on. CheckHp sets the tag to "None"
    /// when the enemy dies.
    /// </summary>
    public GameObject Head;
    public EnemyEffect effectManager;

    /// <summary>
    /// Prefix for animation clip names. With the default "Enemy", the clips used are "EnemyWalk",
    /// "EnemyAttack" and "EnemyDead".
    /// </summary>
    public String EnemyName = "Enemy";

    /// <summary>
    /// Maximum HP. It is the divisor for the HP bar, the cap in ResumeHP, and the base for
    /// percentage damage and for the Fury HP bonus.
    /// </summary>
    public int m_BaseHP = 300;

    /// <summary>
    /// Current HP. Damage is subtracted with no floor, so the value can go below zero. Any value of
    /// zero or less counts as dead in CheckHp.
    /// </summary>
    public int m_HP = 300;


    public int m_Attack = 100;


    /// <summary>
    /// Speed restored when a knockback, ice slow, stun, shotgun slow or fury ends. SetAttribute
    /// overwrites it unless the given speed is -1.
    /// </summary>
    public float m_BaseMoveSpeed = 30f;

    public float m_OrigSpeed = 30f;

    /// <summary>
    /// Speed in effect right now. It is set to base, half of base, zero, a repel speed or a fury
    /// multiple, depending on the active effect.
    /// </summary>
    public float m_MoveSpeed = 30f;

    public float m_WaitingTime = 3f;

    float m_WaitTime = 3f;

    /// <summary>
    /// Relogic resets x to -1. JiTui replaces the whole vector with a unit vector pointing at the
    /// spawn-top x coordinate.
    /// </summary>
    public Vector3 m_Direction = new Vector3(-1, 0f, 0f);

    public string m_CurrentUsedSkillName = "Skill";

    /// <summary>
    /// Start places the shadow this many units below the enemy's position.
    /// </summary>
    public float m_ShadowPositionY = 35f;

    public float m_AttackRate = 1.0f;

    public float m_HPAddRate = 1.0f;


    /// <summary>
    /// Vertical lift that AddEffect applies to spawned effects.
    /// </summary>
    int EffectAdjust = 35;
    /// <summary>
    /// How long the red hit flash stays before Update restores white.
    /// </summary>
    float ColorShowTime = 0.15f;
    /// <summary>
    /// Update clears bShowHP this many seconds after the last hit.
    /// </summary>
    float HpShowTime = 1f;
    public float MoveSpeedAdjust = 1.7f;
    float HP_Adjust = 0.35f;

    /// <summary>
    /// Seconds between EnemyDead and Remove for a normal death. A headshot death waits
    /// m_AnimationDeadDuration_HeadShot instead.
    /// </summary>
    public float m_AnimationDeadDuration = 2f;
    public float m_AnimationDeadDuration_HeadShot = 4f;
    /// <summary>
    /// Knockback length. It starts at 0.1 and JiTui overwrites it with CombatData repelTime. The
    /// shotgun slow Invoke inside JiTui is scheduled before that overwrite, so it uses the value
    /// left by the previous knockback.
    /// </summary>
    float JiTuiTime = 0.1f;
    /// <summary>
    /// Minimum gap between two burn ticks in Update.
    /// </summary>
    float DotRate = 0.9f;
    /// <summary>
    /// Burn window in seconds, measured from the last BeenFireAttack call.
    /// </summary>
    public float FireDotTime = 3f;

    [HideInInspector]
    public  bool m_bUsedSkill = false;

    [HideInInspector]
    public bool m_bPeg = false;

    public GameObject m_EffectFireLeft; 


   
    public GameObject m_EffectStar;

    public GameObject m_EffectIceLeft; 
  
    public GameObject m_HP_Group;
    
	/// <summary>
	/// Shown by RefreshHpBar. Update hides it once showHpBarTime reaches 2 seconds.
	/// </summary>
	public UIProgressBar HpBar;
    public ENEMY_TYPE m_EnemyType;
    public MOVE_TYPE m_MoveType;
    public ENEMY_STATE m_LastState;
    public ENEMY_STATE m_CurrentState;
    public bool m_bUpdateDangerVolume;
	/// <summary>
	/// Start sets this to the object named "Fence". Attack damage, mana recovery and "FreshCoins"
	/// messages are all sent to it.
	/// </summary>
	public GameObject  m_AttackTarget = null;

	public MessageBase m_CurrentEffectBattleInfo = null;

	/// <summary>
	/// AddEffect appends every effect it creates here.
	/// </summary>
	public List<GameObject> m_EffectList;
	
	[HideInInspector]
	public GameObject m_ParentCreator = null;
	
	/// <summary>
	/// Current state object. ChangeState replaces it, and MSG_Game, collisions and animation events
	/// are all forwarded to it.
	/// </summary>
	public EnemyStateBase m_pSate = null;
	
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	
	[HideInInspector]
	public SpriteAnimation spriteAnimation;
	
	public GameObject m_ShadowPrefab;
	Transform m_Shadow;

    [HideInInspector]
    public ENEMY_TYPE type;
    [HideInInspector]
    public bool isdigitShow = false;
    [HideInInspector]
    public WEAPON_COLOR color;
    /// <summary>
    /// Parallel to red_Sprites, blue_Sprites and green_Sprites. ChangeBody gives a sprite component
    /// whose fullPath equals paths[i] the sprite at index i of the colour array.
    /// </summary>
    [HideInInspector]
    public string[] paths;
    [HideInInspector]
    public Sprite[] red_Sprites;
    [HideInInspector]
    public Sprite[] blue_Sprites;
    [HideInInspector]
    public Sprite[] green_Sprites;
    [HideInInspector]
    public Sprite equipSprite;
    [HideInInspector]
    public bool isSummon = false;

	
	
	/// <summary>
	/// Blocks a second Fury from stacking until OutFury clears it.
	/// </summary>
	private bool isFuryed = false;

    /// <summary>
    /// Drop code copied from EnemyInfomation. Only 1, 2 and 3 make DeadDrop spawn anything.
    /// </summary>
    private int drop = 0;
    private string dropItemId;

    [HideInInspector]
    public EnemyInfomation infomation = null;

    private bool isKilledByFriend = false;


    public virtual void Init()
    {
    }

    public float m_AttackDistance = 0f;
	public float m_AttackDistancesNear = 0f;
	

    public virtual void RealStart()
    {
    }
    public virtual void StopSkill()
    {
    }
    //-------------------------------------------------------
    public void Relogic()
    {
        // Resets combat, effect and HP values to their starting state. The walk speed is cached
        // here, so changeSpeed, which scales from that cached value, must not run before Relogic
        // or Start-time setup has filled spriteAnimation.
        CriticalTimeCounter = 0f;
        DeadInHeadShot = false;
        Head.tag = "Head";
        hitType = HitType.NormalDamage;

        // Cached unscaled walk playback speed. changeSpeed multiplies this value. If it is still
        // 0, any changeSpeed call freezes the walk clip.
        initalFrameSpeed = spriteAnimation.animationStates[EnemyName + "Walk"].speed;
        JiTuiMoveSpeed = GameRunningData.m_pIns.JiTuiMoveSpeed;

        m_Direction.x = -1.0f;
        // Stamping both timers with the current time suppresses hit and headshot effects for the
        // first HitedCreateRate seconds.
        HitedCreateTime = Time.time;
        HeadShotCreateTime = Time.time;

        HitedCreateRate = 0.3f;

        m_EffectFireLeft.SetActive(false);

        m_EffectStar.SetActive(false);
        if (m_EffectIceLeft != null)
            m_EffectIceLeft.SetActive(false);



        FreshDepth();
        m_MoveSpeed = m_BaseMoveSpeed;
        m_HP = m_BaseHP;
        m_HP_Group.SetActive(true);
        if (Head != null)
            Head.SetActive(true);
        isdigitShow = false;
        // The bar stays hidden until the first RefreshHpBar after a hit.
        HpBar.gameObject.SetActive(false);
    }

    public virtual void BeAttack()
    {
    }

    /// <summary>
    /// Re-enables damage numbers, so only one number shows per 0.5 s after a headshot or 0.3 s
    /// after a normal hit.
    /// </summary>
    void Invoke_digit()
    {
        isdigitShow = false;
    }

    public void HiddenHPbar()
    {
        HpBar.gameObject.SetActive(false);
    }
    /// <summary>
    /// Runs after the caller has already subtracted nDamage from m_HP. Friendly damage never shows
    /// a number. isdigitShow throttles numbers: for example, two normal hits 0.1 s apart show only
    /// the first value.
    /// </summary>
    private void BeDamage(int nDamage, bool isFriend, bool isHeadShoot, bool isPlaySound)
    {
        if (!isFriend && isdigitShow == false)
        {
            if (isHeadShoot)
            {
                BattleDigitManager.instance.Show(nDamage + "", HpBar.transform.position+new Vector3(-50,10,0), DigitAnimType.LARGEN);
                Invoke("Invoke_digit", 0.5f);
            }
            else
            {
                BattleDigitManager.instance.Show(nDamage + "", HpBar.transform.position + new Vector3(5, 10, 0), DigitAnimType.NORMAL);
                Invoke("Invoke_digit", 0.3f);
            }
            isdigitShow = true;
        }
        if (m_HP > 0)
        {
            m_HP_Group.SetActive(true);
            ShowHpTimeCounter = Time.time;
            bShowHP = true;

            // Knockback needs all of these: the enemy is not attacking or waiting, not iced or
            // stunned, repelTime is positive, the last colour hit was not LowDamage, and the type
            // is not ENEMY_ZOMBIE_04. hitType was set by RestrainRelation earlier in the same
            // message.
            if (m_CurrentState != ENEMY_STATE.ENEMY_ATTACK
                && m_CurrentState != ENEMY_STATE.ENEMY_WAITING
                && !bSlowDown && !bStun
                && CombatData.m_pIns.repelTime > 0
                && hitType != HitType.LowDamage
                && m_EnemyType != ENEMY_TYPE.ENEMY_ZOMBIE_04)
            {
                JiTui(false);
            }

            HitEffect();
        }
        // CheckHp is called even while HP is positive. It does nothing unless HP has reached zero.
        CheckHp(isPlaySound, isFriend);
    }

    /// <summary>
    /// Death sequence, in this order: optional hit sound, combo, item drop, EnemyDead, kill count
    /// (only when not friendly), mana reward, DIE state, then tag changes.
    /// </summary>
    public void CheckHp(bool isPlaySounds, bool isFriend)
    {
        // Die
        if (m_HP <= 0)
        {
            if (isPlaySounds)
                HitSound();

            m_ComboManager.SendMessage("ComboAdd");
            DropItem();
            EnemyDead();
            
            if (!isFriend) GameRunningData.m_pIns.killed++;
            GetMana();
            ChangeState(ENEMY_STATE.ENEMY_DIE);
            // 死亡列表
            tag = "InDeadList";
            Head.tag = "None";
            return;
        }
    }
    /// <summary>
    /// Adds a fraction of base HP, capped at base HP. For example, with base 300 and ratio 0.2 the
    /// enemy gains 60, so 280 becomes 340 and is capped to 300. isResumeHp ignores further calls
    /// for 0.5 s.
    /// </summary>
    public void ResumeHP(float _ratio)
    {
        if (!isResumeHp)
        {
            isResumeHp = true;
            m_HP += (int)(m_BaseHP * _ratio);
            if (m_HP > m_BaseHP)
                m_HP = m_BaseHP;
            RefreshHpBar();
            EffectFactory.m_pInstance.CreateBossEffect(EFFECT_TYPE.Effect_NurseHeal, effectManager.animations[0].gameObject.transform.position);
            base.Invoke("ResetResumeHp", 0.5f);
        }
    }
    void ResetResumeHp()
    {
        isResumeHp = false;
    }
    /// <summary>
    /// Dispatches on message type. Damage messages subtract from m_HP and then call BeDamage or
    /// CheckHp. Every message, including colour changes, ends with RefreshHpBar and BeAttack.
    /// </summary>
    public virtual void ProcessMessage(MessageBase message)
    {
        if (message == null) return;
        switch (message.m_MsgType)
        {
            case MESSAGE_TYPE.MSG_BATTLE:
                {
                    MsgBattle msg = (MsgBattle)message;
                    BulletBase bullet = msg.Attacker;
                    // RestrainRelation also sets hitType, which later steers knockback, hit
                    // effects, sounds and mana. For example, bullet attack 100 with a damageUp of
                    // 1.5 gives 150, truncated to int.
                    int damage = (int)(bullet.m_Attack * RestrainRelation(color, msg.color));
                    if (bullet.isHeadShot)
                    {
                        // Headshots multiply again by the combat headshot factor and the run's
                        // ratio. The result is truncated after both multiplications.
                        damage = (int)(CombatData.m_pIns.headshotDamage * damage * GameRunningData.m_pIns.HeadShootRatio);
                        DeadInHeadShot = true;
                    }
                    else
                    {
                        DeadInHeadShot = false;
                    }
                    // HP is reduced before BeDamage so that its "still alive" check and CheckHp
                    // see the new value.
                    m_HP -= damage;

                    BeDamage(damage, msg.isFriend, bullet.isHeadShot,true);
                }
                break;
            case MESSAGE_TYPE.MSG_SNIPE:
                MsgSnipe snipeMsg = (MsgSnipe)message;
                int attack = (int)(snipeMsg.damage * RestrainRelation(color, snipeMsg.color));
                if (snipeMsg.isHeadShoot)
                {
                    attack = (int)(CombatData.m_pIns.headshotDamage * attack * GameRunningData.m_pIns.HeadShootRatio);
                    DeadInHeadShot = true;
                }
                else
                {
                    DeadInHeadShot = false;
                }
                // hitCount 0 plays the first-shot sound. Any other count plays the follow-up
                // sound.
                if (snipeMsg.hitCount == 0)
                {
                    SoundController.m_pIns.PlaySoundByNameSolo("Sniper_1stAttack");
                }
                else
                {
                    SoundController.m_pIns.PlaySoundByNameSolo("Sniper_2stAttack");
                }
                m_HP -= attack;
                // Passing false means the death path plays no hit sound for sniper kills.
                BeDamage(attack, snipeMsg.isFriend, snipeMsg.isHeadShoot, false);
                // Only one sniper damage-over-time coroutine runs at a time, because isAttachDot
                // stays true until it finishes.
                if (snipeMsg.HashDotSkill && !isAttachDot)
                {
                    StartCoroutine(SnipeDot(snipeMsg.dotDamage,snipeMsg.dotDuration,snipeMsg.dotInterval));
                }
                break;
            case MESSAGE_TYPE.MSG_SHOTGUN:
                BeShotByShotgun(message);
                break;
            case MESSAGE_TYPE.MSG_ITEM_FIREBOMB:
                {
                    MsgItemFireBomb msg = (MsgItemFireBomb)message;
                    // Fire bomb damage ignores colour. A surviving enemy also starts or restarts
                    // its burn window.
                    m_HP -= msg.m_Power;
                    if (m_HP > 0)
                    {
                        m_HP_Group.SetActive(true);
                        ShowHpTimeCounter = Time.time;
                        bShowHP = true;
                        BeenFireAttack();
                    }
                    CheckHp(false, false);
                }
                break;
            // Sent by Update once per burn tick. It hurts but does not restart the burn, so the
            // window still ends FireDotTime after the bomb.
            case MESSAGE_TYPE.MSG_SKILL_FIREDOT:
                {
                    MsgItemFireDot msg = (MsgItemFireDot)message;
                    m_HP -= msg.m_Power;
                    if (m_HP > 0)
                    {
                        m_HP_Group.SetActive(true);
                        ShowHpTimeCounter = Time.time;
                        bShowHP = true;
                    }
                    CheckHp(false, false);
                }
                break;
            case MESSAGE_TYPE.MSG_SKILL_ICE:
                {
                    MsgSkillIce msg = (MsgSkillIce)message;
                    m_HP -= msg.m_Power;
                    if (m_HP > 0)
                    {
                        m_HP_Group.SetActive(true);
                        ShowHpTimeCounter = Time.time;
                        bShowHP = true;
                        BeenIceAttack();
                    }
                    CheckHp(false, false);
                }
                break;
            case MESSAGE_TYPE.MSG_SKILL_THUNDER:
                {
                    MsgSkillThunder msg = (MsgSkillThunder)message;
                    m_HP -= msg.m_Power;
                    if (m_HP > 0)
                    {
                        m_HP_Group.SetActive(true);
                        ShowHpTimeCounter = Time.time;
                        bShowHP = true;
                        BeenThunderAttack();
                    }
                    CheckHp(false, false);
                }
                break;
            
            case MESSAGE_TYPE.MSG_CHANGECOLORBLACK:
                spriteRenderer.color = new Color(0.6f, 0.6f, 0.6f);
                break;
            case MESSAGE_TYPE.MSG_CHANGECOLORORIG:
                spriteRenderer.color = new Color(1, 1, 1);
                break;
            case MESSAGE_TYPE.MSG_DAMAGE:
                {
                    MsgDamage damage = (MsgDamage)message;
                    m_HP -= damage.m_DirectHarm;
                    // Percentage damage is taken from base HP. For example, base 300 and
                    // m_PercentageHarm 10 remove 30 on top of the direct harm.
                    m_HP -= (int)(m_BaseHP * damage.m_PercentageHarm / 100f);
                    CheckHp(true, false);
                }
                break;
            case MESSAGE_TYPE.MSG_BOSS_SKILL_FURY:
                Fury((MsgBossSkillFury)message);
                break;
            default:
                break;
        }
        // RefreshHpBar returns early in the DIE state. A killing message therefore leaves the bar
        // as it was.
        RefreshHpBar();
        BeAttack();
    }

    /// <summary>
    /// Does the shotgun's own version of BeDamage. It also stores the skill info that
    /// LaserShotGunLow reads after knockback. Unlike BeDamage, its knockback is blocked only by
    /// distance, ice, stun or a zero repelTime, not by hit type or by attacking or waiting states.
    /// </summary>
    public virtual void BeShotByShotgun(MessageBase message)
    {
        MsgShotgun msg = (MsgShotgun)message;
        laserShotgunSkill = msg.skillinfo;
        int damage = (int)(msg.damege * RestrainRelation(color, msg.color));

        if (msg.isHeadShot)
        {
            damage = (int)(CombatData.m_pIns.headshotDamage * damage * GameRunningData.m_pIns.HeadShootRatio);
            DeadInHeadShot = true;
        }
        else
        {
            DeadInHeadShot = false;
        }
        m_HP -= damage;

        if (!msg.isFriend && isdigitShow == false)
        {
            if (msg.isHeadShot)
            {
                BattleDigitManager.instance.Show(damage + "", HpBar.transform.position + new Vector3(-50, 10, 0), DigitAnimType.LARGEN);
                Invoke("Invoke_digit", 0.5f);
            }
            else
            {
                BattleDigitManager.instance.Show(damage + "", HpBar.transform.position + new Vector3(5, 10, 0), DigitAnimType.NORMAL);
                Invoke("Invoke_digit", 0.3f);
            }
            isdigitShow = true;
        }

        if (m_HP > 0)
        {
            m_HP_Group.SetActive(true);
            ShowHpTimeCounter = Time.time;
            bShowHP = true;

            if (msg.isLaser)
            {
                SoundController.m_pIns.PlaySoundByNameSolo("hit1");
                effectManager.Play(spriteRenderer.depth, ENEMY_EFFECT.BeShotByLaser);
            }
            if (!msg.isFar && !bSlowDown && !bStun
                && CombatData.m_pIns.repelTime > 0)
            {
                // The true argument schedules the shotgun slow after the push.
                JiTui(true);
            }

            HitEffect();
        }
        CheckHp(true, msg.isFriend);
    }

    /// <summary>
    /// Adds HPMultiple times base HP with no cap, so HP can exceed the bar's maximum. For example,
    /// base 300 and multiple 0.5 add 150. It also multiplies the current speed and schedules
    /// OutFury after sustainTime.
    /// </summary>
    public void Fury(MsgBossSkillFury msg)
    {
        if (!isFuryed)
        {
            m_HP += (int)(msg.HPMultiple * m_BaseHP);
            m_MoveSpeed *= msg.speedMultiple;
            isFuryed = true;
            Invoke("OutFury", msg.sustainTime);
        }
    }

    /// <summary>
    /// Sets speed straight back to base, which also ends any slow or stun speed that was in force.
    /// </summary>
    public void OutFury()
    {
        if (isFuryed)
        {
            m_MoveSpeed = m_BaseMoveSpeed;
            isFuryed = false;
        }
    }

    /// <summary>
    /// Shows the bar and fills it with current over base HP. For example, 150 of 300 gives 0.5.
    /// Resetting showHpBarTime restarts the 2-second hide timer in Update.
    /// </summary>
    public void RefreshHpBar()
    {
        if (m_CurrentState == ENEMY_STATE.ENEMY_DIE)
            return;
            
        HpBar.gameObject.SetActive(true);
        HpBar.Value = (float)m_HP / (float)m_BaseHP;

        showHpBarTime = 0f;
    }

    /// ///////////////////////////////////
    // Move

    public virtual void BeFly()
    {

    }

    public virtual void MoveStart()
    {

    }

    public virtual void MovingTouchGround()
    {

    }

    public virtual void MoveEnd()
    {

    }

    // Move
    /// ///////////////////////////////////

    /// ///////////////////////////////////


    // Attack
    public virtual void PrepareAttack()
    {
    }

    public virtual void AttackBegin()
    {

    }

    /// <summary>
    /// Deals m_Attack to the target through its MSG_Game receiver, if a target was found.
    /// </summary>
    public virtual void Attack()
    {
        if (m_AttackTarget)
        {
            MsgDamage msg = new MsgDamage();
            msg.m_DirectHarm = m_Attack;
            m_AttackTarget.SendMessage("MSG_Game", msg);
        }

    }

    /// <summary>
    /// Moves to waiting only if the state is still attack, so a state change during the swing is
    /// not overridden.
    /// </summary>
    public virtual void AttackEnd()
    {
        Debug.Log("AttackEnd");
        if (m_CurrentState == ENEMY_STATE.ENEMY_ATTACK)
            ChangeState(ENEMY_STATE.ENEMY_WAITING);
    }

    public virtual void WaitingStart()
    {
    }

    public virtual void WaitingEnd()
    {


    }


    // Attack
    /// ///////////////////////////////////

    // Use this for initialization
    void Awake()
    {
        // The renderer and animation are cached here because Relogic, FreshDepth, changeSpeed and
        // ChangeBody all use them.
        isBoss = false;
        spriteRenderer = GetComponent<EasyMotion2D.SpriteRenderer>();
        spriteAnimation = GetComponent<SpriteAnimation>();
        m_HP_Group.SetActive(true);
    }

    /// <summary>
    /// Finds targets by object name, then begins the move state before RealStart so that subclasses
    /// start with a live state. The shadow is instantiated at an offset and is not parented to the
    /// enemy.
    /// </summary>
    void Start()
    {

        m_AttackTarget = GameObject.Find("Fence");
        m_ComboManager = GameObject.Find("ComboManager");


        m_pSate = new EnemyStateMove();
        m_pSate.BeginState(this);

        RealStart();




        if (null != m_ShadowPrefab)
        {

            Vector3 pos = new Vector3(transform.position.x, transform.position.y - m_ShadowPositionY, 0);

            GameObject child = (GameObject)Instantiate(m_ShadowPrefab, pos, Quaternion.identity);
            m_Shadow = child.transform;
        }


        if (m_HP_Group != null)
        {
            m_HP_Group.transform.position = new Vector3(m_HP_Group.transform.position.x, m_HP_Group.transform.position.y, -1);
        }
    }
    // Update is called once per frame
    
    public virtual void Update()
    {
        // Nothing runs while loading or after game over, so effect timers are measured against
        // Time.time and can end at once when play resumes.
        if (GameRunningData.m_pIns.gLoading)
            return;

		if (GameRunningData.m_pIns != null) {
			if( GameRunningData.m_pIns.isGameOver )
				return;
		}

        // Burn ticks fire when more than DotRate has passed since the last tick, inside the
        // FireDotTime window. For example, a bomb at t=10 gives ticks just after 10.9, 11.8 and
        // 12.7, and the burn ends after 13.
        if (bFireDot && Time.time < FireDotCounter + FireDotTime && Time.time > DotCounter + DotRate)
        {
            DotCounter = Time.time;
            MsgItemFireDot msg = new MsgItemFireDot();
            MSG_Game(msg);
        }
        if (bFireDot && Time.time > FireDotCounter + FireDotTime)
        {
            bFireDot = false;
            m_EffectFireLeft.SetActive(false);
        }

        // Ends knockback. Speed is restored only if no stun or shotgun slow has taken over, and
        // the enemy returns to moving only if it is still alive.
        if (bJiTui && Time.time > JiTuiCounter + JiTuiTime)
        {
            bJiTui = false;
            if (!bStun && !isShotGunSlow)
            {
                m_MoveSpeed = m_BaseMoveSpeed;
            }
            if( m_HP > 0 )
                ChangeState(ENEMY_STATE.ENEMY_MOVE);
        }

        // The ice slow lasts IceDeltaTime times the run's ratio. The walk animation speed is
        // restored only when the enemy is not also stunned.
        if (bSlowDown && Time.time > SlowDownCounter + EnemyData.IceDeltaTime * GameRunningData.m_pIns.IceBombShowDownRatio)
        {
            bSlowDown = false;
            if (!bStun)
            {
                m_MoveSpeed = m_BaseMoveSpeed;
                changeSpeed(1.0f);
            }
            m_EffectIceLeft.SetActive(false);
        }

        if (bStun && Time.time > StunCounter + EnemyData.ThunderShunTime * GameRunningData.m_pIns.ThunderBombStunRatio)
        {
            ResumeFormStun();
        }

        if (bChangeColor && Time.time > ChangeColorTimeCounter + ColorShowTime)
        {
            bChangeColor = false;
            spriteRenderer.color = new Color(1, 1, 1);
        }

        if (bShowHP && Time.time > ShowHpTimeCounter + HpShowTime)
        {
            bShowHP = false;
        }


        // The state runs its per-frame logic before the death timer is checked.
        m_pSate.ProcessLogic();
        if (m_bDead)
        {
            // A headshot death waits the longer headshot duration before removal. m_bDead is
            // cleared first so that Remove runs only once.
            if (DeadInHeadShot)
            {
                if (Time.time > m_TimeCounter + m_AnimationDeadDuration_HeadShot)
                {
                    m_bDead = false;
                    Remove();
                }
            }
            else
            {
                if (Time.time > m_TimeCounter + m_AnimationDeadDuration)
                {
                    m_bDead = false;
                    Remove();
                }
            }
        }


        //更新血条
        if (showHpBarTime >= 2f)
        {
            HpBar.gameObject.SetActive(false);
        }
        else
        {
            showHpBarTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// Draw depth grows with y. For example, y=250 gives 25 + 100 = 125.
    /// </summary>
    public void FreshDepth()
    {
        if (null != spriteRenderer)
        {
            int depth = (int)(transform.position.y / 10);
            spriteRenderer.depth = depth + 100;
        }
    }

    /// <summary>
    /// ENEMY_GAMEOVER has no case in ChangeState, so StopAnimation only records the state. The
    /// state object stays as it was.
    /// </summary>
    public void Remove()
    {

        StopAnimation();
        EnemyManager.m_pInstance.RemoveEnemy(this,infomation);
    }

    /// <summary>
    /// Always ends the old state before beginning the new one. States without a case, such as
    /// ENEMY_GAMEOVER, only update m_LastState and m_CurrentState. Before Start creates a state,
    /// the early return means nothing is recorded at all.
    /// </summary>
    public virtual void ChangeState(ENEMY_STATE InState)
    {
        if (m_pSate == null) return;
        switch (InState)
        {
            case ENEMY_STATE.ENEMY_MOVE:
                m_pSate.EndState();
                m_pSate = new EnemyStateMove();
                m_pSate.BeginState(this);
                break;
            case ENEMY_STATE.ENEMY_ATTACK:
                m_pSate.EndState();
                m_pSate = new EnemyStateAttack();
                m_pSate.BeginState(this);
                break;
            case ENEMY_STATE.ENEMY_BEATTACK:
                m_pSate.EndState();
                m_pSate = new EnemyStateBeAttack();
                m_pSate.BeginState(this);
                break;
            case ENEMY_STATE.ENEMY_DIE:
                // Entering DIE restores the walk clip's normal speed, which an ice or shotgun slow
                // may have lowered.
                changeSpeed(1.0f);
                m_pSate.EndState();
                m_pSate = new EnemyStateDie();
                m_pSate.BeginState(this);
                break;
            case ENEMY_STATE.ENEMY_SKILL:
                m_pSate.EndState();
                m_pSate = new EnemyStateSkill();
                m_pSate.BeginState(this);
                break;
            case ENEMY_STATE.ENEMY_WAITING:
                m_pSate.EndState();
                m_pSate = new EnemyStateWaiting();
                m_pSate.BeginState(this);
                break;
        }
        m_LastState = m_CurrentState;
        m_CurrentState = InState;

    }
    //不会发生碰撞
    public void HeadShoot(Collider Other)
    {
        // Unlike OnTriggerEnter, this does not check HP.
        if (Other != null && m_pSate != null)
            m_pSate.ProcessCollision(Other);

    }
    void ShowHeadShootEffect()
    {
        if (m_HP > 0 && Time.time > HeadShotCreateTime + HitedCreateRate)
        {
            EffectObject = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_HeadShot);
            EffectObject.transform.position = transform.position;
            HeadShotCreateTime = Time.time;
        }
    }
    /// <summary>
    /// Only a living enemy passes trigger collisions to its state.
    /// </summary>
    void OnTriggerEnter(Collider Other)
    {
        if (m_HP > 0 && Other != null && m_pSate != null)
            m_pSate.ProcessCollision(Other);
    }

    /// <summary>
    /// Guarded by HP rather than by the tag check that MSG_Game uses.
    /// </summary>
    public void MSG_Game_HeadShot(MessageBase InBattleInfo)
    {
        if (m_HP > 0 && m_pSate != null)
            m_pSate.ProcessMessage(InBattleInfo);
        else
            Debug.Log(": m_pSate==null   ");
    }

    /// <summary>
    /// Only objects tagged "Enemy" take messages. CheckHp retags dead enemies, so a corpse ignores
    /// further hits.
    /// </summary>
    public void MSG_Game(MessageBase InBattleInfo)
    {
        if (tag != "Enemy") return;
        if (m_pSate != null)
            m_pSate.ProcessMessage(InBattleInfo);
        else
            Debug.Log(": m_pSate==null   ");
    }

    public virtual void OnAnimEventTrigger(SpriteAnimationEvent evt)
    {
        m_pSate.ProcessAnimEvent(evt);
    }

    /// <summary>
    /// The position is set twice; the last assignment wins and lifts the effect EffectAdjust above
    /// the enemy. Returns null if the factory created nothing.
    /// </summary>
    public GameObject AddEffect(EFFECT_TYPE effectType)
    {

        EffectObject = EffectFactory.m_pInstance.CreateEffect(effectType);
        if (EffectObject != null)
        {
            m_EffectList.Add(EffectObject);
            EffectObject.transform.position = transform.position;
            EffectObject.transform.rotation = transform.rotation;
            EffectObject.transform.position = new Vector3(transform.position.x, transform.position.y + EffectAdjust, transform.position.z);
        }
        return EffectObject;

    }




    public void changeEquipment(string equipname, Sprite equipSprite)
    {
        SpriteTransform equipment = null;
        equipment = spriteRenderer.GetSpriteTransform(equipname);
        if (equipment != null)
        {
        }
    }

    public void DropItem()
    {
        int random = UnityEngine.Random.Range(2, 4);

        if (DeadInHeadShot)
        {
            // 爆头掉金币为二倍
            random *= 2;
        }

        // Tells the target object to refresh coins.
        m_AttackTarget.SendMessage("FreshCoins");

        DeadDrop();
    }

    /// <summary>
    /// Drop codes 1 to 3 are passed through as the drop kind and also record dropItemId with the
    /// enemy manager. Any other code drops nothing.
    /// </summary>
    void DeadDrop() {
        switch (drop) { // 小于0为不掉
        case 1:
            DropManager.instance.Drop(transform.position, 1);
            EnemyManager.m_pInstance.AddDropList(dropItemId);
            break;
        case 2:
            DropManager.instance.Drop(transform.position, 2);
            EnemyManager.m_pInstance.AddDropList(dropItemId);
            break;
        case 3:
            DropManager.instance.Drop(transform.position, 3);
            EnemyManager.m_pInstance.AddDropList(dropItemId);
            break;
        }
    }

    /// <summary>
    /// Returns 0 when there is no renderer.
    /// </summary>
    public int GetPositionDepth()
    {
        if (spriteRenderer != null)
        {
            return spriteRenderer.depth ;
        }
        return 0;
    }

    public float GetBottomPositionY() { return transform.position.y; }

    public void StopAnimation()
    {
        ChangeState(ENEMY_STATE.ENEMY_GAMEOVER);
    }

    /// <summary>
    /// The mana reward depends on the hitType left by the last colour calculation. Fire, ice,
    /// thunder and direct-damage kills inherit whatever the previous colour hit set, and Relogic
    /// starts it at NormalDamage. A LowDamage kill gives no mana.
    /// </summary>
    private void GetMana()
    {
        if (hitType == HitType.LowDamage)
            return;
        MsgRecoverMana msg = new MsgRecoverMana();
        if (hitType == HitType.HighDamage)
        {
            msg.m_Mana = CombatData.m_pIns.angerRecover_restraint;
            
        }
        else if (hitType == HitType.NormalDamage)
        {
            msg.m_Mana = CombatData.m_pIns.angerRecover_normal;
        }
        m_AttackTarget.SendMessage("MSG_Game", msg);
    }

    /// <summary>
    /// Leaves the alive list at once. The timestamp starts the removal delay that Update checks.
    /// </summary>
    public virtual void EnemyDead()
    {
        effectManager.StopAll();
        EnemyManager.m_pInstance.aliveEnemyList.Remove(this);
        m_TimeCounter = Time.time;
        m_bDead = true;
    }

    public void ResetColor()
    {
        spriteRenderer.color = new Color(1, 1, 1);
    }

    /// <summary>
    /// Ignored during a knockback or within repelCD of the last one. It sets a repel speed, which
    /// is divided by 3 for ENEMY_ZOMBIE_04 (for example, 90 becomes 30), and points m_Direction at
    /// x = Common.ENEMY_SPAWN_TOP on the enemy's own row.
    /// </summary>
    protected void JiTui(bool _isShotgun)
    {
        if (bJiTui || Time.time < JiTuiCounter +CombatData.m_pIns.repelCD)
            return;
        bJiTui = true;
        m_MoveSpeed = CombatData.m_pIns.repelSpeed;
        if (_isShotgun)
        {
            m_MoveSpeed = CombatData.m_pIns.repelSpeed_Shotgun;
            Invoke("LaserShotGunLow",JiTuiTime);
        }
        if (m_EnemyType == ENEMY_TYPE.ENEMY_ZOMBIE_04)
        {
            m_MoveSpeed /= 3;
        }
        JiTuiTime = CombatData.m_pIns.repelTime;
        JiTuiCounter = Time.time;
        DesPosition = new Vector3(Common.ENEMY_SPAWN_TOP, transform.position.y, 0);
        m_Direction = DesPosition - transform.position;
        m_Direction.Normalize();
        ChangeState(ENEMY_STATE.ENEMY_MOVE);
    }
    /// <summary>
    /// Runs after a shotgun knockback. It slows to (1 - param) of base. For example, base 30 and
    /// param 0.3 give speed 21 and a walk clip at 0.7. Recovery is scheduled after the skill's
    /// duration.
    /// </summary>
    void LaserShotGunLow() {
        if (!m_bDead && laserShotgunSkill != null)
        {
            isShotGunSlow = true;
            m_MoveSpeed = (1 - laserShotgunSkill.param) * m_BaseMoveSpeed;
            changeSpeed(1 - laserShotgunSkill.param);
            effectManager.Play(spriteRenderer.depth, ENEMY_EFFECT.SlowDown,laserShotgunSkill.duration);
            Invoke("LaserShotGunRecover", laserShotgunSkill.duration);
        }
    }
    void LaserShotGunRecover() {
        if (!m_bDead && laserShotgunSkill != null)
        {
            m_MoveSpeed = m_BaseMoveSpeed;
            changeSpeed(1);
            isShotGunSlow = false;
        }
    }
    /// <summary>
    /// Each hit restarts the slow timer. While stunned, only the flag, the timer and the ice effect
    /// object change. ResumeFormStun applies the half speed later.
    /// </summary>
    void BeenIceAttack()
    {
        bSlowDown = true;
        SlowDownCounter = Time.time;
        if (!bStun)
        {
            m_MoveSpeed = m_BaseMoveSpeed / 2;
            effectManager.Play(spriteRenderer.depth, ENEMY_EFFECT.SlowDown,EnemyData.IceDeltaTime * GameRunningData.m_pIns.IceBombShowDownRatio);
            changeSpeed(0.4f);
        }
        m_EffectIceLeft.SetActive(true);
    }

    /// <summary>
    /// Scales the walk clip from the speed cached in Relogic. Other clips are not changed.
    /// </summary>
    void changeSpeed(float ratio)
    {
        spriteAnimation.animationStates[EnemyName + "Walk"].speed = ratio * initalFrameSpeed;
    }

    /// <summary>
    /// Stops movement and plays, then pauses, the Dead clip to hold a still pose for the stun time.
    /// Update calls ResumeFormStun when the time is up.
    /// </summary>
    protected virtual void BeenThunderAttack()
    {
        bStun = true;
        StunCounter = Time.time;
        m_MoveSpeed = 0;
        spriteAnimation.StopAll();
        spriteAnimation.Play(EnemyName + "Dead");
        spriteAnimation.Pause(EnemyName + "Dead");
        m_EffectStar.SetActive(true);
        effectManager.Play(spriteRenderer.depth, ENEMY_EFFECT.Dizziness, EnemyData.ThunderShunTime * GameRunningData.m_pIns.ThunderBombStunRatio);
    }

    /// <summary>
    /// Plays the walk or attack clip again to match the current state, and reapplies half speed if
    /// the ice slow is still running.
    /// </summary>
    protected virtual void ResumeFormStun()
    {
        bStun = false;
        m_MoveSpeed = m_BaseMoveSpeed;
        if (m_CurrentState == ENEMY_STATE.ENEMY_MOVE)
        {
            spriteAnimation.Play(EnemyName + "Walk");
        }
        else if( m_CurrentState == ENEMY_STATE.ENEMY_ATTACK)
        {
            spriteAnimation.Play(EnemyName + "Attack");
        }
        if (bSlowDown)
        {
            m_MoveSpeed = m_BaseMoveSpeed / 2;
        }
        m_EffectStar.SetActive(false);
    }

    /// <summary>
    /// Restarting both counters means every new bomb extends the burn. The first tick comes DotRate
    /// later.
    /// </summary>
    void BeenFireAttack()
    {
        bFireDot = true;
        FireDotCounter = Time.time;
        DotCounter = Time.time;
        m_EffectFireLeft.SetActive(true);
    }


    private bool Stoped = false;

    /// <summary>
    /// Time of the last red flash. Update restores white ColorShowTime after it.
    /// </summary>
    private float ChangeColorTimeCounter;
    private bool bChangeColor = false;

    private float ShowHpTimeCounter;
    private bool bShowHP = false;

    GameObject pUI;
    GameObject EffectObject;
    EnemyBase EnemyBaseScript;

    /// <summary>
    /// Time of the last hit effect. HitEffect waits HitedCreateRate between effects.
    /// </summary>
    private float HitedCreateTime;
    private float HitedCreateRate;

    private float HeadShotCreateTime;
    private float HeadShotCreateRate;
    [HideInInspector]
    public bool DeadInHeadShot = false;

    GameObject m_ComboManager;

    float showHpBarTime = 0;
    /// <summary>
    /// Written by RestrainRelation and read by knockback, HitSound, HitEffect and GetMana.
    /// </summary>
    HitType hitType;
    float initalFrameSpeed = 0;
    bool isResumeHp = false;
    private void SetWait()
    {
        ChangeState(ENEMY_STATE.ENEMY_WAITING);
    }
    public void SetMove()
    {
        ChangeState(ENEMY_STATE.ENEMY_MOVE);
    }
    /// <summary>
    /// Sets both maximum and current HP, so the enemy starts full.
    /// </summary>
    public void SetHP(int _hp)
    {
        m_BaseHP = _hp;
        m_HP = m_BaseHP;
    }
    void SetType(ENEMY_TYPE _type)
    {
        type = _type;
    }
    /// <summary>
    /// Rebuilds the animation clips for the new colour.
    /// </summary>
    public virtual void SetColor(WEAPON_COLOR _color)
    {
        color = _color;
        ChangeBody();
    }
    /// <summary>
    /// A speed of -1 keeps the speeds already set. This does not call ChangeBody, so the visible
    /// colour changes only through SetColor.
    /// </summary>
    public virtual void SetAttribute(EnemyInfomation _info)
    {
        type = _info.enemyType;
        color = _info.color;
        drop = _info.drop;
        dropItemId = _info.dropItemId;
        m_HP = m_BaseHP=_info.hp;
        isSummon = _info.isSummon;
        if (_info.speed != -1)
        {
            m_MoveSpeed = _info.speed;
            m_BaseMoveSpeed = _info.speed;
        }
        infomation = _info;
        effectManager.StopAll();
    }
    /// <summary>
    /// Duplicates each clip, then recolours it. A component named "body" with exactly three
    /// children shows only the child for the colour (red, blue, green order), and NONE hides all
    /// three. Any other component whose fullPath matches paths[i] takes sprite i of that colour.
    /// The colour arrays must be at least as long as paths.
    /// </summary>
    public void ChangeBody()
    {
        SpriteAnimationClip[] clips = new SpriteAnimationClip[spriteAnimation.animations.Length];
        for (int j = 0, l = spriteAnimation.animations.Length; j < l; j++) {
            SpriteAnimationClip clip = SpriteAnimationClip.Duplicate(spriteAnimation.animations[j], true);
            foreach (SpriteAnimationComponent component in clip.subComponents)
            {
                switch (color)
                {
                    case WEAPON_COLOR.RED:
                        if ("body".Equals(component.name) && component.children.Length == 3)         //不同颜色的身体
                        {
                            clip.subComponents[component.children[0]].visible = true;
                            clip.subComponents[component.children[1]].visible = false;
                            clip.subComponents[component.children[2]].visible = false;
                        }
                        else
                        {
                            for (int i = 0; i < paths.Length; i++)
                            {
                                if (component.fullPath.Equals(paths[i]))
                                {
                                    foreach (SpriteAnimationKeyFrame key in component.keyFrames)
                                        key.sprite = red_Sprites[i];
                                }
                            }
                        }
                        break;
                    case WEAPON_COLOR.BLUE:
                        if ("body".Equals(component.name) && component.children.Length == 3)         //不同颜色的身体
                        {
                            clip.subComponents[component.children[0]].visible = false;
                            clip.subComponents[component.children[1]].visible = true;
                            clip.subComponents[component.children[2]].visible = false;
                        }
                        else
                        {
                            for (int i = 0; i < paths.Length; i++)
                            {
                                if (component.fullPath.Equals(paths[i]))
                                {
                                    foreach (SpriteAnimationKeyFrame key in component.keyFrames)
                                        key.sprite = blue_Sprites[i];
                                }
                            }
                        }
                        break;
                    case WEAPON_COLOR.GREEN:
                        if ("body".Equals(component.name) && component.children.Length == 3)         //不同颜色的身体
                        {
                            clip.subComponents[component.children[0]].visible = false;
                            clip.subComponents[component.children[1]].visible = false;
                            clip.subComponents[component.children[2]].visible = true;
                        }
                        else
                        {
                            for (int i = 0; i < paths.Length; i++)
                            {
                                if (component.fullPath.Equals(paths[i]))
                                {
                                    foreach (SpriteAnimationKeyFrame key in component.keyFrames)
                                        key.sprite = green_Sprites[i];
                                }
                            }
                        }
                        break;
                    case WEAPON_COLOR.NONE:
                        if ("body".Equals(component.name) && component.children.Length == 3)         //不同颜色的身体
                        {
                            clip.subComponents[component.children[0]].visible = false;
                            clip.subComponents[component.children[1]].visible = false;
                            clip.subComponents[component.children[2]].visible = false;
                        }
                        break;
                }
            }
            clip.Init(true);
            clips[j] = clip;
        }
        // The duplicated clips replace the originals. The clip state is reset and walking
        // restarts.
        spriteAnimation.animations = clips;
        spriteAnimation.resetClip();
        spriteAnimation.Play(EnemyName + "Walk");
        spriteRenderer = GetComponent<EasyMotion2D.SpriteRenderer>();
    }
    /// <summary>
    /// A null sprite is ignored, and so is a path with no matching transform.
    /// </summary>
    public void ChangeEquip(string _path, Sprite _sprite) {
        if (_sprite != null)
        {
            SpriteTransform equipment = spriteRenderer.GetSpriteTransform(_path);
            if (equipment != null)
            {
                equipment.overrideSprite=_sprite;
            }
        }
    }
    /// <summary>
    /// Returns the damage factor and sets hitType. Blue shots beat red enemies, green beat blue,
    /// and red beat green (damageUp, HighDamage). The reverse pairs give damageDown and LowDamage.
    /// Any other pair gives 1. If the enemy colour is NONE, hitType is left unchanged.
    /// </summary>
    float RestrainRelation(WEAPON_COLOR _enemyColor, WEAPON_COLOR _bulletColor) {
        float damage = 1;
        if (_enemyColor == WEAPON_COLOR.RED)
        {
            if (_bulletColor == WEAPON_COLOR.BLUE)
            {
                damage = CombatData.m_pIns.damageUp;
                hitType = HitType.HighDamage;
            }
            else if (_bulletColor == WEAPON_COLOR.GREEN)
            {
                damage = CombatData.m_pIns.damageDown;
                hitType = HitType.LowDamage;
            }
            else
            {
                hitType = HitType.NormalDamage;
            }
        }
        else if (_enemyColor == WEAPON_COLOR.BLUE)
        {
            if (_bulletColor == WEAPON_COLOR.RED)
            {
                damage = CombatData.m_pIns.damageDown;
                hitType = HitType.LowDamage;
            }
            else if (_bulletColor == WEAPON_COLOR.GREEN)
            {
                damage = CombatData.m_pIns.damageUp;
                hitType = HitType.HighDamage;
            }
            else
            {
                hitType = HitType.NormalDamage;
            }
        }
        else if (_enemyColor == WEAPON_COLOR.GREEN)
        {
            if (_bulletColor == WEAPON_COLOR.BLUE)
            {
                damage = CombatData.m_pIns.damageDown;
                hitType = HitType.LowDamage;
            }
            else if (_bulletColor == WEAPON_COLOR.RED)
            {
                damage = CombatData.m_pIns.damageUp;
                hitType = HitType.HighDamage;
            }
            else
            {
                hitType = HitType.NormalDamage;
            }
        }
        return damage;
    }
    /// <summary>
    /// A NormalDamage hit plays the same sound as a HighDamage hit.
    /// </summary>
    void HitSound()
    {
        if (hitType == HitType.HighDamage)
        {
            SoundController.m_pIns.PlaySoundByName("Hit_HighDamage");
        }
        else if (hitType == HitType.LowDamage)
        {
            SoundController.m_pIns.PlaySoundByName("Hit_LowDamage");
        }
        else if (hitType == HitType.NormalDamage)
        {
            SoundController.m_pIns.PlaySoundByName("Hit_HighDamage");
        }
    }
    /// <summary>
    /// Throttled to one effect per HitedCreateRate seconds. HighDamage spawns a hit effect and
    /// flashes red. LowDamage spawns the restrained effect without a flash. NormalDamage only
    /// flashes.
    /// </summary>
    void HitEffect()
    {
        if (Time.time > HitedCreateTime + HitedCreateRate)
        {
            HitSound();
            if (hitType == HitType.HighDamage)
            {
                EffectObject = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Hited); //创建Hit效果
                EffectObject.transform.position = transform.position;
                bChangeColor = true;
                ChangeColorTimeCounter = Time.time;
                spriteRenderer.color = new Color(0.9f, 0, 0);
            }
            else if (hitType == HitType.LowDamage)
            {
                EffectObject = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Restrained);
                EffectObject.transform.position = transform.position;
            }
            else if (hitType == HitType.NormalDamage)
            {
                bChangeColor = true;
                ChangeColorTimeCounter = Time.time;
                spriteRenderer.color = new Color(0.9f, 0, 0);
            }
            HitedCreateTime = Time.time;
        }
    }

    /// <summary>
    /// Hides the HP bar and stops animation. ResumeEnemyAnim can start playback again.
    /// </summary>
    public virtual void EnemyGameOver()
    {

        HpBar.gameObject.SetActive(false);
        spriteAnimation.Stop();
    }

    public virtual void ResumeEnemyAnim()
    {
        spriteAnimation.Play();
    }
    /// <summary>
    /// The most recent shotgun skill info. LaserShotGunLow and LaserShotGunRecover do nothing while
    /// it is null.
    /// </summary>
    WeaponSkillInfo laserShotgunSkill = null;
    public bool bJiTui = false;
    float JiTuiCounter;
    int JiTuiMoveSpeed;
    bool isShotGunSlow = false;
    public bool bSlowDown = false;
    float SlowDownCounter;
    public bool bStun = false;
    float StunCounter;
    bool bFireDot = false;
    float FireDotCounter;
    float DotCounter;
    float CriticalTimeCounter = 0;
	public bool m_bDead = false;
	float m_TimeCounter = 0;
	Vector3 DesPosition;

    bool isAttachDot = false;
    /// <summary>
    /// Runs duration/interval ticks, truncated; the first tick is immediate. For example, 3 s at 1
    /// s intervals gives 3 ticks. Each tick subtracts the truncated damage and calls CheckHp
    /// directly, bypassing the MSG_Game tag filter. The loop stops early once HP is at or below
    /// zero.
    /// </summary>
    IEnumerator SnipeDot(float _damage, float _duration, float _interval)
    {
        isAttachDot = true;
        int count = (int)(_duration / _interval);
        for (int i = 0; i < count; i++)
        {
            if (m_HP <= 0)
            {
                isAttachDot = false;
                yield break;
            }
            m_HP -= (int)_damage;
            EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Hited, transform.position, new Vector3(0.8f, 0.8f, 1));
            RefreshHpBar();
            CheckHp(false, false);
            yield return new WaitForSeconds(_interval);
        }
        isAttachDot = false;
    }
}
