/*
 * Nine kinds, three tiers of three elements, valued 0 to 8.
 */
using UnityEngine;

/// <summary>
/// 武器技能类型
/// </summary>
public enum SkillKind
{
    PrimaryFire, primaryIce, PrimaryWind,
    AdvancedFire, AdvancedIce, AdvancedWind,
    UltimateFire, UltimateIce, UltimateWind
};
