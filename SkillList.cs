/*
 * Defines weapon skills as WeaponSkill subclasses. Most of them compute a strength of info.param +
 * info.ratio * (level - 1), so level 1 gives param and each later level adds ratio; for example,
 * param 1.2, ratio 0.1 and level 3 give 1.4. SkillInit calls the base setup and then writes that
 * value, sometimes times 100, into the effect text through ReplaceEffectInfo. ReleaseSkill applies
 * the value through WeaponSkillFactory.instance or by writing ratios on GameRunningData.m_pIns.
 * EndBattle, where present, undoes the effect, mostly by putting the shared ratios back to their
 * neutral values. Some skills also override DelayInit to act on WeaponSkillManager state after
 * setup.
 */
using UnityEngine;

/// <summary>
/// 武器头部命中概率提升
/// 
/// 参数
/// 效果比例1
/// 效果比例2
/// </summary>
public class WSHeadShotUp : WeaponSkill
{
    public override void ReleaseSkill()
    {
        // HeadShotUp raises HeadShootRatio only when this value is larger, so of several such
        // skills the strongest wins whatever the release order.
        WeaponSkillFactory.instance.HeadShotUp(info.param + info.ratio * (level - 1));
    }

    public override void SkillInit(int _level, WeaponSkillInfo _info,bool isRelease)
    {
        base.SkillInit(_level, _info, isRelease);
        ReplaceEffectInfo(info.param + info.ratio * (level - 1) + "");
    }

    public override void EndBattle()
    {
        // Puts the shared multiplier back to 1 so the next battle starts without the bonus.
        GameRunningData.m_pIns.HeadShootRatio = 1;
    }
}

/// <summary>
/// 护盾减伤
/// 
/// effectinfo：护盾参数1
/// </summary>
public class WSDamageMitigate : WeaponSkill
{
    public override void ReleaseSkill()
    {
        // DamageMitigate keeps the larger of this value and the current MitigateRatio.
        WeaponSkillFactory.instance.DamageMitigate(info.param + info.ratio * (level - 1));
    }

    public override void SkillInit(int _level, WeaponSkillInfo _info,bool isRelease)
    {
        base.SkillInit(_level, _info, isRelease);
        // Shown as a percentage: a value of 0.15 appears as 15.
        ReplaceEffectInfo((100 * (info.param + info.ratio * (level - 1))) + "");
    }

    public override void EndBattle()
    {
        // Zero is the neutral value for mitigation, unlike the multiplicative ratios elsewhere
        // that reset to 1.
        GameRunningData.m_pIns.MitigateRatio = 0;
    }
}

public class WSReduceReload : WeaponSkill
{
    public override void ReleaseSkill()
    {
        // Passes the complement of the value: a value of 0.2 multiplies every equipped reload time
        // by 0.8.
        WeaponSkillFactory.instance.ReduceReload(1f - (info.param + info.ratio * (level - 1)));
    }

    public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
    {
        base.SkillInit(_level, _info, isRelease);
        ReplaceEffectInfo((100 * (info.param + info.ratio * (level - 1))) + "");
    }

    public override void EndBattle()
    {
        // Undoes ReduceReload by dividing by the same complement, e.g. 0.8. Level and info must
        // therefore match what they were at release for reload times to come back exactly.
        WeaponSkillFactory.instance.ResumeReload(1f - (info.param + info.ratio * (level - 1)));
    }
}

public class WSAddBaseHP : WeaponSkill
{
    public override void ReleaseSkill()
    {
        // AddBaseHp only raises BaseAddRatio, and it refreshes the fence HP only when the ratio
        // actually changes.
        WeaponSkillFactory.instance.AddBaseHp(info.param + info.ratio * (level - 1));
    }

    public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
    {
        base.SkillInit(_level, _info, isRelease);
        ReplaceEffectInfo(info.param + info.ratio * (level - 1) + "");
    }

    public override void EndBattle()
    {
        GameRunningData.m_pIns.BaseAddRatio = 1f;
    }
}

public class WSResumeMana : WeaponSkill
{
    public override void ReleaseSkill()
    {
        // ResumeMana keeps the larger of this value and the current ResumeManaRatio.
        WeaponSkillFactory.instance.ResumeMana(info.param + info.ratio * (level - 1));
    }

    public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
    {
        base.SkillInit(_level, _info, isRelease);
        ReplaceEffectInfo(info.param + info.ratio * (level - 1) + "");
    }

    public override void EndBattle()
    {
        GameRunningData.m_pIns.ResumeManaRatio = 1f;
    }
}

/// <summary>
/// 魔法伤害增伤
/// 
/// 参数
/// 效果比例1
/// 效果比例2
/// </summary>
public class WSSkillDamageUp :WeaponSkill
{
    /// <summary>
    /// Chooses which of the three element ratios ReleaseSkill writes.
    /// </summary>
    public WEAPON_COLOR color;
    public WSSkillDamageUp(WEAPON_COLOR _color)
    {
        color = _color;
    }

