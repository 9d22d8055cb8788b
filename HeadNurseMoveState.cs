/*
 * Move state that walks the boss left at its current speed, halts once its x is at or below
 * attackDistance, and destroys it if it leaves the dead-line box.
 */
using UnityEngine;
using EasyMotion2D;
/// <summary>
///护士长移动状态
/// </summary>
public class HeadNurseMoveState : BossStateBase 
{
	Vector2 direction;
	Vector2 destination;
	public HeadNurseMoveState(BossBase _boss) 
	{
		boss = _boss;
		state = BOSS_STATE.MOVE;
	}

	public override void BeginState() 
	{
		boss.AnimationPlay ("Walk");
		boss.RefreshDepth ();
		direction = new Vector2 (-1, 0);
	}

	public override void ProcessLogic() 
	{
		if (boss.transform.position.x <= boss.attackDistance) 
		{
			// attackDistance is compared with the x position itself, not with a distance to a
			// target.
			return;
		}
		boss.transform.Translate(boss.currentSpeed * direction *Time.deltaTime);
		if(boss.transform.position.x>Common.DEAD_LINE_X||
		   boss.transform.position.x<-Common.DEAD_LINE_X||
		   boss.transform.position.y>Common.DEAD_LINE_Y||
		   boss.transform.position.y<-Common.DEAD_LINE_Y)
		{
			boss.DestorySelf ();
		}
	}
}
