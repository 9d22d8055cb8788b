/*
 * Builds and drives the four battle skill slots: slots 0 to 2 take the skills of the equipped
 * weapons and slot 3 takes the skill of the chosen friend's weapon. InitSkill creates each skill
 * through WeaponSkillCreater, which maps a numeric skill id to a skill class and sets the slot's
 * WeaponSkillUI to active or passive style. InitSkill then starts cooldowns and packs the visible
 * buttons into preset positions. Button presses reach Invole_Skill, which checks pause, cooldown,
 * mana and the magic circle before releasing. Mana changes come in through GetMana and CheckMana
 * and go out to the fence as a message.
 */
using UnityEngine;

/// <summary>
/// InitSkill sets the static instance. WeaponSkillCreater reads it to reach UISkills, so it must be
/// set before any skill is created for release.
/// </summary>
public class WeaponSkillManager : MonoBehaviour
{
    public static WeaponSkillManager instance;
    /// <summary>
    /// Indexed by slot and of length 4 after InitSkill; a null entry means that slot has no skill.
    /// </summary>
    public WeaponSkill[] weaponSkills;
    /// <summary>
    /// Must hold four buttons, one per slot, at the same index as weaponSkills.
    /// </summary>
    public WeaponSkillUI[] UISkills;  

    [HideInInspector]
    public int currentRelease = 0;

    public Fence fence;

    public SpriteText weaponSkillDescribe;

    /// <summary>
    /// Positions are filled in order by the slots that have a skill, not by slot number.
    /// </summary>
    public Vector3[] skillUIPosition;

    public Character_Player player;

    public GameObject Nbomb;

    /// <summary>
    /// One-shot switch: InitSkill builds skills only while this is true and then clears it, so a
    /// later call only hides the buttons.
    /// </summary>
    public bool isOpen;

    void Start()
    {
        // The N-bomb object stays active only when tutorialProgress is below 0.
        if (GameRunningData.m_pIns.userInfo.tutorialProgress >= 0)
        {
            Nbomb.SetActive(false);
        }
        else
        {
            Nbomb.SetActive(true);
        }
    }

    /// <summary>
    /// Always ends by invoking callback, whether or not skills were built.
    /// </summary>
    public void InitSkill(DelayCallBack callback)
    {
        if(isOpen)
        {
            instance = this;
        
            weaponSkillDescribe.gameObject.SetActive(false);

            weaponSkills = new WeaponSkill[4];  

            isOpen = false;

            // Receives the numeric skill id, or 0 when the weapon has no skill; 0 hides the slot's
            // button.
            int state = 0;

            for (int i = 0; i < GameRunningData.m_pIns.package.currentEquips.Count; ++i)
            {
                // currentEquips holds indexes into package.weapons, and slot i follows equip
                // order.
                weaponSkills[i] = WeaponSkillCreater.CreateSkillByWeapon(GameRunningData.m_pIns.package.weapons[GameRunningData.m_pIns.package.currentEquips[i]], i, true, out state);
                if (state == 0)
                {
                    UISkills[i].gameObject.SetActive(false);
                }
                else
                {
                    UISkills[i].SetUnLock();
                }
            }

            // Hides the buttons of empty equip slots; with two weapons equipped, only slot 2 is
            // hidden here.
            for (int j = GameRunningData.m_pIns.package.currentEquips.Count; j < 3; ++j)
            {
                UISkills[j].gameObject.SetActive(false);
            }

            // With no selected friend, slot 3 stays null and its button is hidden.
            if (GameRunningData.m_pIns.selectFriend == null)
            {                
                UISkills[3].gameObject.SetActive(false);
                weaponSkills[3] = null;               
            }
            else
            {
                // The friend's weapon is rebuilt by WeaponFactory from its weaponId before its
                // skill is created.
                weaponSkills[3] = WeaponSkillCreater.CreateSkillByWeapon(WeaponFactory.Instance().CreateWeapon(GameRunningData.m_pIns.selectFriend.weaponId), 3, true, out state);
                if (state == 0)
                {
                    UISkills[3].gameObject.SetActive(false);
                }
                else
                {
                    UISkills[3].SetUnLock();
                }
            }

            // DelayInit runs in a separate pass, only after all four slots have been filled.
            for (int i = 0; i < 4; ++i)
            {
                if (weaponSkills[i] != null)
                {
                    weaponSkills[i].DelayInit();                   
                }
            }

            // Counts visible skills so the buttons pack together: with skills only in slots 0 and
            // 3, slot 0 goes to skillUIPosition[0] and slot 3 to skillUIPosition[1].
            int currentCheck = 0;

            for (int i = 0; i < 4; ++i)
            {
                if (weaponSkills[i] != null)
                {
                    // Every skill starts the battle with its cooldown running.
                    StartCd(i);

                    UISkills[i].SetCostMana(weaponSkills[i].mp);

                    UISkills[i].SetSkillName(weaponSkills[i].info.name);

                    UISkills[i].gameObject.transform.localPosition = skillUIPosition[currentCheck];

                    currentCheck++;
                }

            }
        }
        else
        {
            for (int i = 0; i < 4; ++i)
            {
                UISkills[i].gameObject.SetActive(false);
            }
        }
      


        callback();
    }

