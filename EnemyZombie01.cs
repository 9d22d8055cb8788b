/*
 * Sets up a line-moving melee enemy. For the ENEMY_ZOMBIE_05 type it swaps the sprite in the head
 * barrel slot: equipSprite is used at first, and changeEquipSprite once HP falls to half.
 */
using UnityEngine;
using EasyMotion2D;

public class EnemyZombie01 : EnemyBase {
	
	public override void Init()
	{
		if( GameRunningData.m_pIns == null )
			return;
		
		m_WaitingTime = 3.0f;
		m_AttackDistance = 0.0f;
		m_AttackDistancesNear = 0.0f;
		EnemyName = "Zombie1_";
		m_MoveType = MOVE_TYPE.MOVE_LINE;
		m_ShadowPositionY = 35.0f;
		Relogic();
		CheckEnemyType ();
	}
	public void CheckEnemyType()
	{
		if (type == ENEMY_TYPE.ENEMY_ZOMBIE_05) {
			ChangeEquip ("/root/upper body /head/barrel", equipSprite);
		} else {
			// Every other type gets an empty sprite in the barrel slot.
			ChangeEquip ("/root/upper body /head/barrel", new EasyMotion2D.Sprite());
		}
	}

	public EasyMotion2D.Sprite changeEquipSprite;
	bool isChangeEquip = false;
	bool isChange = false;
	public override void Update ()
	{
		base.Update ();
		if(type == ENEMY_TYPE.ENEMY_ZOMBIE_05)
		{
			// The flag limits this swap to one call. For example, with 100 base HP the swap
			// happens at 50 HP or below.
			if(!isChangeEquip && m_HP <= 0.5 * m_BaseHP)
			{
				ChangeEquip ("/root/upper body /head/barrel", changeEquipSprite);
				isChangeEquip = true;
			}
			// Runs once, on the first Update, to reapply equipSprite for this type.
			if(!isChange)
			{
				ChangeEquip ("/root/upper body /head/barrel", equipSprite);
				isChange = true;
			}
		}
	}
	public override void BeAttack ()
	{
		base.BeAttack ();
	}
}
