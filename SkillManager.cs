/*
 * Runs three spell slots (fire, ice, thunder) for a battle and turns mouse input into area damage
 * on objects tagged Enemy. PreInit must run first: it builds the skill table, fills the per-slot
 * skill IDs and pushes mana cost and cooldown to the slot UI roots. Init then creates the magic
 * circle and resets the counters. A CreateMagicCircle_N call puts the manager into SKILL_MOVE,
 * where Update keeps the circle on the mouse until the button is released; Spell then charges mana
 * and arms the slot. Update spawns effects at the skill's rate until MaxNumber is reached, and
 * each ice or thunder spawn damages enemies within range of its point. SpellPosition,
 * m_SkillState, the spelling flags and the per-slot counters are shared by all these methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class SkillManager : MonoBehaviour
{
    /// <summary>
    /// Update calls this with the new circle position on each frame the left button stays down
    /// while aiming.
    /// </summary>
    private void CheckEnemyInRange(Vector3 Position)
    {
    }
    /// <summary>
    /// Commits the aimed cast. Setting SKILL_SPELL ends the mouse-follow branch in Update. The slot
    /// chosen by nSeletedSkill gets its spelling flag raised, its cooldown UI restarted and its
    /// mana cost sent to the Fence. If nSeletedSkill is outside 1..3, no flag is set and m_Mana
    /// keeps its default value.
    /// </summary>
    private void Spell()
    {
        GameRunningData.m_pIns.bSpellSkill = false;
        m_SkillState = SKILL_STATE.SKILL_SPELL;
        // Parks the circle far off screen at (1000,1000,0). InitAll and GameOver use the same spot
        // to hide it.
        InstantedMagicCircle.transform.position = new Vector3(1000, 1000, 0);

        MsgReduceMana msg = new MsgReduceMana();
        // Slots 1..3 map to currentEquipSkillID[0..2]. nSeletedSkill is written by the matching
        // CreateMagicCircle_N.
        if (nSeletedSkill == 1)
        {
            // CreateMagicCircle_01 raises this flag but then calls Init_Fire, which clears it.
            // Spawning in Update therefore only starts once the flag is raised again here.
            m_SpellingFire = true;
            CDRestart_01();
            msg.m_Mana = skillList[currentEquipSkillID[0]].manaCost;
        }
        else if (nSeletedSkill == 2)
        {
            m_SpellingIce = true;
            CDRestart_02();
            msg.m_Mana = skillList[currentEquipSkillID[1]].manaCost;
        }
        else if (nSeletedSkill == 3)
        {
            m_SpellingThunder = true;
            CDRestart_03();
            msg.m_Mana = skillList[currentEquipSkillID[2]].manaCost;
        }
        // Mana is only charged through the Fence's MSG_Game handler. With no Fence assigned, only
        // a log line is written and the cast still goes ahead.
        if (Fence == null)
        {
            Debug.Log(":   Fence==null ");
        }
        else
        {
            Fence.SendMessage("MSG_Game", msg);
        }
        // SendMessage invokes receivers immediately, so CheckMP reads m_MP after the Fence has
        // handled the message.
        CheckMP();
        GameObject[] Enemys = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < Enemys.Length; i++)
        {
            // DontRequireReceiver keeps enemies that have no ResetColor method from raising an
            // error.
            Enemys[i].SendMessage("ResetColor", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Assigned in PreInit, and only when isOpen is true.
    /// </summary>
    public static SkillManager instance;
    public GameObject Fence;
    private GameObject CameraObject;

    public GameObject MagicCircle;
    /// <summary>
    /// Runtime copy of MagicCircle, created once by InitAll. It sits at SpellPosition while aiming
    /// and at (1000,1000,0) when hidden.
    /// </summary>
    private GameObject InstantedMagicCircle;

    public GameObject UIRoot_Skill_01;
    public GameObject UIRoot_Skill_02;
    public GameObject UIRoot_Skill_03;

    /// <summary>
    /// Indexed 0..2 by slot; PreInit writes each equipped skill's mana cost into it.
    /// </summary>
    public SpriteText[] Text_ManaCost;

    #region WEAPON
    /// <summary>
    /// SKILL_MOVE means aiming with the mouse and SKILL_SPELL means a cast was committed.
    /// SKILL_NONE makes Update return before the spawn loops.
    /// </summary>
    private SKILL_STATE m_SkillState;

    /// <summary>
    /// The raycast hit point with z forced to 0. It is the centre for every spawn pattern except
    /// the scattered later strikes of IDs 6, 7 and 8.
    /// </summary>
    private Vector3 SpellPosition;
    private Vector3 FireBallStartPosition;

    private Vector3 FireBallDirection;
    private float FireBallSpeed;

    /// <summary>
    /// CreatTime_* holds the time of the last spawn for the slot, which Update compares with the
    /// skill rate. Created_* counts spawns in the current cast and drops back to 0 at MaxNumber.
    /// Finished_* counts hits resolved by SpellFinish_*.
    /// </summary>
    private float CreatTime_Fire;
    private int Created_Fire;
    private int Finished_Fire;

    private float CreatTime_Ice;
    private int Created_Ice;
    private int Finished_Ice;

    private float CreatTime_Thunder;
    private int Created_Thunder;
    private int Finished_Thunder;
    /// <summary>
    /// One counter shared by all three slots; each Init_* method zeroes it.
    /// </summary>
    private int FrameConter;

    public int CheckFrame = 100;
    #endregion WEAPON


    // shadow
    public GameObject[] Shadow;

    private const int MAXDAMAGE = 5000;

    /// <summary>
    /// Raised for a slot from Spell until that slot has spawned MaxNumber effects. Update spawns
    /// only while the flag is true.
    /// </summary>
    bool m_SpellingFire;
    bool m_SpellingIce;
    bool m_SpellingThunder;

    /// <summary>
    /// skillList is indexed by skill ID. currentEquipSkillID holds one ID per slot, and a negative
    /// value marks the slot as not equipped.
    /// </summary>
    List<SkillBase> skillList;
    int[] currentEquipSkillID;

    /// <summary>
    /// Base hit radius from SkillData. Fire hits use 1.5 times this value; ice and thunder use 1.4
    /// times.
    /// </summary>
    float range;

    /// <summary>
    /// True when the slot's ID is 0 or more. These flags gate InvokeSkill_N and FreshMP.
    /// </summary>
    bool isFireUnlock;
    bool isIceUnlock;
    bool isWindUnlock;

    /// <summary>
    /// PreInit does nothing unless this is true.
    /// </summary>
    public bool isOpen = false;

    //////////////////////////////////////////////////
    public int[] MaxNumber = new int[3] { 1, 5, 30 };

    /// <summary>
    /// Set to 1, 2 or 3 by CreateMagicCircle_N and read by Spell.
    /// </summary>
    int nSeletedSkill;

    /// <summary>
    /// Set by the Teach* methods and cleared only by StopAll. While any of them is true,
    /// SkillFinish returns early.
    /// </summary>
    bool bTeachFire = false;
    bool bTeachIce = false;
    bool bTeachThunder = false;

    /// <summary>
    /// Everything else indexes skillList and currentEquipSkillID, so this must run before Init,
    /// Update or any invoke. For example, userInfo.iceSkill = -1 leaves ice locked:
    /// Text_ManaCost[1] stays untouched, MaxNumber[1] keeps its default, and RestartAll sends
    /// Locked and ShowShadow to UIRoot_Skill_02.
    /// </summary>
    public void PreInit()
    {
        // Despite its indentation, the assignment to instance runs only when isOpen is true.
        if (!isOpen) return;
            instance = this;

        skillList = new List<SkillBase>();
        // Creates SkillBase(i) for i = 0..skillNumber-1, so a skill ID equals its list index.
        for (int i = 0; i < SkillData.m_pIns.skillNumber; ++i)
        {
            skillList.Add(new SkillBase(i));
        }

        FireBallSpeed = SkillData.m_pIns.missileSpeed;

        range = SkillData.m_pIns.range;

        currentEquipSkillID = new int[3];

        currentEquipSkillID[0] = GameRunningData.m_pIns.userInfo.fireSkill;
        currentEquipSkillID[1] = GameRunningData.m_pIns.userInfo.iceSkill;
        currentEquipSkillID[2] = GameRunningData.m_pIns.userInfo.windSkill;
        // Sub-stage 0 replaces the player's loadout with IDs 6, 7 and 8. Those IDs cast as soon as
        // CreateMagicCircle_N runs and use the scattered spawn patterns. CreateMagicCircle_N also
        // skips its mana check in this sub-stage.
        if (GameRunningData.m_pIns.currentSubStage == 0)
        {
            currentEquipSkillID[0] = 6;
            currentEquipSkillID[1] = 7;
            currentEquipSkillID[2] = 8;
        }
        isIceUnlock = false;
        isWindUnlock = false;
        isFireUnlock = false;

        if (currentEquipSkillID[0] >= 0)
        {
            isFireUnlock = true;
            Text_ManaCost[0].Text = skillList[currentEquipSkillID[0]].manaCost + "";
            UIRoot_Skill_01.SendMessage("SetCD", skillList[currentEquipSkillID[0]].CD, SendMessageOptions.DontRequireReceiver);
        }
            if (currentEquipSkillID[1] >= 0)
        {
            isIceUnlock = true;
            Text_ManaCost[1].Text = skillList[currentEquipSkillID[1]].manaCost + "";
            UIRoot_Skill_02.SendMessage("SetCD", skillList[currentEquipSkillID[1]].CD, SendMessageOptions.DontRequireReceiver);
        }
        if (currentEquipSkillID[2] >= 0)
        {
            isWindUnlock = true;
            Text_ManaCost[2].Text = skillList[currentEquipSkillID[2]].manaCost + "";
            UIRoot_Skill_03.SendMessage("SetCD", skillList[currentEquipSkillID[2]].CD, SendMessageOptions.DontRequireReceiver);
        }

        // Besides setting the text and cooldown, this pass copies the skill's maxNumber into
        // MaxNumber, replacing the inspector default for the slot. Locked slots keep the default.
        if (isFireUnlock)
        {
            Text_ManaCost[0].Text = skillList[currentEquipSkillID[0]].manaCost + "";
            UIRoot_Skill_01.SendMessage("SetCD", skillList[currentEquipSkillID[0]].CD, SendMessageOptions.DontRequireReceiver);
            MaxNumber[0] = skillList[currentEquipSkillID[0]].maxNumber;
        }

        if (isIceUnlock)
        {
            Text_ManaCost[1].Text = skillList[currentEquipSkillID[1]].manaCost + "";
            UIRoot_Skill_02.SendMessage("SetCD", skillList[currentEquipSkillID[1]].CD, SendMessageOptions.DontRequireReceiver);
            MaxNumber[1] = skillList[currentEquipSkillID[1]].maxNumber;
        }
        if (isWindUnlock)
        {
            Text_ManaCost[2].Text = skillList[currentEquipSkillID[2]].manaCost + "";
            UIRoot_Skill_03.SendMessage("SetCD", skillList[currentEquipSkillID[2]].CD);
            MaxNumber[2] = skillList[currentEquipSkillID[2]].maxNumber;
        }


        CameraObject = GameObject.FindGameObjectWithTag("MainCamera");

        m_SpellingFire = false;
        m_SpellingIce = false;
        m_SpellingThunder = false;

        // RestartAll reads currentEquipSkillID, so it has to run after the array is filled.
        RestartAll();
    }
    public void Init()
    {
        InitAll();

    }
    /// <summary>
    /// The last-spawn time is set 0.5 s in the past, and Update spawns once Time.time passes
    /// CreatTime + rate. A skill with rate 0.3 can therefore spawn on the next frame, while rate
    /// 0.8 waits about 0.3 s. This method also clears the fire spelling flag.
    /// </summary>
    private void Init_Fire()
    {
        FrameConter = 0;

        Created_Fire = 0;
        Finished_Fire = 0;
        CreatTime_Fire = Time.time - 0.5f;

        m_SpellingFire = false;
    }
    private void Init_Ice()
    {
        FrameConter = 0;

        Created_Ice = 0;
        Finished_Ice = 0;
        CreatTime_Ice = Time.time - 0.5f;

        m_SpellingIce = false;
    }
    private void Init_Thunder()
    {
        FrameConter = 0;

        Created_Thunder = 0;
        Finished_Thunder = 0;
        CreatTime_Thunder = Time.time - 0.5f;

        m_SpellingThunder = false;
    }
    /// <summary>
    /// Clears the global bSpellSkill and creates the circle only if none exists, so calling this
    /// again reuses the same object.
    /// </summary>
    private void InitAll()
    {
        GameRunningData.m_pIns.bSpellSkill = false;

        if(InstantedMagicCircle==null)
        {
            InstantedMagicCircle = (GameObject)Instantiate(MagicCircle, new Vector3(1000, -1000, -1000), Quaternion.identity);
        }

        InstantedMagicCircle.transform.position = new Vector3(1000, 1000, 0);

        Init_Fire();
        Init_Ice();
        Init_Thunder();
    }

    /// <summary>
    /// The aim branch runs before the spawn loops. While the state is SKILL_MOVE the loops also
    /// run, but Init_* has cleared the flag of the slot being aimed, so that slot spawns nothing
    /// until Spell.
    /// </summary>
    void Update()
    {
        if(GameRunningData.m_pIns.isGameOver)
        {
            return;
        }

        if (m_SkillState == SKILL_STATE.SKILL_MOVE)
        {
            // While the button is held, a ray is cast from the main camera. A miss returns from
            // Update entirely, which also skips the spawn loops for that frame. Spell runs on the
            // first frame the button is up. If aiming began with the button already released, the
            // cast lands at the previous SpellPosition.
            if (Input.GetMouseButton(0))
            {
                Ray ray;
                RaycastHit hit;
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (!Physics.Raycast(ray, out hit)) return;
                if (null == hit.collider) return;

                // z is forced to 0, so every spawn and distance test works in the x-y plane.
                SpellPosition = new Vector3(hit.point.x, hit.point.y, 0);
                InstantedMagicCircle.transform.position = SpellPosition;

                CheckEnemyInRange(SpellPosition);
            }
            else
            {
                Spell();
            }
        }

        if (m_SkillState == SKILL_STATE.SKILL_NONE)
            return;

        if (m_SpellingFire == true)
        {
            // Example: with MaxNumber[0] = 5 and rate 0.2, one fireball is spawned each time more
            // than 0.2 s has passed, so five spawn in about a second. On the frame the fifth
            // appears, the block below resets the counter and clears the flag.
            if ((Created_Fire < MaxNumber[0]) && (Time.time > CreatTime_Fire + skillList[currentEquipSkillID[0]].rate))
            {
                CreateFireBall();
                CreatTime_Fire = Time.time;
            }
            if (Created_Fire >= MaxNumber[0])
            {
                Created_Fire = 0;
                // The state returns to SKILL_NONE only when no other slot is still spawning. A
                // slot cast while another is running therefore keeps both loops alive.
                if (m_SpellingIce == false && m_SpellingThunder == false)
                {
                    m_SkillState = SKILL_STATE.SKILL_NONE;
                }
                m_SpellingFire = false;
            }
        }

        if (m_SpellingIce == true)
        {
            // Same pacing as fire, using the ice skill's rate and MaxNumber[1].
            if ((Created_Ice < MaxNumber[1]) && (Time.time > CreatTime_Ice + skillList[currentEquipSkillID[1]].rate))
            {
                CreateIce();
                CreatTime_Ice = Time.time;
            }
            if (Created_Ice >= MaxNumber[1])
            {
                Created_Ice = 0;
                if (m_SpellingThunder == false && m_SpellingFire == false)
                {
                    m_SkillState = SKILL_STATE.SKILL_NONE;
                }
                m_SpellingIce = false;
            }
        }

        if (m_SpellingThunder == true)
        {
            // Same pacing, using the thunder skill's rate and MaxNumber[2].
            if ((Created_Thunder < MaxNumber[2]) && (Time.time > CreatTime_Thunder + skillList[currentEquipSkillID[2]].rate))
            {
                CreateThunder();
                CreatTime_Thunder = Time.time;
            }
            if (Created_Thunder >= MaxNumber[2])
            {
                Created_Thunder = 0;
                if (m_SpellingIce == false && m_SpellingFire == false) m_SkillState = SKILL_STATE.SKILL_NONE;
                m_SpellingThunder = false;
            }
        }
    }

    /// <summary>
    /// Picks the strike point from the equipped thunder ID, applies damage there at once, then
    /// places the effect. IDs other than 2, 5 and 8 strike exactly at SpellPosition.
    /// </summary>
    private void CreateThunder()
    {
        SoundController.m_pIns.PlaySoundByNameSolo("Wind");
        Vector3 Pos = new Vector3(SpellPosition.x, SpellPosition.y, SpellPosition.z);

        if (currentEquipSkillID[2] == 5 || currentEquipSkillID[2] == 2)
        {
            if (currentEquipSkillID[2] == 2)
            {
                Pos = new Vector3(SpellPosition.x, SpellPosition.y, SpellPosition.z);

            }
            else if (currentEquipSkillID[2] == 5)
            {
                // ID 5 offsets each axis by 30..80. x flips negative when Random.value > 0.6
                // (about 40%), and y flips when it is > 0.35 (about 65%).
                float tempX = UnityEngine.Random.Range(30f, 80f);
                if (UnityEngine.Random.value > 0.6f)
                {
                    tempX = -tempX;
                }
                float tempY = UnityEngine.Random.Range(30f, 80f);
                if (UnityEngine.Random.value > 0.35f)
                {
                    tempY = -tempY;
                }
                Pos = new Vector3(SpellPosition.x + tempX, SpellPosition.y + tempY, SpellPosition.z);
            }
        }
        else if (currentEquipSkillID[2] == 8)
        {
            // ID 8 puts the first strike of a cast on the aim point. Later strikes ignore the aim
            // point and fall in a fixed box.
            if (Created_Thunder == 0)
            {
                Pos = new Vector3(SpellPosition.x, SpellPosition.y, SpellPosition.z);

            }
            else
            {
                float tempX = UnityEngine.Random.Range(-200f, 320f);
                float tempY = UnityEngine.Random.Range(0f, 180f);
                if (UnityEngine.Random.value > 0.5f)
                {
                    tempY = -tempY;
                }
                // x ranges over 80 + [-200, 320], giving -120..400, and y over ±180. For example,
                // tempX = -200 and tempY = -180 give (-120, -180).
                Pos = new Vector3(80 + tempX, 0 + tempY, SpellPosition.z);
            }
        }


        GameObject objMissile = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Thunder);


        // Damage is applied at Pos on the same frame the effect is created; the effect object
        // itself carries no damage here.
        SpellFinish_Thunder(Pos);
        objMissile.transform.position = Pos;
        Created_Thunder++;

    }

    /// <summary>
    /// Mirrors CreateThunder for the ice slot. ID 1 hits the aim point, ID 4 uses the random 30..80
    /// offset, and ID 7 scatters every strike after the first.
    /// </summary>
    private void CreateIce()
    {
        SoundController.m_pIns.PlaySoundByNameSolo("Ice");
        Vector3 Pos = new Vector3(SpellPosition.x, SpellPosition.y, SpellPosition.z);

        if (currentEquipSkillID[1] == 1 || currentEquipSkillID[1] == 4)
        {
            if (currentEquipSkillID[1] == 1)
            {
                Pos = new Vector3(SpellPosition.x, SpellPosition.y, SpellPosition.z);
            }
            else if (currentEquipSkillID[1] == 4)
            {
                float tempX = UnityEngine.Random.Range(30f, 80f);
                if (UnityEngine.Random.value > 0.6f)
                {
                    tempX = -tempX;
                }
                float tempY = UnityEngine.Random.Range(30f, 80f);
                if (UnityEngine.Random.value > 0.35f)
                {
                    tempY = -tempY;
                }
                Pos = new Vector3(SpellPosition.x + tempX, SpellPosition.y + tempY, SpellPosition.z);
            }
        }
        else if (currentEquipSkillID[1] == 7)
        {
            if (Created_Ice == 0)
            {
                Pos = new Vector3(SpellPosition.x, SpellPosition.y, SpellPosition.z);

            }
            else
            {
                // x is 80 ± 0..290, so -210..370, and y is ±180, both independent of the aim
                // point.
                float tempX = UnityEngine.Random.Range(0f, 290f);
                if (UnityEngine.Random.value > 0.5f)
                {
                    tempX = -tempX;
                }
                float tempY = UnityEngine.Random.Range(0f, 180f);
                if (UnityEngine.Random.value > 0.5f)
                {
                    tempY = -tempY;
                }
                Pos = new Vector3(80 + tempX, 0 + tempY, SpellPosition.z);
            }
        }


        GameObject objMissile = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Ice);

        objMissile.transform.position = Pos;
        SpellFinish_Ice(Pos);
        Created_Ice++;

    }

    /// <summary>
    /// Unlike ice and thunder, no damage is applied here. The fireball is given its target through
    /// SetDestination and launched from above and to the left. ID 3 offsets by 10..100 per axis,
    /// and ID 6 scatters every ball after the first over x 20 ± 330 and y ±180.
    /// </summary>
    private void CreateFireBall()
    {
        Vector3 Pos = new Vector3(SpellPosition.x, SpellPosition.y, SpellPosition.z);

        if (currentEquipSkillID[0] == 0 || currentEquipSkillID[0] == 3)
        {
            if (currentEquipSkillID[0] == 0)
            {
                Pos = new Vector3(SpellPosition.x, SpellPosition.y, SpellPosition.z);

            }
            else if (currentEquipSkillID[0] == 3)
            {
                float tempX = UnityEngine.Random.Range(10f, 100f);
                if (UnityEngine.Random.value > 0.6f)
                {
                    tempX = -tempX;
                }
                float tempY = UnityEngine.Random.Range(10f, 100f);
                if (UnityEngine.Random.value > 0.35f)
                {
                    tempY = -tempY;
                }
                 Pos = new Vector3(SpellPosition.x + tempX, SpellPosition.y + tempY, SpellPosition.z);
            }
        }
        else if (currentEquipSkillID[0] == 6)
        {
            if (Created_Fire == 0)
            {
                Pos = new Vector3(SpellPosition.x, SpellPosition.y, SpellPosition.z);

            }
            else
            {
                float tempX = UnityEngine.Random.Range(0f, 330f);
                if (UnityEngine.Random.value > 0.5f)
                {
                    tempX = -tempX;
                }
                float tempY = UnityEngine.Random.Range(0f, 180f);
                if (UnityEngine.Random.value > 0.5f)
                {
                    tempY = -tempY;
                }
                Pos = new Vector3(20 + tempX, 0 + tempY, SpellPosition.z);
            }
        }


        GameObject objMissile = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_FireBall);
        objMissile.SendMessage("SetDestination", Pos);

        // The launch point is 300 units left of the target at a fixed height of 360.
        FireBallStartPosition = new Vector3(Pos.x - 300, 360, 0);

        // From here on Pos is the offset from start to target, so cur_Dir below equals 2*start -
        // target. For a target of (100,0): start = (-200,360), Pos = (300,-360), cur_Dir =
        // (-500,720), the angle is about 124.8°, and the rotation is about 214.8° around z.
        Pos = Pos - FireBallStartPosition;

        objMissile.transform.position = FireBallStartPosition;

        Vector3 cur_Dir = new Vector3(objMissile.transform.position.x - Pos.x, objMissile.transform.position.y - Pos.y, 0);
        // Vector3.Angle is unsigned (0..180), so directions mirrored across the x axis give the
        // same angle.
        float angle = Vector3.Angle(new Vector3(1, 0, 0), cur_Dir);
        objMissile.transform.rotation = Quaternion.AngleAxis(angle + 90, Vector3.forward);


        Created_Fire++;

    }

    /// <summary>
    /// 启动大招火球创建
    /// </summary>
    public void ResurgenceFire()
    {
        // The coroutine runs on its own and does not touch m_SkillState, the spelling flags or the
        // slot counters.
        StartCoroutine(UltimateFire());
    }
    /// <summary>
    /// Fires 20 balls. The wait drops 0.7→0.5→0.3→0.1 over the first three balls, then stays at
    /// 0.08, about 2.26 s in total. off_y grows by 18 per ball, from 168 up to 510, so the 150-wide
    /// x band moves steadily away from FENCE_X. y is drawn between ENEMY_SPAWN_MIN_X+20 and
    /// ENEMY_SPAWN_MAX_X-20.
    /// </summary>
    private IEnumerator UltimateFire()
    {
        //休息时间
        float waitTime = 0.7f;

        float off_y = 150f;
        for (int i = 0; i < 20; ++i)
        {
            if (i < 3)
            {
                waitTime -= 0.2f;
            }
            else
            {
                waitTime = 0.08f;
            }

            off_y += 18f;

            float dir_x = UnityEngine.Random.Range(Common.FENCE_X + off_y - 150f, Common.FENCE_X + off_y);
            float dir_y = UnityEngine.Random.Range(Common.ENEMY_SPAWN_MIN_X + 20, Common.ENEMY_SPAWN_MAX_X - 20);
            Vector3 direction = new Vector3(dir_x, dir_y, 1.0f);

            createUltimateFire(direction);
            yield return new WaitForSeconds(waitTime);
        }
    }

    /// <summary>
    /// Same launch and rotation math as CreateFireBall, with Direction as the target point. It also
    /// overwrites the shared FireBallStartPosition.
    /// </summary>
    public void createUltimateFire(Vector3 Direction)
    {
        GameObject objMissile = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_FireBall);
        objMissile.SendMessage("SetDestination", Direction);

        FireBallStartPosition = new Vector3(Direction.x - 300, 360, 0);

        Direction = Direction - FireBallStartPosition;

        objMissile.transform.position = FireBallStartPosition;

        Vector3 cur_Dir = new Vector3(objMissile.transform.position.x - Direction.x, objMissile.transform.position.y - Direction.y, 0);
        float angle = Vector3.Angle(new Vector3(1, 0, 0), cur_Dir);
        objMissile.transform.rotation = Quaternion.AngleAxis(angle + 90, Vector3.forward);
    }

    /// <summary>
    /// Counts the hit, plays the sound, spawns both bomb effects and sends the equipped fire
    /// skill's damage to every enemy whose x-y distance is strictly less than 1.5 * range. With
    /// range 100, an enemy at 149 is hit and one at 150 is not.
    /// </summary>
    private void SpellFinish_FireBall(Vector3 Position)
    {
        Finished_Fire++;

        SoundController.m_pIns.PlaySoundByNameSolo("Fire");


        GameObject objBomb = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Bomb);
        objBomb.transform.position = Position;
        objBomb = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_BombLeft);
        objBomb.transform.position = Position;



        MsgItemFireBomb msg = new MsgItemFireBomb();
        msg.m_Power = skillList[currentEquipSkillID[0]].damage;
        GameObject[] Enemys = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < Enemys.Length; i++)
        {

            Vector2 v2 = new Vector2(Enemys[i].transform.position.x, Enemys[i].transform.position.y);
            Vector2 v3 = new Vector2(Position.x, Position.y);
            float distance = Vector2.Distance(v2, v3);
            if (distance < range * 1.5f)
            {
                Enemys[i].SendMessage("MSG_Game", msg);
            }


        }

    }
    /// <summary>
    /// Same sound and effects as SpellFinish_FireBall, but it deals no damage and does not change
    /// Finished_Fire.
    /// </summary>
    private void SpellFinish_FireBall_Re(Vector3 Position)
    {
        SoundController.m_pIns.PlaySoundByNameSolo("Fire");
        GameObject objBomb = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Bomb);
        objBomb.transform.position = Position;
        objBomb = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_BombLeft);
        objBomb.transform.position = Position;

    }
    /// <summary>
    /// Ice damage goes to enemies strictly closer than 1.4 * range in x-y; z is ignored.
    /// </summary>
    private void SpellFinish_Ice(Vector3 Position)
    {
        Finished_Ice++;

        GameObject[] Enemys = GameObject.FindGameObjectsWithTag("Enemy");

        MsgSkillIce msg = new MsgSkillIce();
        msg.m_Power = skillList[currentEquipSkillID[1]].damage;
        for (int i = 0; i < Enemys.Length; i++)
        {
            Vector2 v2 = new Vector2(Enemys[i].transform.position.x, Enemys[i].transform.position.y);
            Vector2 v3 = new Vector2(Position.x, Position.y);
            float distance = Vector2.Distance(v2, v3);
            if (distance < range * 1.4f)
            {
                Enemys[i].SendMessage("MSG_Game", msg);
            }
        }

    }

    /// <summary>
    /// Same radius rule as ice, using the thunder skill's damage.
    /// </summary>
    private void SpellFinish_Thunder(Vector3 Position)
    {
        Finished_Thunder++;

        GameObject[] Enemys = GameObject.FindGameObjectsWithTag("Enemy");

        MsgSkillThunder msg = new MsgSkillThunder();
        msg.m_Power = skillList[currentEquipSkillID[2]].damage;
        for (int i = 0; i < Enemys.Length; i++)
        {
            Vector2 v2 = new Vector2(Enemys[i].transform.position.x, Enemys[i].transform.position.y);
            Vector2 v3 = new Vector2(Position.x, Position.y);
            float distance = Vector2.Distance(v2, v3);
            if (distance < range * 1.4f)
            {
                Enemys[i].SendMessage("MSG_Game", msg);
            }
        }

    }

    private void CreateBombLeft(Vector3 Position)
    {
        GameObject objBombLeft = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_BombLeft);
        objBombLeft.transform.position = Position;
    }

    /// <summary>
    /// Does nothing while loading, paused or locked. The loading sound plays before the mana test,
    /// so it plays even when CheckSKill is not sent.
    /// </summary>
    void InvokeSkill_01()
    {
        if (GameRunningData.m_pIns.gLoading || !isFireUnlock || GameRunningData.m_pIns.isPause)
        {
            return;
        }

        SoundController.m_pIns.PlaySoundByName("sound-Handguns Loading");

        // String GetComponent with an as-cast gives null when the Fence object has no Fence
        // component.
        Fence tempFence = Fence.GetComponent("Fence") as Fence;
        if (tempFence.m_MP >= skillList[currentEquipSkillID[0]].manaCost)
        {
            UIRoot_Skill_01.SendMessage("CheckSKill", SendMessageOptions.DontRequireReceiver);
        }
    }

    void InvokeSkill_02()
    {
        if (GameRunningData.m_pIns.gLoading || !isIceUnlock || GameRunningData.m_pIns.isPause)
        {
            return;
        }

        // No mana test for this slot before CheckSKill is sent.
        UIRoot_Skill_02.SendMessage("CheckSKill");
    }
    void InvokeSkill_03()
    {
        if (GameRunningData.m_pIns.gLoading || !isWindUnlock || GameRunningData.m_pIns.isPause)
        {
            return;
        }

        UIRoot_Skill_03.SendMessage("CheckSKill");
    }

    /// <summary>
    /// In sub-stage 1 at tutorial progress 4, the tutorial is also told the fire skill can be cast.
    /// </summary>
    void CDFinish_01()
    {
        UIRoot_Skill_01.SendMessage("Finish", SendMessageOptions.DontRequireReceiver);

        if (GameRunningData.m_pIns.currentSubStage == 1 && GameRunningData.m_pIns.userInfo.tutorialProgress == 4)
        {
            GameTutorialManager.singleton.Ready2CastSkill();
        }
    }
    void CDFinish_02()
    {
        UIRoot_Skill_02.SendMessage("Finish", SendMessageOptions.DontRequireReceiver);
    }
    void CDFinish_03()
    {
        UIRoot_Skill_03.SendMessage("Finish", SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Spell calls the matching restart for the slot it fires.
    /// </summary>
    void CDRestart_01()
    {
        UIRoot_Skill_01.SendMessage("Restart", SendMessageOptions.DontRequireReceiver);
    }
    void CDRestart_02()
    {
        UIRoot_Skill_02.SendMessage("Restart", SendMessageOptions.DontRequireReceiver);
    }
    void CDRestart_03()
    {
        UIRoot_Skill_03.SendMessage("Restart", SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Slot 1 is refreshed only when its UI root is active, whatever its ID. Slots 2 and 3 get
    /// Refresh when equipped; otherwise they get Locked and ShowShadow.
    /// </summary>
    void RestartAll()
    {
        if (UIRoot_Skill_01.active)
            UIRoot_Skill_01.SendMessage("Refresh", SendMessageOptions.DontRequireReceiver);
        if (currentEquipSkillID[1] >= 0)
        {
            UIRoot_Skill_02.SendMessage("Refresh", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            UIRoot_Skill_02.SendMessage("Locked", SendMessageOptions.DontRequireReceiver);
            UIRoot_Skill_02.SendMessage("ShowShadow", SendMessageOptions.DontRequireReceiver);
        }
        if (currentEquipSkillID[2] >= 0)
        {
            UIRoot_Skill_03.SendMessage("Refresh", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            UIRoot_Skill_03.SendMessage("Locked", SendMessageOptions.DontRequireReceiver);
            UIRoot_Skill_03.SendMessage("ShowShadow", SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// Only ever shows shadows, and only when the slot's Shadow object is not already active;
    /// FreshMP is what hides them again. Slots 2 and 3 are tested only when equipped.
    /// </summary>
    void CheckMP()
    {

        Fence tempFence = Fence.GetComponent("Fence") as Fence;

        if (tempFence.m_MP < skillList[currentEquipSkillID[0]].manaCost)
        {
            if (!Shadow[0].active)
                UIRoot_Skill_01.SendMessage("ShowShadow", SendMessageOptions.DontRequireReceiver);
        }
        if (currentEquipSkillID[1] >= 0)
        {
            if (tempFence.m_MP < skillList[currentEquipSkillID[1]].manaCost)
            {
                if (!Shadow[1].active)
                    UIRoot_Skill_02.SendMessage("ShowShadow", SendMessageOptions.DontRequireReceiver);
            }
        }
        if (currentEquipSkillID[2] >= 0)
        {
            if (tempFence.m_MP < skillList[currentEquipSkillID[2]].manaCost)
            {

                if (!Shadow[2].active)
                    UIRoot_Skill_03.SendMessage("ShowShadow", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    /// <summary>
    /// Acts only in the Battle UI state. The &amp;&amp; short-circuits, so a locked slot never
    /// indexes skillList with a negative ID and simply gets ShowShadow. Example: MP 30 against cost
    /// 40 shows the shadow; MP 50 hides it if it is active.
    /// </summary>
    void FreshMP()
    {
        if (GameRunningData.m_pIns.m_State != UI_STATE.Battle)
        {
            return;
        }
        Fence tempFence = Fence.GetComponent("Fence") as Fence;
        if (isFireUnlock && tempFence.m_MP >= skillList[currentEquipSkillID[0]].manaCost)
        {
            if (Shadow[0].active)
                UIRoot_Skill_01.SendMessage("HideShadow", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            UIRoot_Skill_01.SendMessage("ShowShadow", SendMessageOptions.DontRequireReceiver);
        }
        if (isIceUnlock && tempFence.m_MP >= skillList[currentEquipSkillID[1]].manaCost)
        {
            if (Shadow[1].active)
                UIRoot_Skill_02.SendMessage("HideShadow", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            UIRoot_Skill_02.SendMessage("ShowShadow", SendMessageOptions.DontRequireReceiver);
        }
        if (isWindUnlock && tempFence.m_MP >= skillList[currentEquipSkillID[2]].manaCost)
        {
            if (Shadow[2].active)
                UIRoot_Skill_03.SendMessage("HideShadow", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            UIRoot_Skill_03.SendMessage("ShowShadow", SendMessageOptions.DontRequireReceiver);
        }
    }




    /// <summary>
    /// Checks mana but does not charge it; Spell charges it. The check is skipped in sub-stage 0.
    /// If the button is down and the raycast misses, the method returns before the immediate cast
    /// for ID 6, and Update takes over the aiming.
    /// </summary>
    void CreateMagicCircle_01()
    {
        Fence tempFence = Fence.GetComponent("Fence") as Fence;
        if (tempFence.m_MP < skillList[currentEquipSkillID[0]].manaCost && GameRunningData.m_pIns.currentSubStage != 0)
        {
            Debug.Log(":  Not Enough Mana  ");
            return;
        }

        m_SpellingFire = true;
        nSeletedSkill = 1;
        GameRunningData.m_pIns.bSpellSkill = true;

        Init_Fire();

        m_SkillState = SKILL_STATE.SKILL_MOVE;
        if (Input.GetMouseButton(0))
        {
            Ray ray;
            RaycastHit hit;
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (!Physics.Raycast(ray, out hit)) return;
            if (null == hit.collider) return;

            SpellPosition = new Vector3(hit.point.x, hit.point.y, 0);
            InstantedMagicCircle.transform.position = SpellPosition;
        }


        // ID 6 casts immediately at the current SpellPosition without waiting for a button
        // release.
        if (currentEquipSkillID[0] == 6)
        {
            Spell();
        }

    }
    /// <summary>
    /// Same flow as the fire variant, but it returns early when the ice slot is not equipped. ID 7
    /// casts immediately.
    /// </summary>
    void CreateMagicCircle_02()
    {
        Fence tempFence = Fence.GetComponent("Fence") as Fence;
        if (currentEquipSkillID[1] < 0) return;
        if (tempFence.m_MP < skillList[currentEquipSkillID[1]].manaCost && GameRunningData.m_pIns.currentSubStage != 0)
        {
            Debug.Log(":  Not Enough Mana  ");
            return;
        }

        m_SpellingIce = true;
        nSeletedSkill = 2;
        GameRunningData.m_pIns.bSpellSkill = true;

        Init_Ice();

        m_SkillState = SKILL_STATE.SKILL_MOVE;
        if (Input.GetMouseButton(0))
        {
            Ray ray;
            RaycastHit hit;
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (!Physics.Raycast(ray, out hit)) return;
            if (null == hit.collider) return;

            SpellPosition = new Vector3(hit.point.x, hit.point.y, 0);
            InstantedMagicCircle.transform.position = SpellPosition;
        }

        if (currentEquipSkillID[1] == 7)
        {
            Spell();
        }
    }
    /// <summary>
    /// Same flow for thunder; ID 8 casts immediately.
    /// </summary>
    void CreateMagicCircle_03()
    {
        Fence tempFence = Fence.GetComponent("Fence") as Fence;
        if (currentEquipSkillID[2] < 0) return;
        if (tempFence.m_MP < skillList[currentEquipSkillID[2]].manaCost && GameRunningData.m_pIns.currentSubStage != 0)
        {
            Debug.Log(":  Not Enough Mana  ");
            return;
        }

        m_SpellingThunder = true;
        nSeletedSkill = 3;
        GameRunningData.m_pIns.bSpellSkill = true;

        Init_Thunder();

        m_SkillState = SKILL_STATE.SKILL_MOVE;
        if (Input.GetMouseButton(0))
        {
            Ray ray;
            RaycastHit hit;
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (!Physics.Raycast(ray, out hit)) return;
            if (null == hit.collider) return;

            SpellPosition = new Vector3(hit.point.x, hit.point.y, 0);
            InstantedMagicCircle.transform.position = SpellPosition;
        }
        if (currentEquipSkillID[2] == 8)
        {
            Spell();
        }
    }
    /// <summary>
    /// Update now returns before the spawn loops. The spelling flags and counters are left as they
    /// are, so spawning resumes when the state leaves SKILL_NONE.
    /// </summary>
    void StopCreate()
    {
        m_SkillState = SKILL_STATE.SKILL_NONE;
    }

    #region TeachSkill



    /// <summary>
    /// Aims at the origin and runs the normal fire cast. If the button is not held, the circle is
    /// not moved and an ID 6 cast lands at (0,0,0). bTeachFire stays set until StopAll.
    /// </summary>
    public void TeachFire()
    {
        bTeachFire = true;
        Created_Fire = 0;

        SpellPosition = new Vector3(0, 0, 0);
        CreateMagicCircle_01();
    }
    public void TeachIce()
    {
        bTeachIce = true;
        Created_Ice = 0;

        SpellPosition = new Vector3(0, 0, 0);
        CreateMagicCircle_02();
    }

    public void TeachThunder()
    {
        bTeachThunder = true;
        Created_Thunder = 0;

        SpellPosition = new Vector3(0, 0, 0);
        CreateMagicCircle_03();
    }

    #endregion TeachSkill



    void SpeedDown()
    {
    }
    void SpeedUp()
    {
    }

    /// <summary>
    /// Returns while the game is over or any slot is spelling or teaching. Otherwise it zeroes each
    /// Finished counter that reached its MaxNumber. With MaxNumber[1] = 5, Finished_Ice 5 becomes
    /// 0, while 3 would stay 3.
    /// </summary>
    void SkillFinish()
    {
        if (GameRunningData.m_pIns.isGameOver)
        {
            return;
        }
            if (m_SpellingFire || m_SpellingIce || m_SpellingThunder || bTeachFire || bTeachIce || bTeachThunder)
                return;

            if (Finished_Fire >= MaxNumber[0])
            {
                Finished_Fire = 0;
            }
            if (Finished_Ice >= MaxNumber[1])
            {
                Finished_Ice = 0;
            }
            if (Finished_Thunder >= MaxNumber[2])
            {
                Finished_Thunder = 0;
            }
    }

    /// <summary>
    /// Clears only the teach flags; spelling flags, state and counters are untouched.
    /// </summary>
    private void StopAll()
    {
        bTeachFire = false;
        bTeachIce = false;
        bTeachThunder = false;
    }

    /// <summary>
    /// Update already ignores input after game over; this also hides the circle at the parking
    /// spot.
    /// </summary>
    void GameOver()
    {
        InstantedMagicCircle.transform.position = new Vector3(1000, 1000, 0);
    }


    public void HideSKillUI()
    {
        // RestartAll reads UIRoot_Skill_01.active, so hiding the roots before PreInit skips the
        // fire Refresh.
        UIRoot_Skill_01.SetActive(false);
        UIRoot_Skill_02.SetActive(false);
        UIRoot_Skill_03.SetActive(false);
    }

    public void ShowSKillUI()
    {
        UIRoot_Skill_01.SetActive(true);
        UIRoot_Skill_02.SetActive(true);
        UIRoot_Skill_03.SetActive(true);
    }
}
