/*
 * Drives the player's weapon bar. It keeps an index into the equipped weapons, switches the active
 * weapon object, and shows the matching hand icon, color picture and left and right switch
 * buttons. PreInit loads the equipped list first, then refreshes colors and icons. On sub-stage 0
 * it also blanks the switch buttons and turns on auto shoot. The next and previous handlers wrap
 * the index around the list and go through ChangeWeapon, which stops this behaviour's coroutines
 * and hides the reload UI before swapping. It also plays buff animations by number, and it slows
 * time for a skill release, restoring it after a short scheduled call.
 */
using UnityEngine;
using EasyMotion2D;

public class Character_Player : CharacterBase
{
	public 	GameObject Pic_Blue;
	public 	GameObject Pic_Red;
	public 	GameObject Pic_Green;
	public 	GameObject LeftBtn_red;
	public 	GameObject LeftBtn_blue;
	public 	GameObject LeftBtn_green;
	public 	GameObject RightBtn_red;
	public 	GameObject RightBtn_blue;
	public 	GameObject RightBtn_green;
	public 	SpriteAnimation release;
	public 	GameObject mask;
	public  GameObject[] Pic_Icons;
	
	private void PreInit()
	{
        // The equipped list is loaded before the refresh calls below, because they index into it.
        currentEquipWeapons = weaponManager.InitEquipedWeapon();  
    	InitInBase();
		FreshWeaponIconColor();
	    FreshWeaponIcon();
		CheckState();
		
        mask.SetActive(false);
        reloadText.gameObject.SetActive(false);
        isButtonDown = false;
        // Shows the bullets left and the capacity side by side, e.g. "12" and "/30".
        Text_CurrentCap.Text = "" + currentWeapon.leftBullet;
		Text_MaxCap.Text = "/" + currentWeapon.weapon.capacity;
	}
	
	private void CheckState()
	{
		// On sub-stage 0, each of the six switch buttons gets an empty methodToInvoke, and every
		// equipped weapon is set to auto shoot.
		if (GameRunningData.m_pIns.currentSubStage == 0)
        {
            LeftBtn_red.GetComponent<UIButton>().methodToInvoke = string.Empty;
            LeftBtn_blue.GetComponent<UIButton>().methodToInvoke = string.Empty;
            LeftBtn_green.GetComponent<UIButton>().methodToInvoke = string.Empty;
            RightBtn_red.GetComponent<UIButton>().methodToInvoke = string.Empty;
            RightBtn_blue.GetComponent<UIButton>().methodToInvoke = string.Empty;
            RightBtn_green.GetComponent<UIButton>().methodToInvoke = string.Empty;

            foreach (WeaponBattle wp in currentEquipWeapons)
            {
                wp.isAutoShoot = true;
            }
        }
	}
	
    // change weapon
    // fresh icon to the next weapon

    private void ChangeWeapon()
    {
        // Passes the reload progress to the outgoing weapon before StopAllCoroutines cancels
        // whatever this behaviour was running and the reload UI is hidden.
        currentWeapon.TurnBackGround(reloadProgress);
		
        StopAllCoroutines();
        reloadText.gameObject.SetActive(false);
        Obj_ProgressBG.SetActive(false);
        Obj_ProgressBar.SetActive(false);

        SoundController.m_pIns.PlaySoundByName("WeaponSwitch");
        currentWeapon = currentEquipWeapons[equipIndex];
        currentEquipName = currentWeapon.weapon.WeaponName.ToString();
        // Deactivates every non-null equipped slot, so that only the newly chosen weapon is active
        // after the next line.
        for (int i = 0; i < currentEquipWeaponNumber; i++)
        {
            if (currentEquipWeapons[i] != null)
                currentEquipWeapons[i].gameObject.SetActive(false);
        }
        currentWeapon.gameObject.SetActive(true);
        // The last slot of Component_Charactor is overwritten with the active weapon's object.
        Component_Charactor[Component_Charactor.Length - 1] = currentWeapon.gameObject;
		FreshWeaponIconColor();
        FreshWeaponIcon();
        currentWeapon.CheckReload();
        // The bullet text is written after CheckReload has run on the new weapon.
        Text_CurrentCap.Text = "" + currentWeapon.leftBullet;
		Text_MaxCap.Text = "/" + currentWeapon.weapon.capacity;
    }

