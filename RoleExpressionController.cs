using UnityEngine;

/// <summary>
/// Sits on a dialogue portrait; ShakePic shakes the portrait where it stands.
/// </summary>
public class RoleExpressionController : MonoBehaviour
{
	private EffectBehavior shakeBehavior;

	void Awake()
	{
		shakeBehavior = new ShakeBehavior(gameObject, 0.7f, 0.1f, new Vector4(-10, 10, 10, -10));
	}

	void Update()
	{
		shakeBehavior.BehaviorLogic();
	}

	public void ShakePic()
	{
		// A shake still running is ended first, so the new one starts from the resting place.
		shakeBehavior.StopBehavior();
		shakeBehavior.TriggerBehavior(transform.localPosition);
	}
}
