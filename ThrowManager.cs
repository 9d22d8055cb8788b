using UnityEngine;
using System.Collections;

/// <summary>
/// Things thrown by enemies: ThrowZombie's bone flies in an arc from its hand to the fence on the
/// thrower's row and, on landing, hits the fence for the thrower's attack (the MsgDamage its melee
/// attack would send).
/// </summary>
public class ThrowManager : MonoBehaviour
{
	public static ThrowManager instance;

	public GameObject bone;

	const float ThrowSpeed = 400f;		// horizontal units per second
	const float ArcRatio = 0.25f;		// arc height as a share of the throw distance

	void Awake()
	{
		instance = this;
	}

	public void Create(EnemyThrowZombie _thrower, THROW_TYPE _type, Vector3 _position, Vector3 _scale, int _row, float _distance)
	{
		GameObject item = null;
		switch (_type)
		{
			case THROW_TYPE.BONE:
				item = (GameObject)Instantiate(bone, _position, Quaternion.identity);
				break;
		}
		item.transform.localScale = _scale;
		StartCoroutine(Fly(_thrower, item, _position, _row, _distance));
	}

	IEnumerator Fly(EnemyThrowZombie _thrower, GameObject _item, Vector3 _begin, int _row, float _distance)
	{
		Vector3 end = new Vector3(Common.FENCE_X, Common.ENEMY_SPAWN_MIN_X + (_row - 1) * Common.ENEMY_SPAWN_ROW_WIDTH, _begin.z);
		float flyTime = _distance / ThrowSpeed;
		for (float t = 0; t < flyTime; t += Time.deltaTime)
		{
			float k = t / flyTime;
			Vector3 pos = _begin + (end - _begin) * k;
			pos.y += _distance * ArcRatio * 4 * k * (1 - k);
			_item.transform.position = pos;
			yield return null;
		}
		Destroy(_item);
		// A bone still in the air when the game ends does no harm.
		if (GameRunningData.m_pIns.isGameOver)
			yield break;
		EffectFactory.m_pInstance.CreateBossEffect(EFFECT_TYPE.Effect_ThrowItemHit, end);
		MsgDamage msg = new MsgDamage();
		msg.m_DirectHarm = _thrower.m_Attack;
		_thrower.m_AttackTarget.SendMessage("MSG_Game", msg);
	}
}
