/*
 * Singleton of inspector-set skill tuning: mana cost, unlock level, cooldown, duration, damage,
 * range, missile speed, count caps and rates, kept across scene loads.
 */
using UnityEngine;

public class SkillData : MonoBehaviour {
	
	public static SkillData m_pIns;

	public int skillNumber;
	public int types;

	public int[] manaCost;
	public int[] unlockLevel;
	public float[] CD;
	public float[] duration;

	public int[] damage;
	public int range;

	public float missileSpeed;

	public int[] maxNumber = new int[] {1, 5, 30};
	public float[] rate;

	
	void Awake() {
		m_pIns = this;
		DontDestroyOnLoad(this.gameObject);
	}
}
