/*
 * Holds inventory data: weapons keyed by int, materials keyed by string, an equipment list
 * preallocated for three ids, and MaxIndex.
 */
#region "Package類"
using System.Collections; using System.Collections.Generic; public class Package
{
	public Dictionary<int,Weapon> weapons;
	public Dictionary<string,MaterialBase> materials;
	//docs: 這邊現在是FR的適性隊伍
	public List<int> currentEquips;
	
    public int MaxIndex;
    
    public Package()
	{
		weapons = new Dictionary<int, Weapon>();
		materials = new Dictionary<string, MaterialBase>();
		currentEquips = new List<int>(3);
	}
}
#endregion
