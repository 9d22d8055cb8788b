/*
 * Singleton holding inspector-set tuning for character animation: component rotation rates, three
 * recoil tiers of rotation rates and durations, and recoil parameter bounds, kept alive across
 * scene loads.
 */
using UnityEngine;

public class CharactorAnimation : MonoBehaviour {
	public static CharactorAnimation m_pIns;

	public float[] componentRotationRate;

    public float[] recoilRotationRate_Little;
    public float[] recoilRotationRate_Normal;
    public float[] recoilRotationRate_Big;
    public float recoilRotationDuration_Little;
    public float recoilRotationDuration_Normal;
    public float recoilRotationDuration_Big;

    public float[] recoilParameter_Min;
    public float[] recoilParameter_Max;


	void Awake() {
		m_pIns = this;
		DontDestroyOnLoad(this.gameObject);
	}


}
