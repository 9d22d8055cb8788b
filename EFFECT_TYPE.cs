/*
 * Lists visual effect kinds, numbered from 0 by position: Effect_Bomb is 0 and Effect_FireLeft,
 * the twenty-sixth, is 25. Adding a member anywhere but the end shifts later integers.
 */
using UnityEngine;
using EasyMotion2D;

public enum EFFECT_TYPE
{
    Effect_Bomb,                            //爆炸
    Effect_FireBall,                         //狙击效果
    Effect_MagicCircle,                   //魔法阵
    Effect_BombLeft,                   //爆炸向左
    Effect_Base,                             //子弹特效
    Effect_Ice,
    Effect_Thunder,
    Effect_IceLeft,
    Effect_Hited,
    Effect_HeadShot,
    Effect_GotBox,
    Effect_BossSkillCall,
    Effect_ThrowItemHit,
    Effect_Shotgun,
    Effect_Shotgun2,
    Effect_Restrained,
    Effect_Dizzinesss,
    Effect_SnipeHit,
    Effect_NurseHeal,
    Effect_EnemyAppear,
    Effect_BossDie,
    Effect_BossDie2,
    Effect_ReleaseSkill,
    Effect_SlowDown,
    Effect_NBomb,
    Effect_FireLeft
}
