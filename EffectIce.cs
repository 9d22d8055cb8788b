/*
 * Plays "EffectIceStart" at a depth set from its height and removes itself on the animation's
 * "Die" event. Removal runs EndEffect, which sends SkillFinish to the object tagged
 * SkillUIController. If no such object exists, FindWithTag returns null and the call throws.
 */
using UnityEngine;

public class EffectIce : EffectBase
{
    public override void StartEffect()
    {
        FreshDepth();

        m_EffectType = EFFECT_TYPE.Effect_Ice;

        m_EffectName = "EffectIce";
        spriteAnimation.StopAll();
        spriteAnimation.Play(m_EffectName + "Start");
    }
    
    public override void UpdateEffect()
    {
        
    }
    public override void EndEffect()
    {
        GameObject obj = GameObject.FindWithTag("SkillUIController");
        obj.SendMessage("SkillFinish");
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
            // For example, y -200 gives -20 + 90 = 70.
            spriteRenderer.depth = (int)(transform.position.y / 10) + 90;
        }
    }
}
