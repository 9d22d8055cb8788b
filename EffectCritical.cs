/*
 * Plays "<m_EffectName>Start" and sets m_AnimationDuration to 0.7. EffectBase.Start calls
 * StartEffect before it reads that duration, so the current run already ends after 0.7 seconds.
 */
using UnityEngine;

public class EffectCritical : EffectBase {
	

	public override void StartEffect()
	{
		spriteAnimation.StopAll();
		spriteAnimation.Play(m_EffectName + "Start");
		
		m_AnimationDuration = 0.7f;
	}
	
	public override void UpdateEffect()
	{
		
	}
	public override void EndEffect()
	{
		
	}
	
	public override void ProcessAnimEvent(EasyMotion2D.SpriteAnimationEvent evt)
	{
		if (evt.stringParameter == "Die")
		{
		}
	}
}
