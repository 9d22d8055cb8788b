/*
 * An enemy that walks in a straight line and, once hit while below half health, may sidestep to
 * another row. Init sets its timing and movement values, then sets up the helmet for its type.
 * BeAttack runs checkChangeRow, which passes several gates and a coin flip, picks a target row,
 * stamps the frame and starts ChangeRow. ChangeRow moves the enemy vertically step by step and
 * then records the target row.
 */
using UnityEngine;
using System.Collections;
using EasyMotion2D;

public class EnemyZombie02 : EnemyBase {

	int changeRowCd = 0;

	public override void Init()
	{
		if( GameRunningData.m_pIns == null )
			return;
		
		m_WaitingTime = 3.0f;
		m_AttackDistance = 0.0f;
		m_AttackDistancesNear = 0.0f;
		EnemyName = "Zombie2_";
		m_MoveType = MOVE_TYPE.MOVE_LINE;
		m_ShadowPositionY = 35.0f;
		Relogic();
		CheckEnemyType ();
	}

	public EasyMotion2D.Sprite changeEquipSprite;
	bool isChangeEquip = false;
	bool isChange = false;
	private void CheckEnemyType()
	{
		if(type == ENEMY_TYPE.ENEMY_ZOMBIE_06)
		{
			ChangeEquip("/root/upper body/head/helmet", equipSprite);
		}
		else{
			ChangeEquip("/root/upper body/head/helmet", new EasyMotion2D.Sprite());
		}
	}

	public override void Update ()
	{
		base.Update ();
		if (type == ENEMY_TYPE.ENEMY_ZOMBIE_06) {
			// For ENEMY_ZOMBIE_06, the damaged helmet sprite goes on once HP drops to half of
			// m_BaseHP or lower, and the flag keeps this from repeating.
			if (!isChangeEquip && m_HP <= 0.5 * m_BaseHP) {
				ChangeEquip ("/root/upper body/head/helmet", changeEquipSprite);
				isChangeEquip = true;
			}
			if (!isChange) {
				ChangeEquip ("/root/upper body/head/helmet", equipSprite);
				isChange = true;
			}
		}
	}

	public override void BeAttack ()
	{
		base.BeAttack ();

		//-受到伤害时，变更行，但有一定概率被减速后该逻辑失效
		checkChangeRow();
	}

	private void checkChangeRow()
	{
		//-血量大于1/2时不变行
		if (m_HP >= 0.50f * m_BaseHP) {
			return;
		}

		//-减速状态下不变行
		if (m_CurrentState != ENEMY_STATE.ENEMY_MOVE) {
			return;
		}

		//-变换行CD (时间间隔少于100帧时不变行)
		if (Time.frameCount - changeRowCd <= 100) {
			return;
		}

		//-进入警戒范围(靠近paopao时)小于x = -100时不变行
		if (transform.position.x < -100) {
			return;
		}

		//-设定触发概率p = 1/2
		int percent = UnityEngine.Random.Range(0, 2);
		//-变行行数默认设为0
		int row = 0;
		//-触发概率检测通过时
		if (percent == 1) {
			//-首行时
			if (infomation.row == 0) {
				row = 2;
			}
			//-尾行时
			else if (infomation.row == 6) {
				row = 4;
			}
			//-次首行时
			else if (infomation.row == 1) {
				row = 3;
			}
			//-次尾行时
			else if (infomation.row == 5) {
				row = 3;
			}
			//-中间行时(2, 3, 4 选择一个放置)
			else {
				// For middle rows, going down turns 2 into 4 and both 3 and 4 into 5. Going up
				// turns 2 into 0 and both 3 and 4 into 2.
				int dir = UnityEngine.Random.Range(0, 2);
				//-向下一行修正
				if (dir == 1) {
					//-行为4时，特殊处理，跳到5[4]
					if (infomation.row == 4) {
						row = 5;
					}
					//-其它情况，跳到 + 2[4]
					else {
						row = infomation.row + 2;
					}
				}
				//-向上一行修正
				else {
					//-当前行为3时，特殊处理，跳到2[0]
					if (infomation.row == 3) {
						row = 2;
					}
					//-其它情况，跳到  - 2[0]
					else {
						row = infomation.row - 2;
					}
				}
			}
			//-更新CD
			changeRowCd = Time.frameCount;
			//-启动换行协程
			StartCoroutine(ChangeRow(row));
		}
	}

	IEnumerator ChangeRow(int row)
	{ 
		//-记录目标方向
		Vector2 direction = new Vector2(0, 0);
		//-当前行<目标行
		if (infomation.row < row) {
			direction = new Vector2(0, 1);
		}
		//-当前行>目标行
		else {
			direction = new Vector2(0, -1);
		}
		
		//-协程计数器(控制换行时间)
		int count = 0;
		//-换行行为：向前或退后
		while (count <= 30) {
			//-已到达目标行边界
			if (transform.position.y >= 110.0f ||
				transform.position.y <= -180.0f || 
			    m_bDead) {
				break;
			}
			count++;
			//-检测目标行：接近目标行时直接到达
			if (Mathf.Abs(transform.position.y - (Common.ENEMY_SPAWN_MIN_X + row * Common.ENEMY_SPAWN_ROW_WIDTH)) <= m_MoveSpeed * Time.deltaTime) {
				transform.position = new Vector3(transform.position.x, Common.ENEMY_SPAWN_MIN_X + row * Common.ENEMY_SPAWN_ROW_WIDTH, transform.position.z);
				break;
			}
			//-垂直方向上延迟行动 (1)
			transform.Translate(direction * m_MoveSpeed * 3.0f * Time.deltaTime);
			FreshDepth();
			// The loop runs at most 31 steps, each waiting about one frame.
			yield return new WaitForSeconds(Time.deltaTime);
		}

		//-更新行
		infomation.row = row;
	}
}
