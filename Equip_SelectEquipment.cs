/*
 * Builds the equipment screen for the player's three weapon slots from the shared GameRunningData
 * instance. Init_EquipmentPlane first calls ConfirmEquipedWeapon, which drops equipped weapons
 * when their summed CP is over the level's leadership limit. It then reads the three slot indices
 * and fills each slot's animation, stars, rank and stat bars, and copies each equipped index into
 * package.currentEquips. The summed CP is stored in curLeaderShip and shown against the limit, and
 * RefreshEquipCP redraws that text later. The CP display is parked under the equipment root, then
 * moved under the head animation object; SettingCPPos can move it to another parent.
 */
using UnityEngine;
using System.Collections.Generic;
using EasyMotion2D;

public class Equip_SelectEquipment : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the instance that woke most recently.
    /// </summary>
    public static Equip_SelectEquipment singleton;
    public SpriteText text_PlayerCP;
    public GameObject obj_PlayerCP;
    /// <summary>
    /// Placeholder frame for an empty slot; for the first slot it is only ever hidden, because that
    /// slot has no empty-state branch.
    /// </summary>
    public GameObject fir_NormalFrame;          //No Weapon   
    public GameObject sec_NormalFrame;          //No Weapon
    public GameObject thi_NormalFrame;          //No Weapon

    //Weapon Attribute
    public SpriteAnimation anim_FirWeapon;
    public SpriteAnimation anim_SecWeapon;
    public SpriteAnimation anim_ThiWeapon;

    /// <summary>
    /// Star indicators; the loops address entries 0 to 4, so each list needs at least five objects.
    /// </summary>
    public List<GameObject> rarity_FirWeapon;
    public List<GameObject> rarity_SecWeapon;
    public List<GameObject> rarity_ThiWeapon;
    public SpriteText rank_FirWeapon;
    public SpriteText rank_SecWeapon;
    public SpriteText rank_ThiWeapon;

    public UIProgressBar attack_FirWeapon;
    public UIProgressBar attack_SecWeapon;
    public UIProgressBar attack_ThiWeapon;

    public UIProgressBar firingRate_FirWeapon;
    public UIProgressBar firingRate_SecWeapon;
    public UIProgressBar firingRate_ThiWeapon;

    public UIProgressBar capacity_FirWeapon;
    public UIProgressBar capacity_SecWeapon;
    public UIProgressBar capacity_ThiWeapon;

    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    public List<GameObject> obj_Primary_Po;
    public List<GameObject> obj_Second_Po;
    public List<GameObject> obj_Third_Po;

    public List<SpriteText> title_Primary_PoBG;
    public List<SpriteText> title_Second_PoBG;
    public List<SpriteText> title_Third_PoBG;

    public GameObject firWeaponInfo;
    public GameObject secWeaponInfo;
    public GameObject thiWeaponInfo;

    /// <summary>
    /// Each list passes its first three objects to GameConstant.SetWeaponFrame, so it needs at
    /// least three entries.
    /// </summary>
    public List<GameObject> fir_weaponFrames;
    public List<GameObject> sec_weaponFrames;
    public List<GameObject> thi_weaponFrames;
    /// <summary>
    /// Indexed by slot: 0 primary, 1 second, 2 third.
    /// </summary>
    public List<GameObject> weaponSprites;

    /// <summary>
    /// Divisor for the attack bar: a damage of 50 gives a bar value of 0.5.
    /// </summary>
    private float maxAttack = 100f;
    /// <summary>
    /// Divisor for the firing-rate bar: a rate of 250 gives 0.25.
    /// </summary>
    private float maxFiringRate = 1000f;

    public Animation anim_Equipment_Head;
    public Animation anim_Equipment_Main;

    public GameObject obj_SubWeapon;

    private float eh = 100f;

	private void Awake()
	{ 
		singleton = this;
	}

    #region EquipInterface

    /// <summary>
    /// First clears the equipped weapons which exceed the limited CP, then inits the player's weapons and CP
    /// </summary>
    public void Init_EquipmentPlane()
    {
		// Must run before the indices are read, because it may reset the second or third index to
		// -1.
		ConfirmEquipedWeapon();
		int priEquiped = GameRunningData.m_pIns.curPriWeaponIndex;
		int secEquiped = GameRunningData.m_pIns.curSecWeaponIndex;
		int thiEquiped = GameRunningData.m_pIns.curThiWeaponIndex;

		int cp = 0;

        //primary weapon profile
		if (priEquiped != -1)
		{
			Weapon fir = GameRunningData.m_pIns.package.weapons[priEquiped];
            // Assigned rather than added because the primary slot is the first contributor; if the
            // primary is missing, cp starts from 0.
            cp = fir.cp;
            string fir_color = UIMenuControl.singleton.GetWeaponAttribute(fir.Color);
			anim_FirWeapon.Play(fir_color);
            ResetWeaponAttributePos(anim_FirWeapon.gameObject, fir.star, 1);

			//Primary Human Weapon's attributes
            rank_FirWeapon.Text = fir.Level + "";
            // With star 3, entries 0 to 2 are shown and entries 3 and 4 are hidden.
            for (int i = 0; i < fir.star; ++i)
            {
                rarity_FirWeapon[i].SetActive(true);
            }
            for (int i = fir.star; i < 5; ++i)
            {
                rarity_FirWeapon[i].SetActive(false);
            }
			attack_FirWeapon.Value = (fir.damage / maxAttack);
			firingRate_FirWeapon.Value = (fir.rate / maxFiringRate);
			// The cast makes this a floating-point division even if both values are integers.
			capacity_FirWeapon.Value = (fir.capacity / (float)GameConstant.MaxCapacity);

            fir_NormalFrame.active = false;
			SetWeaponItem(fir, weaponSprites[0], new Vector3(0.5f, 0.5f, 1f));
            GameConstant.SetWeaponFrame(fir_weaponFrames[0], fir_weaponFrames[1], fir_weaponFrames[2], fir.star, false);
            // Overwrites position 0 of currentEquips, so that position must already exist.
            GameRunningData.m_pIns.package.currentEquips[0] = priEquiped;
		}
		else
		{
			// With no primary, nothing in the first slot is updated, and its previous contents
			// stay on screen.
			Debug.LogError("Primary Weapon is losing!");
		}

        //second Weapon profile
		if (secEquiped != -1)
		{
            // Re-shows the info and sprite, which the empty branch may have hidden on an earlier
            // call.
            secWeaponInfo.SetActive(true);
            weaponSprites[1].SetActive(true);
			Weapon sec = GameRunningData.m_pIns.package.weapons[secEquiped];
            cp += sec.cp;
            string sec_color = UIMenuControl.singleton.GetWeaponAttribute(sec.Color);
            anim_SecWeapon.Play(sec_color);
            ResetWeaponAttributePos(anim_SecWeapon.gameObject, sec.star, 2);

			//Second Human Weapon's attributes
            rank_SecWeapon.Text = sec.Level + "";
            for (int i = 0; i < sec.star; ++i)
            {
                rarity_SecWeapon[i].SetActive(true);
            }
            for (int i = sec.star; i < 5; ++i)
            {
                rarity_SecWeapon[i].SetActive(false);
            }
			attack_SecWeapon.Value = (sec.damage / maxAttack);
			firingRate_SecWeapon.Value = (sec.rate / maxFiringRate);
			capacity_SecWeapon.Value = (sec.capacity / (float)GameConstant.MaxCapacity);
            sec_NormalFrame.active = false;
			SetWeaponItem(sec, weaponSprites[1], new Vector3(0.5f, 0.5f, 1f));
            GameConstant.SetWeaponFrame(sec_weaponFrames[0], sec_weaponFrames[1], sec_weaponFrames[2], sec.star, false);
            // Only reached when the second index is not -1, so ConfirmEquipedWeapon has not
            // removed position 1 in this call.
            GameRunningData.m_pIns.package.currentEquips[1] = secEquiped;
		}
		else
		{
            weaponSprites[1].SetActive(false);
			secWeaponInfo.SetActive(false);
			sec_NormalFrame.active = true;
			// Zero stars plus the true flag is the form used only for empty slots.
			GameConstant.SetWeaponFrame(sec_weaponFrames[0], sec_weaponFrames[1], sec_weaponFrames[2], 0, true);
		}


        //third Weapon profile
		if (thiEquiped != -1)
		{
            // Re-shows the third slot's info and sprite, which the empty branch may have hidden on
            // an earlier call.
            thiWeaponInfo.SetActive(true);
            weaponSprites[2].SetActive(true);
			Weapon thi = GameRunningData.m_pIns.package.weapons[thiEquiped];
			cp += thi.cp;
            string thi_color = UIMenuControl.singleton.GetWeaponAttribute(thi.Color);
            anim_ThiWeapon.Play(thi_color);
            ResetWeaponAttributePos(anim_ThiWeapon.gameObject, thi.star, 3);

			//Third Weapon's attributes
            rank_ThiWeapon.Text = thi.Level + "";
            for (int i = 0; i < thi.star; ++i)
            {
                rarity_ThiWeapon[i].SetActive(true);
            }
            for (int i = thi.star; i < 5; ++i)
            {
                rarity_ThiWeapon[i].SetActive(false);
            }
			attack_ThiWeapon.Value = (thi.damage / maxAttack);
			firingRate_ThiWeapon.Value = (thi.rate / maxFiringRate);
			capacity_ThiWeapon.Value = (thi.capacity / (float)GameConstant.MaxCapacity);
			thi_NormalFrame.active = false;
			SetWeaponItem(thi, weaponSprites[2], new Vector3(0.5f, 0.5f, 1f));
			GameConstant.SetWeaponFrame(thi_weaponFrames[0], thi_weaponFrames[1], thi_weaponFrames[2], thi.star, false);
            // Overwrites position 2 of currentEquips, so that position must already exist.
            GameRunningData.m_pIns.package.currentEquips[2] = thiEquiped;
		}
		else
		{
            weaponSprites[2].SetActive(false);
			thiWeaponInfo.SetActive(false);
			thi_NormalFrame.active = true;
			GameConstant.SetWeaponFrame(thi_weaponFrames[0], thi_weaponFrames[1], thi_weaponFrames[2], 0, true);
		}

        //Player CP profile
		obj_PlayerCP.SetActiveRecursively(true);
		// Parented to the equipment root and zeroed while the animations start. Afterwards it is
		// reparented to the head, which keeps its world position but makes it move with the head.
		obj_PlayerCP.transform.parent = UIMenu_Equip.singleton.Root_Equipment.transform;
		// Stored so that RefreshEquipCP can redraw the text without summing the slots again.
		GameRunningData.m_pIns.curLeaderShip = cp;
		// For example, 35 CP at a level whose limit is 50 shows "35/50".
		text_PlayerCP.Text = cp + "/" + GameConstant.GetLeaderShip_UpperLimit(GameRunningData.m_pIns.userInfo.level);
		obj_PlayerCP.transform.localPosition = new Vector3(0f, 0f, 0f);

        anim_Equipment_Head.Play();
        anim_Equipment_Main.Play();

        obj_PlayerCP.transform.parent = anim_Equipment_Head.transform;
    }

    /// <summary>
    /// Shows only what curLeaderShip holds at call time, so the value must be updated before this
    /// is called.
    /// </summary>
    public void RefreshEquipCP()
    {
        text_PlayerCP.Text = GameRunningData.m_pIns.curLeaderShip + "/" + GameConstant.GetLeaderShip_UpperLimit(GameRunningData.m_pIns.userInfo.level);
    }

    #endregion


    #region Private Methods
    /// <summary>
    /// Sets only the x coordinate of the slot's animation object, by slot and star count, and keeps
    /// y and z. For example, slot 2 with 3 stars gives x = -108. Slot numbers other than 1 to 3
    /// leave the object where it is.
    /// </summary>
    private void ResetWeaponAttributePos(GameObject _obj, int _star, int _num)
    {
        if (_num == 1)
        {
            if (_star >= 4)
                _obj.transform.localPosition = new Vector3(-112, _obj.transform.localPosition.y, _obj.transform.localPosition.z);
            else if (_star == 3)
                _obj.transform.localPosition = new Vector3(-106, _obj.transform.localPosition.y, _obj.transform.localPosition.z);
            else
                _obj.transform.localPosition = new Vector3(-108, _obj.transform.localPosition.y, _obj.transform.localPosition.z);
        }
        else if (_num == 2)
        {
            if (_star >= 4)
                _obj.transform.localPosition = new Vector3(-113, _obj.transform.localPosition.y, _obj.transform.localPosition.z);
            else if (_star == 3)
                _obj.transform.localPosition = new Vector3(-108, _obj.transform.localPosition.y, _obj.transform.localPosition.z);
            else
                _obj.transform.localPosition = new Vector3(-110, _obj.transform.localPosition.y, _obj.transform.localPosition.z);
        }
        else if (_num == 3)
        {
            if (_star >= 4)
                _obj.transform.localPosition = new Vector3(-116, _obj.transform.localPosition.y, _obj.transform.localPosition.z);
            else if (_star == 3)
                _obj.transform.localPosition = new Vector3(-110, _obj.transform.localPosition.y, _obj.transform.localPosition.z);
            else
                _obj.transform.localPosition = new Vector3(-112, _obj.transform.localPosition.y, _obj.transform.localPosition.z);
        }
    }

    private void SetWeaponItem(Weapon _weapon, GameObject _obj, Vector3 _scale)
    {
        WeaponManager.Instance.InitByWeapon(_weapon, _obj, _scale);
    }

	/// <summary>
	/// Sums CP over currentEquips, read in the order primary, second, third. If the total is over
	/// the limit, it drops the third weapon, and then the second if the total is still over. For
	/// example, with a limit of 50 and CP 30 + 15 + 10 = 55, dropping the third gives 45, so the
	/// second is kept.
	/// </summary>
	private void ConfirmEquipedWeapon()
	{
		int leaderShip = 0;
		// Taken before any removal, so it reflects the original number of equipped weapons.
		int count = GameRunningData.m_pIns.package.currentEquips.Count;
		foreach (int index in GameRunningData.m_pIns.package.currentEquips)
		{
			leaderShip += GameRunningData.m_pIns.package.weapons[index].cp;
		}

        if (leaderShip > GameConstant.GetLeaderShip_UpperLimit(GameRunningData.m_pIns.userInfo.level))
		{
			// A lone weapon over the limit is only logged, never removed.
			if (count <= 1)
			{
				Debug.LogError("Only One Weapon But Equiped Error");
			}
			else if (count == 2)
			{
				// Clears both the slot index and the list entry, so Init_EquipmentPlane treats the
				// slot as empty. With two weapons, no recheck follows.
				GameRunningData.m_pIns.curSecWeaponIndex = -1;
				GameRunningData.m_pIns.package.currentEquips.RemoveAt(1);
			}
			else if (count >= 3)
			{
				GameRunningData.m_pIns.curThiWeaponIndex = -1;
				GameRunningData.m_pIns.package.currentEquips.RemoveAt(2);
				// Total recomputed over the primary and second weapons only.
				leaderShip = 0;
				foreach (int index in GameRunningData.m_pIns.package.currentEquips)
				{
					leaderShip += GameRunningData.m_pIns.package.weapons[index].cp;
				}
                if (leaderShip > GameConstant.GetLeaderShip_UpperLimit(GameRunningData.m_pIns.userInfo.level))
				{
					GameRunningData.m_pIns.curSecWeaponIndex = -1;
					GameRunningData.m_pIns.package.currentEquips.RemoveAt(1);
				}
			}
		}
	}
    #endregion



    #region 
    /// <summary>
    /// Forwards the slot string unchanged to UIMenu_Equip.
    /// </summary>
    private void Invoke_EquipWeapon(string _num) { UIMenu_Equip.singleton.Invoke_EquipWeapon(_num); }

    private void Invole_WeaponInfo(string _num) { UIMenu_Equip.singleton.Invole_WeaponInfo(_num); }

    /// <summary>
    /// A null argument falls back to the head animation object. Unlike Init_EquipmentPlane, this
    /// zeroes localPosition after reparenting, so the display sits at the new parent's origin.
    /// </summary>
    public void SettingCPPos(GameObject _object)
    {
        if (_object == null)
        {
            _object = anim_Equipment_Head.gameObject;
        }
        obj_PlayerCP.transform.parent = _object.transform;
        obj_PlayerCP.transform.localPosition = new Vector3(0f, 0f, 0f);
        obj_PlayerCP.SetActive(true);
    }
    #endregion
}
