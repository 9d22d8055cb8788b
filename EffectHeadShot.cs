/*
 * Plays "<m_EffectName>Start" at depth 0. Its "Die" handler does nothing, so EffectBase's
 * m_AnimationDuration timer is what ends it.
 */
using UnityEngine;


public class EffectHeadShot : EffectBase
{

	public override void StartEffect()
    {
        spriteAnimation.StopAll();
		spriteAnimation.Play(m_EffectName + "Start");
        spriteRenderer.depth = 0;
	}
	
	public override void UpdateEffect()
	{
		
	}
	public override void EndEffect()
	{
		
	}
    
    public override void ProcessAnimEvent(EasyMotion2D.SpriteAnimationEvent evt)
    {
        if(evt.stringParameter == "Die")
        {
        }
    }
}
