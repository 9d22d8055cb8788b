/*
 * Plays the "EffectBombLeftStart" animation and sets its depth from its height. It removes itself
 * through EffectBase.Remove when the animation sends a "Die" event.
 */
using UnityEngine;

public class EffectBombLeft : EffectBase
{

    public override void StartEffect()
    {
        spriteRenderer.depth = 200;
		m_EffectType = EFFECT_TYPE.Effect_BombLeft;
		m_EffectName = "EffectBombLeft";
		spriteAnimation.StopAll();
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
            Remove();
        }
    }
    
    public void FreshDepth()
    {
        if (null != spriteRenderer)
        {
            // For example, y 300 gives 30 + 101 = 131.
            spriteRenderer.depth = (int)(transform.position.y / 10) + 101;
        }
    }
}
