using UnityEngine;

/// <summary>
/// Common base of ordinary enemies (EnemyBase) and bosses (BossBase); each sets isBoss in Awake.
/// </summary>
public class EnemySpuerBase : MonoBehaviour
{
	public bool isBoss;
}
