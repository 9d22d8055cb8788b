/*
 * Plays the left fire start animation and sets its draw depth from its height; its Die event does
 * nothing, so EffectBase's duration timer or another Remove call ends it.
 */
using UnityEngine;

public class EffectFireLeft : EffectBase {


    public override void StartEffect()
    {
		m_EffectType = EFFECT_TYPE.Effect_FireLeft;
		m_EffectName = "EffectFireLeft";
		spriteAnimation.StopAll();
		// The clip played is the effect name plus Start.
		spriteAnimation.Play(m_EffectName + "Start");
        FreshDepth();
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
	
	public void FreshDepth()
	{
		if (null != spriteRenderer)
		{
			// At y = 200 the depth is 20 + 97 = 117.
			spriteRenderer.depth = (int)(transform.position.y / 10) + 97;
		}
	}
}
