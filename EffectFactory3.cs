/*
 * Instantiates fresh effect copies at the origin with no pooling; Awake publishes the factory
 * through the static m_pInstance. CreateEffect handles Bomb, FireBall and MagicCircle and returns
 * null for other types. CreateBomb logs and returns null when EffectBomb is unassigned.
 */
using UnityEngine;

public class EffectFactory3 : MonoBehaviour {

	public GameObject EffectBomb;
    public GameObject EffectFireBall;
    public GameObject EffectMagicCircle;

	public static EffectFactory3 m_pInstance = null;
	
	void Awake () {	
		
		m_pInstance = this;
		
		if(EffectBomb == null)
		{
		}
		
	}

	public void Test()
	{
		Debug.Log(":  Test  ");
	}

	public GameObject CreateBomb()
	{
		if(EffectBomb == null)
		{
			Debug.Log(": null   ");
			return null;
		}

		return (GameObject)Instantiate(EffectBomb, Vector3.zero, Quaternion.identity);

	}

	public GameObject CreateEffect(EFFECT_TYPE EffectType)
	{
		switch(EffectType)
		{
			case EFFECT_TYPE.Effect_Bomb:
			return (GameObject)Instantiate(EffectBomb, Vector3.zero, Quaternion.identity);

			case EFFECT_TYPE.Effect_FireBall:
			return (GameObject)Instantiate(EffectFireBall, Vector3.zero, Quaternion.identity);

			case EFFECT_TYPE.Effect_MagicCircle:
			return (GameObject)Instantiate(EffectMagicCircle, Vector3.zero, Quaternion.identity);
		}
		return null;
	}

}
