/*
 * Move state that walks the boss up and down. The vertical direction is rerolled every hundredth
 * frame and flipped outside the band from y -180 to 0, and the boss destroys itself past the
 * dead-line box.
 */
using UnityEngine;
using EasyMotion2D;
/// <summary>
///胖父亲移动状态
/// </summary>
public class FatFatherMove : BossStateBase 
{
	Vector2 direction;
	Vector2 destination;
	public FatFatherMove(BossBase _boss) 
	{
		boss = _boss;
		state = BOSS_STATE.MOVE;
	}

	public override void BeginState() 
	{
		boss.AnimationPlay ("Walk");
		boss.RefreshDepth ();
		direction = new Vector2 (0, -1);
	}

	public override void ProcessLogic() 
	{
		boss.transform.Translate(boss.currentSpeed * direction *Time.deltaTime);
		boss.RefreshDepth ();
		if(Time.frameCount%100==0)
		{
			// Random.Range with ints excludes the top, so y is -1, 0 or 1.
			direction = new Vector2 (0,Random.Range(-1,2));
		}
		if(boss.transform.position.y>0||boss.transform.position.y<-180)
		{
			direction = new Vector2 (0,-direction.y);
		}
		if(boss.transform.position.x>Common.DEAD_LINE_X||
		   boss.transform.position.x<-Common.DEAD_LINE_X||
		   boss.transform.position.y>Common.DEAD_LINE_Y||
		   boss.transform.position.y<-Common.DEAD_LINE_Y)
		{
			boss.DestorySelf ();
		}
	}
}