    /// <summary>
    /// Uses currentRelease as set by Invole_Skill: restarts that slot's cooldown and deducts its
    /// mana cost.
    /// </summary>
    public void AfterReleaseSkill()
    {
        StartCd(currentRelease);

        CostMana(weaponSkills[currentRelease].mp);
    }

    /// <summary>
    /// Lights each skill whose cost is no more than _mp. With _mp 30, a skill costing 20 lights and
    /// one costing 40 does not; SetManaEnough itself ignores slots in cooldown or passive slots.
    /// </summary>
    public void GetMana(int _mp)
    {
        for (int i = 0; i < 4; ++i)
        {
            if (weaponSkills[i] != null && weaponSkills[i].mp <= _mp)
                UISkills[i].SetManaEnough();
        }
    }

    /// <summary>
    /// Mana is not changed here; the fence's MSG_Game handler receives a MsgReduceMana carrying the
    /// cost through Unity's SendMessage.
    /// </summary>
    public void CostMana(int _mp)
    {
        MsgReduceMana msg = new MsgReduceMana();

        msg.m_Mana = _mp;

        fence.SendMessage("MSG_Game", msg);
    }

    /// <summary>
    /// Mirror of GetMana: dims every skill whose cost exceeds _mp.
    /// </summary>
    public void CheckMana(int _mp)
    {
        for (int i = 0; i < 4; ++i)
        {
            if (weaponSkills[i] != null && weaponSkills[i].mp > _mp)
                UISkills[i].SetManaLack();
        }
    }

    /// <summary>
    /// Expects a non-null skill at index; the button's coroutine runs the skill's cd in seconds.
    /// </summary>
    public void StartCd(int index)
    {
        UISkills[index].StartCd(weaponSkills[index].cd);
    }

    /// <summary>
    /// Forwards the battle end to every built skill and skips empty slots.
    /// </summary>
    public void EndBattle()
    {
        for (int i = 0; i < 4; ++i)
        {
            if (weaponSkills[i] != null)
                weaponSkills[i].EndBattle();
        }
    }

