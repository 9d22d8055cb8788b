using UnityEngine;

/// <summary>
/// Shakes an object around the position it was triggered from: every interval it jumps to a random
/// offset inside the bounds, and after the duration (or on StopBehavior) it goes back. Timed on real
/// time, so it also shakes while the game is paused under a dialogue.
/// </summary>
public class ShakeBehavior : EffectBehavior
{
	private GameObject obj;
	private float duration;
	private float interval;
	/// <summary>
	/// Offset bounds as left, top, right, bottom: x moves within [x, z], y within [w, y].
	/// </summary>
	private Vector4 bounds;

	private bool isShaking;
	private Vector3 originPos;
	private float startTime;
	private float lastMoveTime;

	public ShakeBehavior(GameObject _obj, float _duration, float _interval, Vector4 _bounds)
	{
		this.obj = _obj;
		this.duration = _duration;
		this.interval = _interval;
		this.bounds = _bounds;
	}

	public override void TriggerBehavior(Vector3 _pos)
	{
		this.originPos = _pos;
		this.startTime = Time.realtimeSinceStartup;
		this.lastMoveTime = this.startTime;
		this.isShaking = true;
	}

	public override void BehaviorLogic()
	{
		if (!this.isShaking)
		{
			return;
		}

		float _now = Time.realtimeSinceStartup;
		if (_now - this.startTime >= this.duration)
		{
			this.StopBehavior();
			return;
		}

		if (_now - this.lastMoveTime >= this.interval)
		{
			this.lastMoveTime = _now;
			this.obj.transform.localPosition = new Vector3(this.originPos.x + Random.Range(this.bounds.x, this.bounds.z), this.originPos.y + Random.Range(this.bounds.w, this.bounds.y), this.originPos.z);
		}
	}

	public override void StopBehavior()
	{
		if (!this.isShaking)
		{
			return;
		}
		this.isShaking = false;
		this.obj.transform.localPosition = this.originPos;
	}
}
