/// <summary>
/// NONE is set to -1, so EnergyCube is 0 and Laser is 13.
/// </summary>
public enum WEAPON_NAME
{
    NONE = -1, EnergyCube, M4A1, ACR, AK47, MP5, UMP, MK46, Barrett, RSASS, M870, Striker, Magnum, Desert_Eagle, Laser
}
