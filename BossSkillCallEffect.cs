/*
 * Plays one named sprite animation and then switches its object off once that animation's end time
 * has passed. StartEffect stops whatever was playing, starts effectName, sets the draw depth and
 * schedules End with Invoke.
 */
using UnityEngine;

public class BossSkillCallEffect : MonoBehaviour {

	public string effectName;
	
	public EasyMotion2D.SpriteAnimation spriteAnimation;
	public EasyMotion2D.SpriteRenderer spriteRenderer;
    
    public bool owndepth = false;
	
	public virtual void StartEffect()
    {
        spriteAnimation.StopAll();
        spriteAnimation.Play(effectName);

        FreshDepth();
        Invoke("End", spriteAnimation.animationStates[effectName].endTime);
    }
    
    public void FreshDepth()
    {
        if (owndepth) return;

        if (null != spriteRenderer)
        {
            // Depth follows height, so y 250 gives 25 + 90 = 115.
            spriteRenderer.depth = (int)(transform.position.y / 10) + 90;
        }
    }
    
    public void End()
    {
        gameObject.SetActiveRecursively(false);
    }
}
