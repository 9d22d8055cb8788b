/*
 * Defines message payloads passed between battle objects. Each subclass sets its own MESSAGE_TYPE
 * in its constructor, so a receiver can read m_MsgType from a MessageBase and cast to the matching
 * class. Several carry default power values that a sender may overwrite before sending.
 */
using UnityEngine;

public class MessageBase
{
    /// <summary>
    /// The only field shared by every message; each constructor below sets it.
    /// </summary>
    public MESSAGE_TYPE m_MsgType;
}

/////////////////////////////
// 战斗中的各种Messages ////
///////////////////////////

public class MsgBattle : MessageBase
{
    public WEAPON_COLOR color;

    /// <summary>
    /// The bullet that caused the hit, sent along with its weapon colour and side.
    /// </summary>
    public BulletBase Attacker;

    public bool isFriend;

    public MsgBattle()
    {
        m_MsgType = MESSAGE_TYPE.MSG_BATTLE;
    }
}

public class MsgShotgun : MessageBase
{
    public WEAPON_COLOR color;
    public int damege;

    public bool isFriend;

    public bool isHeadShot;
    public bool isFar;
    public bool isLaser;

    //技能相关
    public WeaponSkillInfo skillinfo;
    public MsgShotgun()
    {
        m_MsgType = MESSAGE_TYPE.MSG_SHOTGUN;
        // Null means the shot carries no weapon skill.
        skillinfo = null;
    }
}

public class MsgItemFireBomb : MessageBase
{
    public Vector3 m_Direction;
    public bool isRevive;
    /// <summary>
    /// Field initializer default; fire dot uses 13 and ice and thunder 55, each kept unless the
    /// sender assigns another value.
    /// </summary>
    public int m_Power = 110;

    public MsgItemFireBomb()
    {
        m_MsgType = MESSAGE_TYPE.MSG_ITEM_FIREBOMB;
    }
}

public class MsgItemFireDot : MessageBase
{
    public int m_Power = 13;

    public MsgItemFireDot()
    {
        m_MsgType = MESSAGE_TYPE.MSG_SKILL_FIREDOT;
    }
}

public class MsgSkillIce : MessageBase
{
    public Vector3 m_Direction;
    public bool isRevive;
    public int m_Power = 55;

    public MsgSkillIce()
    {
        m_MsgType = MESSAGE_TYPE.MSG_SKILL_ICE;
    }
}

public class MsgSkillThunder : MessageBase
{
    public Vector3 m_Direction;
    public bool isRevive;
    public int m_Power = 55;

    public MsgSkillThunder()
    {
        m_MsgType = MESSAGE_TYPE.MSG_SKILL_THUNDER;
    }
}

//一般的扣血信息都是这个类型
public class MsgDamage : MessageBase
{
    /// <summary>
    /// Damage is given as a flat amount and as a percentage; both start at zero so a sender sets
    /// only the one it needs, and m_ignoreMitigate defaults to false.
    /// </summary>
    public int m_DirectHarm;
    public bool m_ignoreMitigate;
    public int m_PercentageHarm;
    public Vector3 m_Direction;

    public MsgDamage()
    {
        m_MsgType = MESSAGE_TYPE.MSG_DAMAGE;
        m_DirectHarm = 0;
        m_PercentageHarm = 0;
        m_Direction = Vector3.zero;
    }
}

public class MsgHeal : MessageBase
{
    /// <summary>
    /// Same flat and percentage split as MsgDamage, both starting at zero.
    /// </summary>
    public int m_DirectHeal;
    public int m_PercentageHeal;

    public MsgHeal()
    {
        m_MsgType = MESSAGE_TYPE.MSG_HEAL;
        m_DirectHeal = 0;
        m_PercentageHeal = 0;
    }
}

public class MsgReduceMana : MessageBase
{
    public int m_Mana;
    public MsgReduceMana()
    {
        m_MsgType = MESSAGE_TYPE.MSG_REDUCEMANA;
        m_Mana = 0;
    }
}

public class MsgRecoverMana : MessageBase
{
    public int m_Mana;
    public MsgRecoverMana()
    {
        m_MsgType = MESSAGE_TYPE.MSG_RECOVERMANA;
        m_Mana = 0;
    }
}

public class MsgBossSkillFury : MessageBase
{
    public float HPMultiple;//HP和伤害加成倍数
    /// <summary>
    /// Speed multiplier is an int while the HP multiplier is a float.
    /// </summary>
    public int speedMultiple;
    public float sustainTime;//持续时间
    public MsgBossSkillFury()
    {
        m_MsgType = MESSAGE_TYPE.MSG_BOSS_SKILL_FURY;
    }
}

public class MsgSnipe : MessageBase
{
    public float damage;
    public WEAPON_COLOR color;
    public int hitCount;
    public bool isFriend;
    public bool isHeadShoot;

    //技能狙击枪
    public bool HashDotSkill;
    public float dotDamage;
    public float dotDuration;
    public float dotInterval;
    public MsgSnipe()
    {
        m_MsgType = MESSAGE_TYPE.MSG_SNIPE;
    }
}
