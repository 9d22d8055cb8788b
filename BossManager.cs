/*
 * Holds the boss prefabs and a static instance set in Start. CreateBoss runs a coroutine that
 * waits the info's delay, instantiates the prefab for its type at a position set by its row, and
 * calls AttributeInit before the boss's own Start runs.
 */
using UnityEngine;
using System.Collections;

public class BossManager : MonoBehaviour 
{
	public static BossManager instance;
	public BossBase[] spirits;



	// Use this for initialization
	void Start () 
	{
		BossManager.instance = this;
	}

	/// <summary>
	/// 创建boss怪物
	/// </summary>
	public void CreateBoss(BossInfomation _boss)
	{
		this.StartCoroutine(Create(_boss));
	}

	/// <summary>
	/// 创建boss
	/// </summary>
	IEnumerator Create(BossInfomation _boss)
	{
		//等待	
		yield return new WaitForSeconds((float)_boss.wait);
		//位置初始化
		BossBase boss = (BossBase)GameObject.Instantiate(this.spirits[this.GetIndexByType(_boss.type)],
		                                                   new Vector3(Common.ENEMY_SPAWN_TOP,Common.ENEMY_SPAWN_MIN_X + _boss.row * Common.ENEMY_SPAWN_ROW_WIDTH,0),
		                                                   Quaternion.identity);
		//属性初始化
		boss.AttributeInit(_boss);
		//加入优化表
		EnemyManager.m_pInstance.allEnemys.Add(boss.gameObject);
	}

	/// <summary>
	/// 根据类型获取索引
	/// </summary>
	private int GetIndexByType(BOSS_TYPE _type)
	{
		// NewBird uses index 1; every other type uses its enum value minus one, e.g. 3 gives 2.
		switch (_type)
		{
			case BOSS_TYPE.NewBird:
				return 1;
			default:
				return (int)_type - 1;
		}
	}
}
