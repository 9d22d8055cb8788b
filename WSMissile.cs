/// <summary>
/// Base for area bomb skills; range is the circle radius, and 0 together with 20 bombs means the
/// whole screen.
/// </summary>
public class WSMissile : WeaponSkill {
	
	protected float range;//index_1.range半径2格内的单位 index_2.range半径5格内的单位 index_3.整个屏幕中的所有敌人
	protected float weaponDamage;  //武器伤害
	public float damageRange; 
}
