using UnityEngine;
using EasyMotion2D;

/// <summary>
/// Status effects shown on an enemy: one SpriteAnimation per ENEMY_EFFECT (Dizziness above the head,
/// SlowDown, BeShotByLaser), indexed by the enum. Play shows one in front of the enemy for a duration,
/// or once through its clip when no duration is given; StopAll hides them all.
/// </summary>
public class EnemyEffect : MonoBehaviour
{
	public SpriteAnimation[] animations;

	// When each effect ends; a negative time means when its clip stops playing.
	float[] endTimes;

	void Start()
	{
		endTimes = new float[animations.Length];
	}

	public void Play(int depth, ENEMY_EFFECT effect, float duration)
	{
		SpriteAnimation anim = animations[(int)effect];
		anim.gameObject.SetActive(true);
		anim.gameObject.GetComponent<EasyMotion2D.SpriteRenderer>().depth = depth - 1;
		anim.Play();
		endTimes[(int)effect] = duration < 0 ? -1 : Time.time + duration;
	}

	public void Play(int depth, ENEMY_EFFECT effect)
	{
		Play(depth, effect, -1);
	}

	public void StopAll()
	{
		foreach (SpriteAnimation anim in animations)
		{
			anim.StopAll();
			anim.gameObject.SetActive(false);
		}
	}

	void Update()
	{
		for (int i = 0; i < animations.Length; i++)
		{
			SpriteAnimation anim = animations[i];
			if (anim.gameObject.activeSelf && (endTimes[i] < 0 ? !anim.isPlaying : Time.time > endTimes[i]))
			{
				anim.StopAll();
				anim.gameObject.SetActive(false);
			}
		}
	}
}