    public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
    {
        base.SkillInit(_level, _info, isRelease);
        ReplaceEffectInfo(info.param + info.ratio * (level - 1) + "");
    }

    public override void ReleaseSkill()
    {
        // Only RED, BLUE and GREEN map to a ratio, and any other color changes nothing. Unlike the
        // factory helpers, this overwrites the ratio instead of keeping the larger one.
        switch (color)
        {
            case WEAPON_COLOR.RED:
                GameRunningData.m_pIns.FireSkillDamageUpRatio = info.param + info.ratio * (level - 1);
                break;
            case WEAPON_COLOR.BLUE:
                GameRunningData.m_pIns.IceSkillDamageUpRatio = info.param + info.ratio * (level - 1);
                break;
            case WEAPON_COLOR.GREEN:
                GameRunningData.m_pIns.ThunderSkillDamageUpRatio = info.param + info.ratio * (level - 1);
                break;
        }
    }

    public override void EndBattle()
    {
        // All three are reset because EndBattle does not look at color.
        GameRunningData.m_pIns.FireSkillDamageUpRatio = 1f;
        GameRunningData.m_pIns.IceSkillDamageUpRatio = 1f;
        GameRunningData.m_pIns.ThunderSkillDamageUpRatio = 1f;
    }
}

/// <summary>
/// 魔法强化
/// 
/// 参数
/// state：1，mp消耗减少
///        2，cd缩减
///        3，范围增加
/// 效果比例1
/// 效果比例2
/// </summary>
public class WSFireSkillEnhance : WeaponSkill
{
    /// <summary>
    /// Passed unchanged to ChangeFireSkill as its mode, as listed in the summary above.
    /// </summary>
    private int state;
    private WEAPON_COLOR color;
    public WSFireSkillEnhance(int _state,WEAPON_COLOR _color)
    {
        state = _state;
        color = _color;
    }

    public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
    {
        base.SkillInit(_level, _info, isRelease);
        ReplaceEffectInfo((100 *(info.param + info.ratio * (level - 1))) + "");
    }

    public override void ReleaseSkill()
    {
        // Multiplies the damage of equipped weapons of this color by a fixed 1.4. A duration of -1
        // skips both the UI text and the timed undo, so the boost lasts until DamageResumeAll, and
        // index 0 is not used.
        WeaponSkillFactory.instance.WeaponDamageUp(color, 1.4f, -1, 0);
    }

    /// <summary>
    /// ChangeFireSkill edits the WSFireMissile entries of WeaponSkillManager.instance.weaponSkills,
    /// so it only affects skills already in that list when DelayInit runs.
    /// </summary>
    public override void DelayInit()
    {
        //state=1，mp减少;2,cd缩短;3,范围增加
        WeaponSkillFactory.instance.ChangeFireSkill(state, info.param + info.ratio * (level - 1));
    }

    public override void EndBattle()
    {
        // Recomputes damage through UpdateDamage on every weapon, which clears the 1.4 boost
        // together with any other multiplier still applied.
        WeaponSkillFactory.instance.DamageResumeAll();
    }
}

/// <summary>
/// 增加宝箱掉率
/// 
/// 参数
/// 效果参数1
/// 效果参数2
/// </summary>
public class WSAddBoxDropPro : WeaponSkill
{
    public override void ReleaseSkill()
    {
        float ratio = info.param + info.ratio * (level - 1);
        // Keeps the larger ratio, so the strongest of several drop skills wins.
        if(ratio > GameRunningData.m_pIns.BoxDropProRatio)
        {
            GameRunningData.m_pIns.BoxDropProRatio = ratio;
        }
    }

    public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
    {
        base.SkillInit(_level, _info, isRelease);
        ReplaceEffectInfo(info.param + info.ratio * (level - 1) + "");
    }

    public override void EndBattle()
    {
        // Puts the drop multiplier back to 1 for the next battle.
        GameRunningData.m_pIns.BoxDropProRatio = 1;
    }
}

/// <summary>
/// 增加经验获取
/// 
/// 参数
/// 效果参数1
/// 效果参数2
/// </summary>
public class WSAddExpGetPro : WeaponSkill
{
    public override void ReleaseSkill()
    {
        // Same keep-the-larger rule as the box-drop skill, applied to ExpGetRatio.
        float ratio = info.param + info.ratio * (level - 1);
        if (ratio > GameRunningData.m_pIns.ExpGetRatio)
        {
            GameRunningData.m_pIns.ExpGetRatio = ratio;
        }
    }

