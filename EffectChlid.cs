/*
 * Adds a ChildEffect reference and a method that replays the "Start" animation on demand.
 */
using UnityEngine;

public class EffectChlid : EffectBase
{
    //레이져 총 이펙트
	public GameObject ChildEffect;
	
	
	public void StartChildEffect()
	{
		spriteAnimation.StopAll();
		spriteAnimation.Play(m_EffectName + "Start");
	}
	
}
