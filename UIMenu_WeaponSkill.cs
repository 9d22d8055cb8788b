/*
 * Drives the weapon skill-upgrade menu. The player picks a base weapon from the package, then
 * picks up to as many sacrifice items as there are item slots, and can buy extra success chance
 * with gems. The choice is then handed to WeaponUpgradeSkillManager. The selection lives in
 * selectedWeaponIndex (-1 for none), selectedItemIndexes (package indexes) and usingGemTimes, and
 * DisplayDefaultMainPanel redraws every slot and cost label from that state. DisplayTotalWeapons
 * reuses one shared package scroll list for both picking modes, switching on curWayToWeaponList,
 * while backType records which screen the back button leaves. After the server answers, the
 * manager calls CloseDoorAnim, whose coroutine plays the result animations and then deletes the
 * consumed items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using EasyMotion2D;

public class UIMenu_WeaponSkill : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest instance; WeaponUpgradeSkillManager reaches this menu through it
    /// to start the result sequence.
    /// </summary>
    public static UIMenu_WeaponSkill singleton = null;

    /// <summary>
    /// Receives the upgrade request built from the current selection and runs the coin check, the
    /// confirmation dialog and the server call.
    /// </summary>
    public WeaponUpgradeSkillManager upgradeSkillManager;

    /// <summary>
    /// Slot that shows the chosen base weapon, or an empty card when selectedWeaponIndex is -1.
    /// </summary>
    public SmallWeaponInfo selectedWeaponScript;
    /// <summary>
    /// Slot that previews the base weapon one skill level higher, built by
    /// GetAnotherSuccessUpgradeWeapon; it is left empty when no weapon is chosen or the weapon is
    /// already at its max level.
    /// </summary>
    public SmallWeaponInfo upgradeSkillWeaponScript;

    /// <summary>
    /// -1 means no weapon is chosen; GetSeletedWeapon indexes the package with this value directly,
    /// so callers test for -1 first.
    /// </summary>
    [HideInInspector]
    public int selectedWeaponIndex;

    /// <summary>
    /// Package indexes of the picked sacrifice items, in pick order; position i in this list fills
    /// slot i of selectedItemsScripts.
    /// </summary>
    [HideInInspector]
    public List<int> selectedItemIndexes;

    //the main object
    public GameObject root_DefaultMain;
    public GameObject root_SelectedPackage;
    public GameObject root_SelectedItems;
    /// <summary>
    /// Item slot cards; their count caps how many items CurrentSelectTheItem accepts.
    /// </summary>
    public List<SmallWeaponInfo> selectedItemsScripts;

    //cost 
    public SpriteText costCoins;
    public SpriteText costCoinsBG;
    public SpriteText costTotalGems;
    public SpriteText successProbability;
    public SpriteText successProbabilityBG;
    public SpriteText quickUpgradeGems;

    //animation
    public SpriteAnimation anim_CloseDoor;
    public GameObject obj_CloseDoor;

    /// <summary>
    /// Idle animations on the default panel; they are turned off while the close-door result plays
    /// and turned back on by DisplayDefaultMainPanel.
    /// </summary>
    public List<GameObject> obj_Animations;
    /// <summary>
    /// Shown only once the result sequence finishes, and hidden again whenever the default panel is
    /// drawn.
    /// </summary>
    public GameObject obj_ScreenBtn;

    //tips obj
    public SpriteText tips_NoneSameSkillWeapons;
    public SpriteText tips_Probability;

    /// <summary>
    /// Active from the start of the close-door sequence until the door has shut.
    /// </summary>
    public GameObject obj_Mask;

    //obj_SelectedPanel
    public GameObject obj_SeletedWeaponFrame;
    public GameObject obj_SelectedItemsFrame;
    public GameObject obj_ItemsSureBtn;

    //obj_Default
    public SpriteText obj_TextSkillUP;
    public GameObject obj_ProUpBtn;
    public GameObject obj_SkillUpBtn;

    //state
    private WayToWeaponList curWayToWeaponList = WayToWeaponList.None;
    /// <summary>
    /// Screen the back button leaves from; set by DisplayDefaultMainPanel, Invoke_SelectWeapon and
    /// Invoke_SelectItem, and read in Invoke_Back.
    /// </summary>
    private WeaponSkillBackType backType = WeaponSkillBackType.None;

    /// <summary>
    /// Count of gem purchases for the current attempt. Each purchase adds
    /// GameConstant.SkillUp_ClickGemsFactor to the shown and sent chance and raises the gem cost.
    /// Reset to 0 when either list opens and by ResetData.
    /// </summary>
    private int usingGemTimes = 0;

    /// <summary>
    /// Scroll position to restore the next time the list opens; Vector3.zero means none is saved,
    /// and DisplayTotalWeapons clears it after one use.
    /// </summary>
    private Vector3 weaponListOldPos = Vector3.zero;

    //Constant max number of the weapons in the water area
    private int maxItemCounts = 4;

    void Awake()
    {
        // Starts with no weapon chosen (-1), an empty item list and no gem purchases;
        // obj_ScreenBtn stays hidden until a result sequence ends.
        singleton = this;
        this.selectedWeaponIndex = -1;
        this.selectedItemIndexes = new List<int>();
        this.obj_ScreenBtn.SetActive(false);
        this.curWayToWeaponList = WayToWeaponList.None;
        this.backType = WeaponSkillBackType.None;
        this.weaponListOldPos = Vector3.zero;
        this.usingGemTimes = 0;
    }

    // Use this for initialization
    void Start()
    {
    }

    #region HadBring2GameAlready
    //Enter the menu scene
    public void EnterSkillMenu()
    {
        // Clears any earlier selection before drawing, so each entry into the menu starts with
        // empty slots and zero cost.
        this.ResetData();
        this.DisplayDefaultMainPanel();
        this.obj_CloseDoor.SetActive(false);
        this.obj_Mask.SetActive(false);
        //MenuTutorialLogic
        if (MenuTutorialLogic.singleton.IsBeginningWeaponSkillTutorial())
        {
            // During the skill-up tutorial, entering the menu also starts the select-weapon
            // guidance and highlights that button.
            GameTutorialManager.singleton.SkillUp_IntroduceSelectWeapon();
            UIMenu_Tutorial.singleton.Equip_WeaponSkill_SelectedWeaponBtn();
        }

    }

    //the default panel display
    public void DisplayDefaultMainPanel()
    {
        // Back from this panel leaves the skill menu altogether, as the Default case in
        // Invoke_Back shows.
        this.backType = WeaponSkillBackType.Default;
        //hide the useless objects
        this.HideAllObjects();

        this.root_DefaultMain.SetActive(true);
        this.obj_ScreenBtn.SetActive(false);
        foreach (GameObject obj in this.obj_Animations)
        {
            obj.SetActive(true);
        }

        if (this.selectedWeaponIndex != -1)
        {
            // Reads the live package entry, so the next redraw shows any change an upgrade made to
            // it.
            Weapon weapon = GameRunningData.m_pIns.package.weapons[this.selectedWeaponIndex];
            this.selectedWeaponScript.InitWeaponDetailInfo(weapon);
            // A weapon already at maxSkilllevel has no next level to preview, so the preview slot
            // is emptied instead of calling GetAnotherSuccessUpgradeWeapon.
            if (weapon.SkillLevel >= weapon.maxSkilllevel)
            {
                this.upgradeSkillWeaponScript.InitNullDetailInfo();
            }
            else
            {
                this.upgradeSkillWeaponScript.InitWeaponDetailInfo(this.GetAnotherSuccessUpgradeWeapon());
            }
            // Slots are emptied first and then refilled in pick order, so a removed item leaves no
            // stale card; with 2 picks, slots 0 and 1 show them and the rest stay empty.
            foreach (SmallWeaponInfo selectedScript in this.selectedItemsScripts)
            {
                selectedScript.InitNullDetailInfo();
            }
            if (this.selectedItemIndexes.Count > 0)
            {
                for (int i = 0; i < this.selectedItemIndexes.Count; i++)
                {
                    Weapon _weapon = GameRunningData.m_pIns.package.weapons[this.selectedItemIndexes[i]];
                    this.selectedItemsScripts[i].InitWeaponDetailInfo(_weapon);
                }
            }
        }
        else
        {
            this.selectedWeaponScript.InitNullDetailInfo();
            this.upgradeSkillWeaponScript.InitNullDetailInfo();
        }

        // Also runs in the no-weapon branch, where the item slots would otherwise keep their old
        // cards.
        if (this.selectedItemIndexes.Count <= 0)
        {
            foreach (SmallWeaponInfo selectedScript in this.selectedItemsScripts)
            {
                selectedScript.InitNullDetailInfo();
            }
        }
        // Chance and cost labels depend on the selection just drawn, so they are refreshed on
        // every redraw.
        this.RefreshUpgradeSkillData();
    }

    //display the weapon list
    private void DisplayTotalWeapons()
    {
        //hide the useless objects
        this.HideAllObjects();
        // Tutorial progress decides whether the list is forced into the guided layout below.
        int npowerful = GameRunningData.m_pIns.userInfo.tutorialProgress;
        // Base mode lists weapons to upgrade; Item mode lists only sacrifices that share the base
        // weapon's skill.
        if (this.curWayToWeaponList == WayToWeaponList.Equip_WeaponSkill_Base)
        {
            this.root_SelectedPackage.SetActive(true);
            ScrollListManager.instance.UpdatePackageWeaponElements(this.curWayToWeaponList);

            if (npowerful == GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode)
            {
                GameTutorialManager.singleton.ClosePlotStoryFrame();
                // During the tutorial, the weapon whose ID starts with the first four characters
                // of the tutorial gift ID is moved to the top and highlighted. The list is also
                // stopped from scrolling, so the guided tap lands on that weapon.
                ScrollListManager.instance.OneWeaponSetToHead(GameConstant.Tutorial_UpgradeSkill_GiveID.Substring(0, 4), ScrollListManager.instance.packageList);
                UIMenu_Tutorial.singleton.Bright_FIrstWeapon_Package();
                ScrollListManager.instance.packageList.SettingScrolListStop();
            }
            else
            {
                //hide the new button
                ScrollListManager.instance.HideAllExpCard();
                // Outside the tutorial, equipped weapons are moved to the head of the list.
                ScrollListManager.instance.EquipedWeaponAtHead(ScrollListManager.instance.packageList);


            }

        }
        else if (this.curWayToWeaponList == WayToWeaponList.Equip_WeaponSkill_Item)
        {
            this.root_SelectedItems.SetActive(true);
            // Shows the pick count over four as a percentage, e.g. 3 picks gives 75%;
            // CurrentSelectTheItem later overwrites it with the summed chance.
            this.tips_Probability.Text = ((float)this.selectedItemIndexes.Count / 4f * 100f) + "%";
            ScrollListManager.instance.UpdatePackageWeaponElements(this.curWayToWeaponList);
            // Filters the list to weapons sharing the selected weapon's skill; the result of
            // SameSkillWeaponAtHead then drives the same-skill tip.
            ScrollListManager.instance.OnlyLeaveSameSkillWeapons(selectedWeaponIndex, this.GetSeletedWeapon());
            bool isSame = ScrollListManager.instance.SameSkillWeaponAtHead(ScrollListManager.instance.packageList, this.GetSeletedWeapon());
            // Re-marks the already picked items after the list is rebuilt, so returning to this
            // screen keeps their marks.
            this.SettingItemsState();
            this.DoSameSkillWeapon(isSame);



            //tech node
            if (npowerful == GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode)
            {
                GameTutorialManager.singleton.ClosePlotStoryFrame();
                UIMenu_Tutorial.singleton.Bright_FIrstWeapon_Package();
                ScrollListManager.instance.packageList.SettingScrolListStop();
            }
        }

        //list
        if (this.weaponListOldPos != Vector3.zero)
        {
            // A saved scroll position is used once and then cleared, so later openings start from
            // the default position.
            ScrollListManager.instance.ShowPackageList(ScrollListManager.instance.packageList, this.weaponListOldPos);
            this.weaponListOldPos = Vector3.zero;
        }
        else
        {
            ScrollListManager.instance.ShowPackageList(ScrollListManager.instance.packageList);
        }

        // Scroll buttons appear only when more than four weapons are listed and the tutorial is
        // not running, which keeps the tutorial list fixed.
        if (ScrollListManager.instance.packageList.spirits.Count > 4 && npowerful != GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode)
        {
            UIMenuControl.singleton.normalWeaponSrollList.ShowWeaponScrollBtn();
        }
        else
        {
            UIMenuControl.singleton.normalWeaponSrollList.HideWeaponScrollBtn();
        }
    }

    //Button Event
    public void CurrentSelectedUpgradeWeapon(string _index)
    {
        // The button passes the package index as a string.
        Weapon _weapon = GameRunningData.m_pIns.package.weapons[int.Parse(_index)];
        // Weapons below two stars have no skill and are rejected with a dialog, as are weapons
        // already at max level; neither case changes the selection.
        if (_weapon.star < 2)
        {
            DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_NoneSkill, null);
            return;
        }

        if (_weapon.SkillLevel >= _weapon.maxSkilllevel)
        {
            DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_MaxSkillLevel, null);
            return;
        }

        // Item picks were already cleared when Invoke_SelectWeapon opened this list, so the redraw
        // shows the new weapon with empty item slots.
        this.selectedWeaponIndex = int.Parse(_index);
        this.DisplayDefaultMainPanel();
        //TechNode
        int npowerful = GameRunningData.m_pIns.userInfo.tutorialProgress;
        // In the tutorial, the next step points at the select-items button.
        if (npowerful == GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode)
        {

            UIMenu_Tutorial.singleton.Equip_WeaponSkill_SelectedItemsBtn();

            GameTutorialManager.singleton.SkillUp_IntroduceSelectItem();
        }



    }

    public void CurrentSelectTheItem(string _index)
    {
        // The same string serves as the package index and as the key of the list element, so list
        // keys must match package indexes.
        int itemIndex = int.Parse(_index);
        WeaponSpirit spirit = (WeaponSpirit)ScrollListManager.instance.packageList.GetItem(_index);
        Package package = GameRunningData.m_pIns.package;
        // Tapping a picked item unpicks it; removal is allowed even at the cap or at 100%.
        if (this.selectedItemIndexes.Contains(itemIndex))
        {
            this.selectedItemIndexes.Remove(itemIndex);
        }
        else
        {
            // No more picks than there are item slots; an extra tap is ignored without a dialog.
            if (this.selectedItemIndexes.Count >= this.selectedItemsScripts.Count)
            {
                return;
            }
            // Further picks are refused once the already picked items sum to 100% or more. The
            // check uses the sum before this item is added, so the last accepted pick can push the
            // total past 100.
            if (GetSkillUpProbability() >= 100)
            {
                DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_MaxSkillWeapon, null);
                tips_Probability.Text = GetSkillUpProbability().ToString() + "%";
                return;
            }
            this.selectedItemIndexes.Add(itemIndex);
        }

        // Shows only the items' summed chance; gem purchases are not part of this label.
        tips_Probability.Text = GetSkillUpProbability().ToString() + "%";

        // Runs on both the add and the remove path, after the list has changed.
        spirit.SetWeaponMakeup();

        if (GameRunningData.m_pIns.userInfo.tutorialProgress == GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode)
        {
            UIMenu_Tutorial.singleton.Equip_WeaponSKill_ItemsSureBtn();
        }



    }

    //refresh all of the make ups by this.selectedItemIndexes
    private void SettingItemsState()
    {
        // Used after the list is rebuilt; each picked index is looked up as a list key.
        foreach (int itemIndex in this.selectedItemIndexes)
        {
            WeaponSpirit spirit = (WeaponSpirit)ScrollListManager.instance.packageList.GetItem(itemIndex.ToString());
            spirit.SetWeaponMakeup();
        }
    }

    #endregion

    #region Animation

    //Button Event Animation
    //close the door anim
    public void CloseDoorAnim(bool _isSkillUpSuccess, Weapon _oldWeapon)
    {
        // The mask goes up before the coroutine starts, and the coroutine lowers it once the door
        // animation ends.
        this.obj_Mask.SetActive(true);
        StartCoroutine(DisplayWeaponSkillInfo(_isSkillUpSuccess, _oldWeapon));
    }

    public IEnumerator DisplayWeaponSkillInfo(bool _isSkillUpSuccess, Weapon _oldWeapon)
    {
        // Idle animations and item cards are cleared before the door closes;
        // DisplayDefaultMainPanel restores them later.
        foreach (GameObject obj in this.obj_Animations)
        {
            obj.SetActive(false);
        }
        foreach (SmallWeaponInfo info in this.selectedItemsScripts)
        {
            info.InitNullDetailInfo();
        }
        this.anim_CloseDoor.Play();
        SoundController.m_pIns.PlaySoundByNameSolo("CloseDoor");

        // Waits for the end time of the CloseDoor2 state, so the detail panel appears only after
        // the door has shut.
        yield return new WaitForSeconds(this.anim_CloseDoor.animationStates["CloseDoor2"].endTime);

        this.obj_CloseDoor.SetActive(true);
        this.obj_Mask.SetActive(false);
        // The detail panel shows the snapshot weapon from before the request. Its lower part is
        // hidden and its upper part raised to y 80, which Invoke_CloseDetailInfo resets to 0.
        UIMenuControl.singleton.DisplayDetailWeaponInfo(_oldWeapon);
        UIMenuControl.singleton.WeaponInfoPlane_DownCom.SetActive(false);
        UIMenu_DetailWeaponInfo.singleton.HideWeaponLock();
        UIMenuControl.singleton.WeaponInfoPlane_UpCom.transform.localPosition = new Vector3(UIMenuControl.singleton.WeaponInfoPlane_UpCom.transform.localPosition.x, 80, 0);
        // One-second pause before the success or failure animation.
        yield return new WaitForSeconds(1f);
        if (_isSkillUpSuccess)
        {
            UIMenu_DetailWeaponInfo.singleton.skillLvup.Play("Skills success-Animation ");
            SoundController.m_pIns.PlaySoundByName("EnhancedSuccess");
            yield return new WaitForSeconds(UIMenu_DetailWeaponInfo.singleton.skillLvup.animationStates["Skills success-Animation "].endTime);

            // AfterSkillUpInfo gets both the snapshot taken before the request and the current
            // package weapon, so it can compare the two.
            UIMenu_DetailWeaponInfo.singleton.AfterSkillUpInfo(_oldWeapon, this.GetSeletedWeapon());
            // Items are removed on both outcomes, but only success also saves the base weapon to
            // the profile. The selection fields are read here, after the waits, so they must not
            // change while the sequence runs.
            AfterClickUpgradeSkillBtn(this.selectedWeaponIndex, this.selectedItemIndexes, true);
        }
        else
        {
            UIMenu_DetailWeaponInfo.singleton.skillLvup.Play("Skills failure-Animation");
            SoundController.m_pIns.PlaySoundByNameSolo("fail");
            yield return new WaitForSeconds(UIMenu_DetailWeaponInfo.singleton.skillLvup.animationStates["Skills failure-Animation"].endTime);
            AfterClickUpgradeSkillBtn(this.selectedWeaponIndex, this.selectedItemIndexes, false);
        }
        //Tutorial
        if (GameRunningData.m_pIns.userInfo.tutorialProgress == GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode)
        {
            GameTutorialManager.singleton.SkillUp_EndTutorial();
            // Progress is advanced locally; the manager's server callback has already posted the
            // same end node.
            GameRunningData.m_pIns.userInfo.tutorialProgress = GameConstant.Tutorial_UpgradeSkill_EndTeachNode;
        }

        yield return new WaitForSeconds(.5f);
        // The screen button appears only after a further half second, which ends the sequence.
        this.obj_ScreenBtn.SetActive(true);
    }

    #endregion

    #region Additional Method
    //hide all objects
    private void HideAllObjects()
    {
        this.root_DefaultMain.SetActive(false);
        this.root_SelectedPackage.SetActive(false);
        this.root_SelectedItems.SetActive(false);
        // Also hides the shared package list and its scroll buttons, so each display method starts
        // from a blank screen.
        ScrollListManager.instance.HidePackageList(ScrollListManager.instance.packageList);
        UIMenuControl.singleton.normalWeaponSrollList.HideWeaponScrollBtn();
    }

    //refresh the probability and cost display
    public void RefreshUpgradeSkillData()
    {
        // The chance label shows only when items are picked or gems are bought; otherwise it is
        // hidden.
        if (this.selectedItemIndexes.Count > 0 || this.usingGemTimes > 0)
        {
            this.successProbability.gameObject.SetActive(true);
            this.successProbabilityBG.Text = GlobalText.Equip_WeaponSkill_SunccessProbability;
            // The sum is computed before "%" is appended: summed item chance plus usingGemTimes
            // times SkillUp_ClickGemsFactor. With items summing to 40 and no gem purchase, the
            // label reads 40%.
            this.successProbability.Text = GetSkillUpProbability() + usingGemTimes * GameConstant.SkillUp_ClickGemsFactor + "%";
        }
        else
        {
            this.successProbability.gameObject.SetActive(false);
        }

        this.DisplaySkillupTotalCost();


    }

    //Get the probability
    public float GetSkillUpProbability()
    {
        // Sums SkillUp_NormalProbability over every picked item against the base weapon, and an
        // empty list gives 0. When items are present a base weapon must be selected, because
        // GetSeletedWeapon is called once per item.
        float pRet = 0f;
        Package package = GameRunningData.m_pIns.package;
        foreach (int itemIndex in this.selectedItemIndexes)
        {
            pRet += GameConstant.SkillUp_NormalProbability(this.GetSeletedWeapon(), package.weapons[itemIndex]);
        }
        return pRet;
    }

    //Get the seleted weapon
    public Weapon GetSeletedWeapon()
    {
        // No -1 check here; callers guard against it.
        return GameRunningData.m_pIns.package.weapons[this.selectedWeaponIndex];
    }

    //Get an another weapon that the skill level is up to 1
    public Weapon GetAnotherSuccessUpgradeWeapon()
    {
        Weapon oldWeapon = this.GetSeletedWeapon();
        int pType;
        // Builds the next-level ID by dropping the last two characters of the identifier and
        // appending the next level as two digits: level 3 gives ...04 and level 9 gives ...10.
        string weaponid = oldWeapon.GetWeaponIdentifier().Substring(0, oldWeapon.GetWeaponIdentifier().Length - 2)
            + (oldWeapon.SkillLevel >= 9 ? (oldWeapon.SkillLevel + 1) + "" : "0" + (oldWeapon.SkillLevel + 1));
        Weapon _after = WeaponFactory.Instance().CreateWeapon(weaponid);
        // Skill info is created for the new weapon, so the preview shows the next-level skill.
        _after.skillinfo = WeaponSkillCreater.CreateSkillByWeapon(_after, 0, false, out pType).info;
        return _after;
    }
    #endregion

    #region Differ From Happy Sword

    /// <summary>
    /// Resets the selection and mode but not backType, which the display method called afterwards
    /// sets.
    /// </summary>
    private void ResetData()
    {
        this.curWayToWeaponList = WayToWeaponList.None;
        this.selectedWeaponIndex = -1;
        this.selectedItemIndexes.Clear();
        this.usingGemTimes = 0;
    }

    //tip show whether there are same type of weapon in package
    public void DoSameSkillWeapon(bool _isSame)
    {
        // The tip is blanked when a same-skill weapon heads the list and shows the warning
        // otherwise.
        if (_isSame)
        {
            this.tips_NoneSameSkillWeapons.Text = string.Empty;
        }
        else
        {
            this.tips_NoneSameSkillWeapons.Text = GlobalText.Equip_WeaponSKill_NoneSameWeapon;
        }
    }
    #endregion

    #region ButtonEvent

    //Button Event

    //Default Panel

    //Invoke the select weapon panel
    private void Invoke_SelectWeapon()
    {
        // Opening the weapon list resets gem purchases and, after the list is drawn, the item
        // picks, because items are chosen against a specific base weapon.
        this.curWayToWeaponList = WayToWeaponList.Equip_WeaponSkill_Base;
        this.usingGemTimes = 0;
        this.backType = WeaponSkillBackType.SelectWeapon;
        SoundController.m_pIns.PlaySoundByName("SelectCard");
        this.DisplayTotalWeapons();
        this.selectedItemIndexes.Clear();
    }

    //Invoke the select item panel
    private void Invoke_SelectItem()
    {
        SoundController.m_pIns.PlaySoundByName("SelectCard");
        //check whether the weapon is selected
        if (this.selectedWeaponIndex == -1)
        {
            // Items can only be picked against a selected, non-maxed weapon; either failing case
            // stops with a dialog before the mode changes.
            DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_TipNoWeapons, null);
            return;
        }

        if (this.GetSeletedWeapon().SkillLevel >= this.GetSeletedWeapon().maxSkilllevel)
        {
            DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_MaxSkillLevel, null);
            return;
        }

        this.backType = WeaponSkillBackType.SelectItem;
        this.curWayToWeaponList = WayToWeaponList.Equip_WeaponSkill_Item;
        this.usingGemTimes = 0;
        this.DisplayTotalWeapons();
    }

    //Invoke skill up
    private void INvoke_SkillUp_Normal()
    {
        SoundController.m_pIns.PlaySoundByName("Select");
        // Passes the total chance (items plus gem purchases) and the purchase count; the manager
        // then checks coins and asks for confirmation.
        this.upgradeSkillManager.ClickBtnEvent(this.selectedWeaponIndex, this.selectedItemIndexes, this.GetSkillUpProbability() + this.usingGemTimes * GameConstant.SkillUp_ClickGemsFactor, this.usingGemTimes);
    }

    //Invoke use gems button
    private void INvoke_SkillUp_Gem()
    {
        SoundController.m_pIns.PlaySoundByName("Update-Skill");
        if (this.selectedWeaponIndex == -1)
        {
            DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_TipNoWeapons, null);
            return;
        }
        if (this.GetSeletedWeapon().SkillLevel >= this.GetSeletedWeapon().maxSkilllevel)
        {
            DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_MaxSkillLevel, null);
            return;
        }

        // The count is raised first so SkillUp_NeedGems prices this purchase. It is lowered again
        // on either refusal below, so a rejected tap leaves the state unchanged.
        this.usingGemTimes++;

        int t = 0;
        int gems = GameConstant.SkillUp_NeedGems(this.GetSeletedWeapon().SkillLevel, usingGemTimes, ref t);

        // Uses the count from before this purchase: if items plus earlier purchases already reach
        // 100%, another purchase is refused.
        if (this.GetSkillUpProbability() + (this.usingGemTimes - 1) * GameConstant.SkillUp_ClickGemsFactor >= 100f)
        {
            this.usingGemTimes--;
            DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_MaxSkillWeapon, null);
            this.RefreshUpgradeSkillData();
            return;
        }

        // gems is the total for all purchases so far, the same figure the manager later deducts,
        // so the player's balance is compared against the whole attempt's gem cost.
        if (GameRunningData.m_pIns.userInfo.gem < gems)
        {
            this.usingGemTimes--;
            // The dialog's OK action opens the gem shop.
            DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Result_LackGem_Content, () => { ShopController.instance.ShowShopPanel(); }, null);
            return;
        }
        this.RefreshUpgradeSkillData();
        //tutorail
        if (GameRunningData.m_pIns.userInfo.tutorialProgress == GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode)
        {
            UIMenu_Tutorial.singleton.Equip_WeaponSkill_SecondProUpText();
            GameTutorialManager.singleton.SkillUP_ProUP_Second();
        }
    }

    //Invoke show the detail 
    private void Invoke_DetailInfo()
    {

    }

    //Invoke the back to menu panel
    private void Invoke_SureBackToDefaultPanel()
    {
        this.DisplayDefaultMainPanel();
    }

    //invoke after skill up
    private void Invoke_AfterSkillUp()
    {
        this.ResetData();
        this.DisplayDefaultMainPanel();
    }

    //Invoke lock flag 
    private void Invoke_SureItemsSelected()
    {
        SoundController.m_pIns.PlaySoundByName("Select");
        //Set the seleted items to the water area
        //check the locked
        try
        {
            // Each picked item is checked for being locked or equipped; either case stops with a
            // dialog and keeps the item screen open.
            Package pp = GameRunningData.m_pIns.package;
            foreach (int itemIndex in this.selectedItemIndexes)
            {
                if (pp.weapons[itemIndex].locked == 1)
                {
                    DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_HasLockedWeapon, null);
                    return;
                }
                //check whether the seleted package weapon is equipped 
                List<int> list = GameRunningData.m_pIns.package.currentEquips;
                foreach (int temp in list)
                {
                    if (temp.Equals(itemIndex))
                    {
                        DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Equip_WeaponSkill_HasLockedWeapon, null);
                        return;
                    }
                }

            }
        }
        catch
        {
            // An exception during the checks is logged, and the flow still goes on to the default
            // panel.
            Debug.LogError("Argument Out Of Index!");
        }

        // The picked items stay selected and now fill the slots on the default panel.
        this.DisplayDefaultMainPanel();
        //tutorail
        if (GameRunningData.m_pIns.userInfo.tutorialProgress == GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode)
        {
            UIMenu_Tutorial.singleton.Equip_WeaponSkill_FirstProUpText();
            GameTutorialManager.singleton.SkillUp_IntroduceProUp_First();

        }
    }

    //back to the back panel
    private void Invoke_Back()
    {
        SoundController.m_pIns.PlaySoundByName("Back");
        // Each back step goes one level up: from the default panel to the equip screen, and from
        // either list back to the default panel. Leaving the item list also drops its picks.
        switch (this.backType)
        {
            case WeaponSkillBackType.Default:
                UIMenu_Equip.singleton.CommenChangeState(EquipUIState.Equip);
                break;
            case WeaponSkillBackType.SelectWeapon:
                this.DisplayDefaultMainPanel();
                break;
            case WeaponSkillBackType.SelectItem:
                this.selectedItemIndexes.Clear();
                this.DisplayDefaultMainPanel();
                break;
            case WeaponSkillBackType.DetailInfo:
                this.DisplayDefaultMainPanel();
                break;
        }
    }

    //close the detail info panel 
    private void Invoke_CloseDetailInfo()
    {
        // Clears the items and gem purchases but keeps the base weapon, so another attempt can
        // start on it; the raised upper panel is put back to y 0.
        this.selectedItemIndexes.Clear();
        this.usingGemTimes = 0;
        UIMenuControl.singleton.WeaponInfoPlane.SetActive(false);
        UIMenuControl.singleton.WeaponInfoPlane_UpCom.transform.localPosition = new Vector3(0f, 0, 0f);
        this.obj_CloseDoor.SetActive(false);

        this.DisplayDefaultMainPanel();
    }
    #endregion

    #region After Skill Up

    //save the upgraded weapon, remove the consumed items and log the event
    public void AfterClickUpgradeSkillBtn(int _selectedWeaponIndex, List<int> _items, bool _isSuccess)
    {
        // Read before any deletion, so the logged name and level refer to the base weapon.
        Weapon weapon = GameRunningData.m_pIns.package.weapons[_selectedWeaponIndex];
        if (_isSuccess)
        {
            ProfileManager.GetSingleton().UpdateWeapon(_selectedWeaponIndex, GameRunningData.m_pIns.package.weapons[_selectedWeaponIndex]);
        }

        // Item indexes become the list's string keys, are removed from the scroll list, and are
        // then deleted one by one from the profile.
        string[] itemIds = new string[_items.Count];
        for (int i = 0; i < _items.Count; i++)
        {
            itemIds[i] = _items[i].ToString();
        }
        ScrollListManager.instance.RemoveWeapon(itemIds);

        foreach (int item in _items)
        {
            ProfileManager.GetSingleton().DeleteWeapon(item);
        }

        // Both analytics agents receive the base weapon's name and its current skill level.
        Dictionary<string, string> eventParams = new Dictionary<string, string>();
        eventParams.Add("WeaponName", weapon.name);
        eventParams.Add("SkillLv", string.Empty + weapon.SkillLevel);
        FlurryAgent.logEvent("SkillUpgradeSuccess", eventParams);
        MobclickAgent.onEvent("SkillUpgradeSuccess", eventParams);
    }

    //show the coins and gems needed for the skill up
    private void DisplaySkillupTotalCost()
    {
        // Coin cost depends only on the base weapon's skill level; with no weapon chosen, every
        // cost label shows 0.
        if (this.selectedWeaponIndex == -1)
        {
            this.costCoins.Text = "0";
        }
        else
        {
            this.costCoins.Text = GameConstant.SkillUp_NeedCoins(this.GetSeletedWeapon().SkillLevel) + "";
        }
        this.costCoinsBG.Text = GlobalText.Equip_WeaponSkill_CostCoins;
        this.costTotalGems.Text = "0";
        this.quickUpgradeGems.Text = "0";

        if (this.selectedWeaponIndex != -1)
        {
            int quickGems = 0;
            // SkillUp_NeedGems returns the gem total for usingGemTimes purchases and writes a
            // second figure through the ref argument, which is shown as the quick-upgrade cost.
            this.costTotalGems.Text = GameConstant.SkillUp_NeedGems(this.GetSeletedWeapon().SkillLevel, this.usingGemTimes, ref quickGems) + "";
            this.quickUpgradeGems.Text = quickGems + "";
        }
    }
    #endregion
}
