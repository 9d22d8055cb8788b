/// <summary>
/// NONE is 0 and the default, and the six weapon categories are numbered 1 through 6.
/// </summary>
public enum WEAPON_TYPE
{
    NONE, 
                    Assault_Rifles,
                    Sub_Machine_Guns,
                    Light_Machine_Guns,
                    Sniper_Rifles,
                    Shotguns,
                    Handguns
}
