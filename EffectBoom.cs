/*
 * Plays "EffectBombStart" and sets its depth from its height. It handles no animation events, so
 * it ends only through EffectBase's m_AnimationDuration timer.
 */
using UnityEngine;

public class EffectBoom : EffectBase
{

    public override void StartEffect()
    {
        m_EffectType = EFFECT_TYPE.Effect_Bomb;

        m_EffectName = "EffectBomb";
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
    }

    public void FreshDepth()
    {
        if (null != spriteRenderer)
        {
            // For example, y 300 gives 30 + 50 = 80.
            spriteRenderer.depth = (int)(transform.position.y / 10) + 50;
        }
    }
}
