using UnityEngine;

/// <summary>
/// An effect driven from outside: triggered from a position, stepped once a frame, stopped on demand.
/// </summary>
public abstract class EffectBehavior
{
	public abstract void TriggerBehavior(Vector3 _pos);

	public abstract void BehaviorLogic();

	public abstract void StopBehavior();
}
