/*
 * Singleton of inspector-set combat tuning read through m_pIns: damage modifiers, anger recovery,
 * knockback, shotgun spread and hit values, solo stages, mana reduction, combo thresholds and
 * bonuses, and snipe ratios. Awake publishes the instance and keeps its object across scene loads.
 */
using UnityEngine;

public class CombatData : MonoBehaviour {
	public static CombatData m_pIns;

	public float 		damageUp;
	public float		damageDown;
	public float		headshotDamage;

	public float		firendDamageAdjust;

	public int			angerRecover_restraint;
	public int 			angerRecover_normal;
	public int 			angerRecover_eachWave;

	public float repelSpeed;
	public float repelSpeed_Shotgun;
	public float repelCD;
	public float repelTime;

	public int ShotgunAngle;
	public int ShotgunOffest;
	public int ShotgunHeadshotProbability;
	public int ShotgunHitNumber;

	public int[] soloStages;
	public float WarnningWait;

	public float ManaReduceRate;
	
	public int[] comboPoint;
	public float[] comboTime;
	public int[] comboBonus;

	public float[] snipeRatio;
	
	public float shootOffSet;

	void Awake() {
		m_pIns = this;
		DontDestroyOnLoad(this.gameObject);
	}
}
