/// <summary>
/// Five values, from None at 0 through SelectItem at 4.
/// </summary>
public enum WeaponSkillBackType
{
    None, Default, DetailInfo, SelectWeapon, SelectItem
}
