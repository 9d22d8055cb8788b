/*
 * Static combat helpers: a colour-based damage multiplier, and a search that finds the most
 * crowded enemy row and its front enemy.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Boss 通用
/// </summary>
public class BossCommon
{
	/// <summary>
	/// 颜色克制关系：根据敌人颜色和子弹颜色返回伤害倍率
	/// </summary>
	public static float RestrainRelation(WEAPON_COLOR _enemyColor,WEAPON_COLOR _bulletColor)
	{
		// The colours form a cycle. Red enemies take damageUp from blue and damageDown from green,
		// blue enemies take them from green and red, and green enemies from red and blue. A
		// same-colour or any other pair stays at 1.
		float restrainNumber = 1f;
		if (_enemyColor == WEAPON_COLOR.RED) 
		{
			if (_bulletColor == WEAPON_COLOR.BLUE) 
			{
				restrainNumber = CombatData.m_pIns.damageUp;
			}
			else if(_bulletColor == WEAPON_COLOR.GREEN)
			{
				restrainNumber = CombatData.m_pIns.damageDown;
            }
 
		}
		else if(_enemyColor == WEAPON_COLOR.BLUE)
		{
			if (_bulletColor == WEAPON_COLOR.RED) 
			{
				restrainNumber = CombatData.m_pIns.damageDown;
			}
			else if(_bulletColor == WEAPON_COLOR.GREEN)
			{
				restrainNumber = CombatData.m_pIns.damageUp;
            }
		}
		else if(_enemyColor == WEAPON_COLOR.GREEN)
		{
			if (_bulletColor == WEAPON_COLOR.BLUE) 
			{
				restrainNumber = CombatData.m_pIns.damageDown;
			}
			else if(_bulletColor == WEAPON_COLOR.RED)
			{
				restrainNumber = CombatData.m_pIns.damageUp;
            }
		}

		return restrainNumber;
	}
	
	public static Vector2 GetMostEnemyRow(out float _speed)
	{
		List<EnemyBase> enemys = EnemyManager.m_pInstance.aliveEnemyList;
		EnemyBase maxX = null;
		float _xPos = -1000;
		float _yPos = -1000;
		_speed = 0f;
		if(enemys.Count > 0)
		{
			// Enemies are grouped by exact y position; e.g. y values 10, 10, 20 give counts 2 and
			// 1, so row 10 wins. Among tied rows the last one enumerated wins. With no enemies the
			// result is (-1000, -1000) with speed 0.
			Dictionary<float, int> rowCount = new Dictionary<float, int>();
			int value = 0;
			int maxCount = 0;
			for(int i = 0; i < enemys.Count; i++)
			{
				// value holds the row's count before this enemy, so value + 1 is its count after
				// it.
				if(rowCount.TryGetValue(enemys[i].transform.position.y, out value))
				{
					rowCount[enemys[i].transform.position.y]++;
					
				}
				else
				{
					rowCount[enemys[i].transform.position.y] = 1;
					value = 0;
				}
				if((value + 1) > maxCount)
				{
					maxCount = value + 1;
				}
			}
			foreach(KeyValuePair<float, int> pair in rowCount)
			{
				if(pair.Value == maxCount)
				{
					_yPos = pair.Key;	
				}
			}
			// Within the chosen row, the enemy with the largest x sets the returned x and _speed.
			for(int i = 0; i < enemys.Count; i++)
			{
				if(enemys[i].transform.position.y == _yPos)
				{
					if(enemys[i].transform.position.x > _xPos)
					{
						_xPos = enemys[i].transform.position.x;
						maxX = enemys[i];
					}
				}
			}
			
			_speed = maxX.m_MoveSpeed;
		}
		Vector2 _new = new Vector2(_xPos,_yPos);
		return _new;
	}

}