    //fresh the weapon icon in the hand
    private void FreshWeaponIcon()
    {
        // An icon is shown only when its GameObject name equals currentEquipName, the weapon's
        // name as a string; every other icon is hidden.
        for (int i = 0; i < Pic_Icons.Length; i++)
        {
            if (Pic_Icons[i].transform.name != currentEquipName)
            {
                Pic_Icons[i].SetActive(false);
            }
            else
            {
                Pic_Icons[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Fresh the weapon color in hand & changeweapon btn color
    /// </summary>
    private void FreshWeaponIconColor()
    {
        // Neighbours wrap around the list. With 3 weapons and equipIndex 0, tempLeft becomes 2 and
        // tempRight becomes 1; with equipIndex 2, tempRight wraps to 0.
        int tempLeft = equipIndex - 1;
        if (tempLeft < 0)
        {
            tempLeft = currentEquipWeaponNumber - 1;
        }

        int tempRight = equipIndex + 1;
        if (tempRight >= currentEquipWeaponNumber)
        {
            tempRight = 0;
        }

        WEAPON_COLOR _color = currentEquipWeapons[tempLeft].weapon.Color;
        WEAPON_COLOR _color2 = currentEquipWeapons[tempRight].weapon.Color;

        // All nine color objects are cleared first, so only the ones chosen below end up visible.
        Pic_Blue.SetActive(false);
        Pic_Red.SetActive(false);
        Pic_Green.SetActive(false);
        LeftBtn_red.SetActive(false);
        LeftBtn_blue.SetActive(false);
        LeftBtn_green.SetActive(false);
        RightBtn_red.SetActive(false);
        RightBtn_blue.SetActive(false);
        RightBtn_green.SetActive(false);
        if (currentWeapon.weapon.Color == WEAPON_COLOR.BLUE)
        {
            Pic_Blue.SetActive(true);
        }
        else if (currentWeapon.weapon.Color == WEAPON_COLOR.RED)
        {
            Pic_Red.SetActive(true);
        }
        else if (currentWeapon.weapon.Color == WEAPON_COLOR.GREEN)
        {
            Pic_Green.SetActive(true);
        }

        // With one weapon, both neighbour indexes resolve to 0, the weapon itself, so both switch
        // buttons stay hidden.
        if (currentEquipWeaponNumber == 1)
            return;

        switch (_color)
        {
            case WEAPON_COLOR.RED:

                LeftBtn_red.SetActive(true);
                break;
            case WEAPON_COLOR.BLUE:
                LeftBtn_blue.SetActive(true);
                break;
            case WEAPON_COLOR.GREEN:
                LeftBtn_green.SetActive(true);
                break;
        }

        switch (_color2)
        {
            case WEAPON_COLOR.RED:
                RightBtn_red.SetActive(true);
                break;
            case WEAPON_COLOR.BLUE:
                RightBtn_blue.SetActive(true);
                break;
            case WEAPON_COLOR.GREEN:
                RightBtn_green.SetActive(true);
                break;
        }
    }

    public void Invoke_NextWeapon()
    {
		// The tutorial is told about the switch at sub-stage 2 with progress 9. This runs before
		// the pause check, so it is reported even while paused.
		if (GameRunningData.m_pIns.currentSubStage == 2 && GameRunningData.m_pIns.userInfo.tutorialProgress == 9)
        {
            UIBattle_Tutorial.instance.ChangeWeaponEnd();
        }
        if (GameRunningData.m_pIns.isPause)
        {
            return;
        }
        // Wraps forward: with 3 weapons, index 2 goes to 0.
        equipIndex = equipIndex + 1 >= currentEquipWeaponNumber ? 0 : equipIndex + 1;
        ChangeWeapon();
    }

    public void Invoke_PreviousWeapon()
    {
        if (GameRunningData.m_pIns.isPause)
        {
            return;
        }
        // Wraps backward: with 3 weapons, index 0 goes to 2.
        equipIndex = equipIndex - 1 < 0 ? currentEquipWeaponNumber - 1 : equipIndex - 1;
        ChangeWeapon();
    }

    public void PlayBuffAnimation(int _index)
    {
        // Indexes 1, 2 and 3 pick fire, ice and thunder; any other value only stops the buff
        // animation.
        buffAnimation.StopAll();
        switch (_index)
        {
            case 1:
                buffAnimation.Play("ReleaseSkill_Fire");
                break;
            case 2:
                buffAnimation.Play("ReleaseSkill_Ice");          
                break;
            case 3:
                buffAnimation.Play("ReleaseSkill_Thunder");
                break;
        }    
    }

    public void ReleaseSkill(bool isShowAnim)
    {        
        // Slows the game to 0.2x. Invoke delays run in scaled time, so the 0.2 s delay takes about
        // 1 s of real time and the 0.05 s delay about 0.25 s.
        Time.timeScale = 0.2f;
        mask.SetActive(true);
        if (isShowAnim)
        {
            release.StopAll();
            release.Play("ReleaseAnim");
            Invoke("EndReleaseSkill", 0.2f);
        }
        else
        {
            Invoke("EndReleaseSkill", 0.05f);
        }
    }

    private void EndReleaseSkill()
    {
        // Restores normal speed and hides the mask shown by ReleaseSkill.
        Time.timeScale = 1;
        mask.SetActive(false);
    }
}
