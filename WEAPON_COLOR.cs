/// <summary>
/// NONE is 0 and the default, and RED, BLUE, GREEN and WHITE are 1 to 4.
/// </summary>
public enum WEAPON_COLOR
{
    NONE, RED, BLUE, GREEN, WHITE
}