    public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
    {
        base.SkillInit(_level, _info, isRelease);
        ReplaceEffectInfo(info.param + info.ratio * (level - 1) + "");
    }
}

/// <summary>
/// 增加金币获取
/// 
/// 参数
/// 效果参数1
/// 效果参数2
/// </summary>
public class WSAddCoinGetPro : WeaponSkill
{
    public override void ReleaseSkill()
    {
        // Same keep-the-larger rule, applied to CoinGetRatio.
        float ratio = info.param + info.ratio * (level - 1);
        if (ratio > GameRunningData.m_pIns.CoinGetRatio)
        {
            GameRunningData.m_pIns.CoinGetRatio = ratio;
        }
    }

    public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
    {
        base.SkillInit(_level, _info, isRelease);
        ReplaceEffectInfo(info.param + info.ratio * (level - 1) + "");
    }
}

/// <summary>
/// 战士之魂
/// 
/// 参数
/// 效果参数1
/// 效果参数2
/// </summary>
public class WSSoulOfFighter : WeaponSkill
{
    /// <summary>
    /// Slot in WeaponSkillManager.instance.UISkills whose passive mask this skill toggles.
    /// </summary>
    private int index;
    public WSSoulOfFighter(int _index)
    {
        index = _index;
    }

    public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
    {
        base.SkillInit(_level, _info, isRelease);
        ReplaceEffectInfo(info.param + info.ratio * (level - 1) + "");
    }

    public override void ReleaseSkill()
    {
        // Registers two callbacks with the enemy manager. The first raises this color's damage by
        // the scaled value with no time limit and lifts the mask on slot index. The second resets
        // all weapon damage and puts the mask back.
        EnemyManager.m_pInstance.SetBossEvent(() => {
            WeaponSkillFactory.instance.WeaponDamageUp((WEAPON_COLOR)info.color, info.param + info.ratio * (level - 1));
            WeaponSkillManager.instance.UISkills[index].RemovePassvityMask();
            }, () => {
                WeaponSkillFactory.instance.DamageResumeAll();
                WeaponSkillManager.instance.UISkills[index].SetPassvityMask();
            });
    }

    public override void DelayInit()
    {
        // The slot starts masked until the first callback lifts the mask.
        WeaponSkillManager.instance.UISkills[index].SetPassvityMask();
    }
}

/// <summary>
/// 透甲狙击
/// 
/// 参数
/// 效果参数1
/// 效果参数2
/// </summary>
public class WSSnipeTear : WeaponSkill
{
    /// <summary>
    /// Slot index, used both for the UI text and for the cd copied into WeaponSkillManager.
    /// </summary>
    private int index;
    public WSSnipeTear(int _index)
    {
        index = _index;
    }

    public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
    {
        base.SkillInit(_level, _info, isRelease);
        // The text shows cd plus the level bonus while info.cd is lowered by it; for example, cd
        // 20, ratio 2 and level 3 show 24 and set cd to 16.
        ReplaceEffectInfo((info.cd + info.ratio * (level - 1)) + "");
        info.cd = info.cd - info.ratio * (level - 1);
    }

    public override void ReleaseSkill()
    {
        // SnipeTear turns damage-over-time on for sniper rifles and runs its own coroutine to turn
        // it off after info.duration. EndRelease is therefore called at once.
        WeaponSkillFactory.instance.SnipeTear(info.duration,index);
        EndRelease();
    }

    public override void DelayInit()
    {
        // Copies the lowered cd into the manager's slot so the reduced cooldown is the one that is
        // used.
        WeaponSkillManager.instance.weaponSkills[index].cd = info.cd;
    }
}

/// <summary>
/// 雷射霰弹减速
/// 
/// 参数
/// 效果参数1
/// 效果参数2
/// </summary>
public class WSLaserShotgunSlow : WeaponSkill
{
    public WSLaserShotgunSlow()
    {
    }

    public override void SkillInit(int _level, WeaponSkillInfo _info, bool isRelease)
    {
        base.SkillInit(_level, _info, isRelease);
        // Only the effect text changes here; no release or end-of-battle behaviour is defined.
        ReplaceEffectInfo((info.duration + info.ratio * (level - 1)) + "");
    }
}


/// <summary>
/// Static damage, duration and interval figures for damage-over-time, grouped by the suffixes _3,
/// _4 and _5. They are public static fields that are not readonly, so any code can change them
/// while the game runs.
/// </summary>
public class WeaponSkillConstant
{
    public static int dotDamage_3 = 250;
    public static int dotDamage_4 = 250;
    public static int dotDamage_5 = 500;

    public static int dotDuration_3 = 5;
    public static int dotDuration_4 = 10;
    public static int dotDuration_5 = 10;

    public static float dotInterval_3 = 0.5f;
    public static float dotInterval_4 = 0.5f;
    public static float dotInterval_5 = 0.5f;
}
