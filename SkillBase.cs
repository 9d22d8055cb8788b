/*
 * Holds one skill's stats, copied in the constructor from the shared SkillData tables by ID. Most
 * tables are read at ID divided by the type count, unlock level and damage at ID itself.
 */
using UnityEngine;

public class SkillBase : MonoBehaviour
{
    public SkillBase(int _id)
    {
        ID = _id;
        SetData();
    }

    public int ID;//技能id

    public int level;//等级

    public int manaCost;//法力值消耗

    public int unlockLevel;//人物开启等级

    public float CD;//CD 

    public float duration;//持续时间

    public int damage;//伤害

    public int range;//范围

    public float missileSpeed;//玩家发射的子弹的速度

    public int maxNumber;//玩家发射子弹(表逻辑中的子弹，不是玩家最终发射的数量)的上限

    public float rate;//删格子的子弹的频率




    void Start()
    {

    }

    void Update()
    {
    }


    private void SetData()
    {
        int types = SkillData.m_pIns.types;
        // Integer division maps IDs to rows: with types 3, ID 7 reads row 2 for mana, CD,
        // duration, count and rate, but entry 7 for unlock level and damage.
        manaCost = SkillData.m_pIns.manaCost[ID / types];
        unlockLevel = SkillData.m_pIns.unlockLevel[ID];
        this.CD = SkillData.m_pIns.CD[ID / types];
        duration = SkillData.m_pIns.duration[ID / types];
        damage = SkillData.m_pIns.damage[ID];
        range = SkillData.m_pIns.range;
        missileSpeed = SkillData.m_pIns.missileSpeed;
        maxNumber = SkillData.m_pIns.maxNumber[ID / types];
        rate = SkillData.m_pIns.rate[ID / types];
    }
}
