/// <summary>
/// Scene names used as strings through ToString().
/// </summary>
public enum BATTLE_SCENE
{
	Battle
}
