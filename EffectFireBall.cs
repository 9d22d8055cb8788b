/*
 * Moves a fireball each frame toward the height of SpellPosition. On reaching that height it
 * reports its position to WeaponSkillFactory and removes itself.
 */
using UnityEngine;

public class EffectFireBall : EffectBase
{
	public Vector3 SpellPosition;
	public float Speed;

	private Vector3 Direction;
	private Vector3 FireBallStartPosition;
	private Transform myTransform;
	private bool isResurgence;
	private float PositionAdjust = -300.0f;
	
	public override void StartEffect()
	{
		myTransform = transform;
        m_EffectType = EFFECT_TYPE.Effect_Bomb;
		m_EffectName = "EffectFireBall";
        spriteAnimation.StopAll();
        spriteAnimation.Play(m_EffectName + "Start");
	}
	
	public override void UpdateEffect()
	{
		// Direction spans the whole path and is not normalized, so a flight that begins at
		// FireBallStartPosition lasts 1/Speed seconds whatever its length. For example, Speed 2
		// gives half a second.
		myTransform.position += Direction * Speed * Time.deltaTime;
		if(myTransform.position.y <= SpellPosition.y)
		{
			WeaponSkillFactory.instance.BombFinish(this.transform.position);
			Remove();
		}
	}
	public override void EndEffect()
	{
	}
	
	private void SetResurgence(bool isResurgence)
	{
		this.isResurgence = isResurgence;
	}
	
	public override void ProcessAnimEvent(EasyMotion2D.SpriteAnimationEvent evt)
    {
        // A "Die" event removes the fireball without calling BombFinish.
        if (evt.stringParameter == "Die")
        {
            Debug.Log(":EffectFireBall Die   ");
            Remove ();
        }
    }
	
	void SetDestination(Vector3 vDestination)
	{
		SpellPosition = vDestination;
		FireBallStartPosition = this.transform.position;
		// The start point sits 300 units left of the target at height 360. A target of (100, -40,
		// 0) gives a start of (-200, 360, 0) and a Direction of (300, -400, 0).
		FireBallStartPosition = new Vector3(SpellPosition.x + PositionAdjust, 360.0f, 0.0f);
		Direction = SpellPosition - FireBallStartPosition;
	}
}
