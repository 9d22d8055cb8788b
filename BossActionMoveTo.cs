using UnityEngine;

/// <summary>
/// Walks the boss to a destination at its current speed, then leaves the queue. The caller sets the
/// animation (a MOVE state or AnimationPlay("Walk")) before queueing.
/// </summary>
public class BossActionMoveTo : BossAction
{
	/// <summary>
	/// How the boss walks there: ONE_D one axis at a time (x first, then y); TWO_D both axes at once,
	/// in a straight line. FatFather passes the same values as literals 1 and 3.
	/// </summary>
	public static class Dimension
	{
		public const int ONE_D = 1;
		public const int TWO_D = 3;
	}

	Vector2 destination;
	int dimension;

	public BossActionMoveTo(BossBase _boss) : base(_boss)
	{
	}

	public void SetDestination(Vector2 _destination, int _dimension)
	{
		destination = _destination;
		dimension = _dimension;
	}

	public override void ProcessLogic()
	{
		Vector3 pos = boss.transform.position;
		Vector3 dest = new Vector3(destination.x, destination.y, pos.z);
		float step = boss.currentSpeed * Time.deltaTime;
		if (dimension == Dimension.ONE_D)
		{
			if (pos.x != dest.x)
			{
				pos.x = Mathf.Abs(dest.x - pos.x) <= step ? dest.x : pos.x + (dest.x > pos.x ? step : -step);
			}
			else
			{
				pos.y = Mathf.Abs(dest.y - pos.y) <= step ? dest.y : pos.y + (dest.y > pos.y ? step : -step);
			}
		}
		else
		{
			pos = Vector3.Distance(pos, dest) <= step ? dest : pos + (dest - pos).normalized * step;
		}
		boss.transform.position = pos;
		boss.RefreshDepth();
		// Arrival snaps exactly onto the destination (FatFather compares x with 240).
		if (pos.x == dest.x && pos.y == dest.y)
		{
			boss.ActionsDequeue();
		}
	}
}