    public void HideSkillUI()
    {
        for (int i = 0; i < 4; ++i)
        {
            UISkills[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Receives the slot number as a string, such as "2", and does nothing while the game is
    /// paused.
    /// </summary>
    void Invole_Skill(string index)
    {
        if (GameRunningData.m_pIns.isPause)
           return;      

        currentRelease = int.Parse(index);

        // During tutorial step 4 on sub-stage 2 with time stopped, the press is also reported to
        // BattleLogicManager; the normal checks below still run.
        if (GameRunningData.m_pIns.currentSubStage == 2 && 
            GameRunningData.m_pIns.userInfo.tutorialProgress == 4 && 
            Time.timeScale == 0)
        {
            BattleLogicManager.instance.Skill_01_Press();
        }

        // Active skills (type 1) release only when out of cooldown, the fence holds enough MP and
        // no magic circle is showing; CheckBeforeSkill can still refuse.
        if (weaponSkills[currentRelease] != null &&
            weaponSkills[currentRelease].type == 1 &&
            !UISkills[currentRelease].isCd &&
            fence.m_MP >= weaponSkills[currentRelease].mp &&
            !MagicCircle.instance.isCircleShow)
        {
            if (weaponSkills[currentRelease].CheckBeforeSkill())
            {
                SoundController.m_pIns.PlaySoundByNameSolo("buff");

                player.ReleaseSkill(true);

                // Cooldown and mana cost are not applied here; AfterReleaseSkill applies them for
                // currentRelease.
                weaponSkills[currentRelease].ReleaseSkill();
            }
           
        }
        else if (weaponSkills[currentRelease] != null &&
            weaponSkills[currentRelease].type == 1 &&
            !UISkills[currentRelease].isCd &&
            fence.m_MP < weaponSkills[currentRelease].mp)
        {
            SoundController.m_pIns.PlaySoundByName("Locked");
            weaponSkillDescribe.gameObject.SetActive(true);
            weaponSkillDescribe.Text = GlobalText.LackforMana;           
        }

        // A press on a passive skill (type 0) only shows its effect text.
        if (weaponSkills[currentRelease] != null && weaponSkills[currentRelease].type == 0)
        {
            weaponSkillDescribe.gameObject.SetActive(true);

            WeaponSkillInfo weaponSkillInfo = weaponSkills[currentRelease].info; 

            weaponSkillDescribe.Text = weaponSkills[currentRelease].info.effect;
        }


    }



    void Update()
    {
        // Any mouse release outside game over hides the description, so the text stays until the
        // next release.
        if (!GameRunningData.m_pIns.isGameOver && Input.GetMouseButtonUp(0))
        {
            weaponSkillDescribe.gameObject.SetActive(false);
        }
    }
}

/// <summary>
/// Turns a weapon's skill id into a skill object.
/// </summary>
public class WeaponSkillCreater
{
    /// <summary>
    /// Only an empty skillId yields null with State 0. Otherwise State is the id as a number; "20"
    /// gives State 20 and a red level-2 WSDamageUpReduceHp.
    /// </summary>
    public static WeaponSkill CreateSkillByWeapon(Weapon _weapon, int _index, bool isRelease, out int State)
    {
        if (!string.Empty.Equals(_weapon.skillId))
        {
            State = int.Parse(_weapon.skillId);
            return CreateSkillById(_weapon.skillId, _weapon, _index, isRelease);
        }
        else
        {
            State = 0;
            return null;
        }
    }

    static WeaponSkill CreateSkillById(string id, Weapon weapon,int _index, bool isRealease)
    {
        WeaponSkillInfo info = GameRunningData.m_pIns.weaponSkillInfos[id];

        // When building for release, the slot's button is switched to active or passive style by
        // the info's type, which needs WeaponSkillManager.instance to be set.
        if (isRealease)
        {
            WeaponSkillManager.instance.UISkills[_index].CheckSkill(info.type);
        }

        WeaponSkill skill = null;

        // Ids come in families, mostly of three: 1–9 give damage up by colour, and the fire, ice
        // and thunder attacks use power 3 for 10–18, 1 for 82–87 and 2 for 88–96. Only ids 1 to
        // 108 have a case; any other id leaves skill null.
        switch (int.Parse(id))
        {
            case 1:
            case 2:
            case 3:
                {
                    skill = new WSWeaponDamageUp(WEAPON_COLOR.RED, _index);
                }
                break;

            case 4:
            case 5:
            case 6:
                {
                    skill = new WSWeaponDamageUp(WEAPON_COLOR.BLUE, _index);
                }
                break;

            case 7:
            case 8:
            case 9:
                {
                    skill = new WSWeaponDamageUp(WEAPON_COLOR.GREEN,_index); 
                }
                break;

            case 10:
            case 11:
            case 12:
                {
                    // Attack skills take the weapon's damage as it is when the skill is created.
                    skill = new WSFireMissile(3, weapon.damage);
                }
                break;

            case 13:
            case 14:
            case 15:
                {
                    skill = new WSIceBomb(3, weapon.damage); 
                }
                break;

            case 16:
            case 17:
            case 18:
                {
                    skill = new WSThunderBomb(3, weapon.damage); 
                }
                break;

            case 19:
                {
                    // Ids 19 to 27 step through red, blue and green, with levels 1 to 3 for each
                    // colour.
                    skill = new WSDamageUpReduceHp(WEAPON_COLOR.RED, 1,_index);
                }
                break;
            case 20:
                {
                    skill = new WSDamageUpReduceHp(WEAPON_COLOR.RED, 2,_index);
                }
                break;
            case 21:
                {
                    skill = new WSDamageUpReduceHp(WEAPON_COLOR.RED, 3,_index);
                }
                break;
            case 22:
                {
                    skill = new WSDamageUpReduceHp(WEAPON_COLOR.BLUE, 1,_index);
                }
                break;
            case 23:
                {
                    skill = new WSDamageUpReduceHp(WEAPON_COLOR.BLUE, 2,_index);
                }
                break;
            case 24:
                {
                    skill = new WSDamageUpReduceHp(WEAPON_COLOR.BLUE, 3,_index);
                }
                break;
            case 25:
                {
                    skill = new WSDamageUpReduceHp(WEAPON_COLOR.GREEN, 1,_index);
                }
                break;
            case 26:
                {
                    skill = new WSDamageUpReduceHp(WEAPON_COLOR.GREEN, 2,_index);
                }
                break;
            case 27:
                {
                    skill = new WSDamageUpReduceHp(WEAPON_COLOR.GREEN, 3, _index);
                }
                break;

            case 28:
            case 29:
            case 30:
                {
                    skill = new WSAddCoinGetPro();
                }
                break;
            case 31:
            case 32:
            case 33:
                {
                    skill = new WSAddExpGetPro();
                }
                break;
            case 34:
            case 35:
            case 36:
                {
                    skill = new WSAddBoxDropPro();
                }
                break;

            case 37:
                {
                    skill = new WSHalfHPDamageUp(1, _index);
                }
                break;
            case 38:
                {
                    skill = new WSHalfHPDamageUp(2, _index);
                }
                break;
            case 39:
                {
                    skill = new WSHalfHPDamageUp(3, _index);
                }
                break;
            case 40:
            case 41:
            case 42:
                {
                    skill = new WSReduceReload();
                }
                break;
            case 43:
            case 44:
            case 45:
                {
                    skill = new WSResumeMana();
                }
                break;
            case 46:
            case 47:
            case 48:
            case 49:
            case 50:
            case 51:
            case 52:
            case 53:
            case 54:
                {
                    skill = new WSSoulOfFighter(_index);
                    break;
                }
            case 55:
            case 56:
            case 57:
            case 58:
            case 59:
            case 60:
            case 61:
            case 62:
            case 63:
                {
                    skill = new WSSnipeTear(_index);
                    break;
                }
            case 64:
            case 65:
            case 66:
                {
                    skill = new WSHeadShotUp();

                    break;
                }
            case 67:
            case 68:
            case 69:
                {
                    skill = new WSDamageMitigate();
                    break;
                }
            case 70:
            case 71:
            case 72:
                {
                    skill = new WSAddBaseHP();
                    break;
                }
            case 73:
            case 74:
            case 75:
                {
                    skill = new WSRecoverHpByWeapon(1, weapon.damage);
                    break;
                }
            case 76:
            case 77:
            case 78:
                {
                    skill = new WSMitigateDamage(1, _index);
                    break;
                }
            case 79:
            case 80:
            case 81:
                {
                    skill = new WSFriendFury(1, _index);
                    break;
                }
            case 82:
            case 83:
                {
                    skill = new WSFireMissile(1, weapon.damage);
                    break;
                }
            case 84:
            case 85:
                {
                    skill = new WSIceBomb(1, weapon.damage);
                    break;
                }
            case 86:
            case 87:
                {
                    skill = new WSThunderBomb(1, weapon.damage);
                    break;
                }
            case 88:
            case 89:
            case 90:
                {
                    skill = new WSFireMissile(2, weapon.damage);
                    break;
                }
            case 91:
            case 92:
            case 93:
                {
                    skill = new WSIceBomb(2, weapon.damage);
                    break;
                }
            case 94:
            case 95:
            case 96:
                {
                    skill = new WSThunderBomb(2, weapon.damage);
                    break;
                }
            case 97:
            case 98:
            case 99:
            case 100:
            case 101:
            case 102:
            case 103:
            case 104:
            case 105:
            case 106:
            case 107:
            case 108:
                {
                    skill = new WSLaserShotgunSlow();
                    break;
                }
        }

        // Every skill is initialized with the weapon's SkillLevel and the looked-up info.
        skill.SkillInit(weapon.SkillLevel, info, isRealease);

        return skill;
    }
}
