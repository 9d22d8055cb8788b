/// <summary>
/// Nine skill values, three tiers by fire, ice and wind, numbered 0 through 8.
/// </summary>
public enum SkillType
{
    PrimaryFire,
    primaryIce,
    PrimaryWind,
    AdvancedFire,
    AdvancedIce,
    AdvancedWind,
    UltimateFire,
    UltimateIce,
    UltimateWind,
}
