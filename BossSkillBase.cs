using UnityEngine;

using EasyMotion2D;

/// <summary>
/// BOSS技能基类型
/// </summary>
public class BossSkillBase
{
    //技能该技能控制的Boss
    public BossBase boss;
    //被击中的目标
    public GameObject beAttacker;
    //技能名
    public string skillName;

    /// <summary>
    /// 每个技能设置不同的属性
    /// </summary>
    /// <param name="info"></param>
    public virtual void SetAttribute(BossSkillInfo info)
    {
    }

    /// <summary>
    /// 每个技能的初始化
    /// </summary>
    public virtual void SkillInit()
    {
    }

    /// <summary>
    /// 每个技能的更新
    /// </summary>
    public virtual void ProcessLogic()
    {
    }

    /// <summary>
    /// 每个技能的动画帧事件
    /// </summary>
    public virtual void ProcessAnimEvent(SpriteAnimationEvent evt)
    {
    }
}
