/*
 * Runs a step-by-step menu tutorial: most public methods are one step that shows the overlay,
 * moves a guide arrow to a fixed local position, and raises one control's local z to a highlight
 * depth while setting the control raised by the step before back to its resting z. Two masks share
 * the work: generalMask for ordinary steps, and listMask, which SetListMaskPos reparents onto a
 * scroll-list entry and RestoreListMask moves back under obj_Tutorial. Steps reach other screens
 * through their static singletons and ScrollListManager.instance, so those objects must exist
 * before a step touches them. Steps are meant to run in sequence, because many only undo the
 * previous step's depth change and the arrow keeps whatever parent the last step gave it.
 */
using UnityEngine;

/// <summary>
/// Fields that a step dereferences must be assigned in the inspector; no step checks them for null,
/// except the one Stage_ConfirmWeapon check in Battle_ResetBtnPosZ.
/// </summary>
public class UIMenu_Tutorial : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake; if more than one instance wakes, the last assignment wins.
    /// </summary>
    public static UIMenu_Tutorial singleton;

    /// <summary>
    /// Menu buttons that steps raise to a highlight depth. Later steps set them back to a resting
    /// z: 8 for the battle, equip and gashapon buttons, and 0 for the stage buttons.
    /// </summary>
    public GameObject button_Battle;
    public GameObject button_Chapter1;
    public GameObject button_Chapter2;
    public GameObject button_Stage1;
    public GameObject button_Stage2;
    public GameObject button_Stage3;
    public GameObject button_Stage4;
    public GameObject button_Equip;
    public GameObject button_Gashapon;
    public GameObject obj_SkipGemTutorial;

    /// <summary>
    /// Root of the overlay. Whenever a step stops pointing at a list entry, it reparents the arrow
    /// and listMask back under this object.
    /// </summary>
    public GameObject obj_Tutorial;
    public GameObject obj_Arrow;
    /// <summary>
    /// Steps that enter a new screen set its wrap mode to Loop so the arrow animation keeps
    /// repeating.
    /// </summary>
    public Animation anim_Arrow;
    /// <summary>
    /// Awake turns this on, SetListMaskPos turns it off, and its resting local position is (0, 0,
    /// 2).
    /// </summary>
    public GameObject generalMask;
    /// <summary>
    /// Parent of the four strip masks below. SetListMaskPos moves it under a scroll-list entry and
    /// RestoreListMask puts it back under obj_Tutorial.
    /// </summary>
    public GameObject listMask;
    public GameObject listMask_Upper;
    public GameObject listMask_Bottom;
    public GameObject listMask_Left;
    public GameObject listMask_Right;

    /// <summary>
    /// Local z values given to highlighted controls: -35 for most controls inside a screen, -20 for
    /// the menu battle, equip and gashapon buttons, and -30 for stage buttons, the start button and
    /// the evolution screen mask.
    /// </summary>
    float generalDepth_1 = -35;
    float generalDepth_2 = -20;
    float generalDepth_3;
    float generalDepth_4 = -30;

    /// <summary>
    /// The overlay starts hidden and generalMask starts active, so a first step only needs to
    /// activate obj_Tutorial.
    /// </summary>
    void Awake()
    {
        singleton = this;
        obj_Tutorial.SetActive(false);
        generalMask.SetActive(true);
    }

    /// <summary>
    /// RestoreListMask runs first and the arrow is reparented, so (-296, -136) is measured in
    /// overlay space even if an earlier step left the arrow on a list entry.
    /// </summary>
    public void BrightBattleBtn()
    {
        obj_Tutorial.SetActive(true);
        RestoreListMask();

        obj_Arrow.transform.parent = obj_Tutorial.transform;
        obj_Arrow.transform.localPosition = new Vector3(-296, -136, obj_Arrow.transform.localPosition.z);

        // Raise the battle button to -20. ResetBattleBtn or a chapter step sets it back to 8.
        button_Battle.transform.localPosition = new Vector3(button_Battle.transform.localPosition.x, button_Battle.transform.localPosition.y, generalDepth_2);
    }

    /// <summary>
    /// Hides the overlay and returns the battle button to z 8. The arrow and masks keep their
    /// current state.
    /// </summary>
    public void ResetBattleBtn()
    {
        obj_Tutorial.SetActive(false);
        button_Battle.transform.localPosition = new Vector3(button_Battle.transform.localPosition.x, button_Battle.transform.localPosition.y, 8);
    }

    /// <summary>
    /// Moves the highlight from the battle button (back to 8) to the first chapter button (-35).
    /// The arrow keeps its current parent, so it is expected to be under obj_Tutorial from
    /// BrightBattleBtn.
    /// </summary>
    public void Battle_BrightFirstChapterBtn()
    {
        obj_Tutorial.SetActive(true);
        listMask.SetActive(false);

        button_Battle.transform.localPosition = new Vector3(button_Battle.transform.localPosition.x, button_Battle.transform.localPosition.y, 8);

        anim_Arrow.wrapMode = WrapMode.Loop;
        obj_Arrow.transform.localPosition = new Vector3(-1000, 15, obj_Arrow.transform.localPosition.z);
        button_Chapter1.transform.localPosition = new Vector3(button_Chapter1.transform.localPosition.x, button_Chapter1.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// Changes only the arrow and one stage button. The overlay and masks stay as the chapter step
    /// left them.
    /// </summary>
    public void Battle_BrightFirstStage()
    {
        obj_Arrow.transform.localPosition = new Vector3(-234, 50, obj_Arrow.transform.localPosition.z);
        button_Stage1.transform.localPosition = new Vector3(button_Stage1.transform.localPosition.x, button_Stage1.transform.localPosition.y, generalDepth_4);
    }

    public void Battle_BrightSecondStage()
    {
        obj_Arrow.transform.localPosition = new Vector3(-16, 50, obj_Arrow.transform.localPosition.z);
        button_Stage2.transform.localPosition = new Vector3(button_Stage2.transform.localPosition.x, button_Stage2.transform.localPosition.y, generalDepth_4);
    }

    /// <summary>
    /// Same shape as Battle_BrightFirstChapterBtn, but with the arrow at (1000, 145) and the second
    /// chapter button raised.
    /// </summary>
    public void Battle_BrightSecondChapterBtn()
    {
        obj_Tutorial.SetActive(true);
        listMask.SetActive(false);

        button_Battle.transform.localPosition = new Vector3(button_Battle.transform.localPosition.x, button_Battle.transform.localPosition.y, 8);

        anim_Arrow.wrapMode = WrapMode.Loop;
        obj_Arrow.transform.localPosition = new Vector3(1000, 145, obj_Arrow.transform.localPosition.z);
        button_Chapter2.transform.localPosition = new Vector3(button_Chapter2.transform.localPosition.x, button_Chapter2.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// Uses the same arrow position and stage button as Battle_BrightFirstStage.
    /// </summary>
    public void Battle_BrightFouthStage()
    {
        obj_Arrow.transform.localPosition = new Vector3(-234, 50, obj_Arrow.transform.localPosition.z);
        button_Stage1.transform.localPosition = new Vector3(button_Stage1.transform.localPosition.x, button_Stage1.transform.localPosition.y, generalDepth_4);
    }

    public void Battle_BrightThirdStage()
    {
        // The arrow x goes -234, -16 and 197 for stage buttons one to three, all at y 50.
        obj_Arrow.transform.localPosition = new Vector3(197, 50, obj_Arrow.transform.localPosition.z);
        button_Stage3.transform.localPosition = new Vector3(button_Stage3.transform.localPosition.x, button_Stage3.transform.localPosition.y, generalDepth_4);
    }

    /// <summary>
    /// The first helper entry must be a WeaponSpirit: otherwise the as cast gives null and the next
    /// line throws. The arrow is parented to the entry, so (0, 100) is measured from the entry and
    /// the arrow moves with it.
    /// </summary>
    public void Bright_FriendWeapon()
    {
        WeaponSpirit _spirit = ScrollListManager.instance.helpPartnerList.spirits[0] as WeaponSpirit;

        SetListMaskPos(_spirit.gameObject);

        obj_Arrow.transform.parent = _spirit.transform;
        obj_Arrow.transform.localPosition = new Vector3(0, 100 , obj_Arrow.transform.localPosition.z);
    }

    /// <summary>
    /// Same as Bright_FriendWeapon, but for index 3, so the helper list needs at least four
    /// entries.
    /// </summary>
    public void Bright_FriendWeapon_FourStage()
    {
        WeaponSpirit _spirit = ScrollListManager.instance.helpPartnerList.spirits[3] as WeaponSpirit;
        
        SetListMaskPos(_spirit.gameObject);
        
        obj_Arrow.transform.parent = _spirit.transform;
        obj_Arrow.transform.localPosition = new Vector3(0, 100 , obj_Arrow.transform.localPosition.z);
    }

    /// <summary>
    /// RestoreGeneralMaskPos turns listMask on and generalMask off. The next two lines are needed
    /// so the step ends with listMask hidden and generalMask shown at (0, 0, 2).
    /// </summary>
    public void Bright_StartGameBtn()
    {
        RestoreListMask();
        RestoreGeneralMaskPos();
        listMask.SetActive(false);
        generalMask.SetActive(true);

        // Reparent before positioning so (7, -60) is in overlay space rather than relative to the
        // list entry.
        obj_Arrow.transform.parent = obj_Tutorial.transform;
        obj_Arrow.transform.localPosition = new Vector3(7, -60, obj_Arrow.transform.localPosition.z);

        Stage_ConfirmWeapon.singleton.button_StartGame.transform.localPosition = new Vector3(Stage_ConfirmWeapon.singleton.button_StartGame.transform.localPosition.x, Stage_ConfirmWeapon.singleton.button_StartGame.transform.localPosition.y, generalDepth_4);
    }

    /// <summary>
    /// Parks the arrow at y 1000 and sets stage buttons one to three and the start button back to z
    /// 0. Only the start button is guarded, so this also runs when Stage_ConfirmWeapon has no
    /// instance.
    /// </summary>
    public void Battle_ResetBtnPosZ()
    {
        obj_Arrow.transform.localPosition = new Vector3(0 , 1000 , obj_Arrow.transform.localPosition.z);
        button_Stage1.transform.localPosition = new Vector3(button_Stage1.transform.localPosition.x, button_Stage1.transform.localPosition.y, 0);
        button_Stage2.transform.localPosition = new Vector3(button_Stage2.transform.localPosition.x, button_Stage2.transform.localPosition.y, 0);
        button_Stage3.transform.localPosition = new Vector3(button_Stage3.transform.localPosition.x, button_Stage3.transform.localPosition.y, 0);

        if (Stage_ConfirmWeapon.singleton != null)
        {
            Stage_ConfirmWeapon.singleton.button_StartGame.transform.localPosition = new Vector3(Stage_ConfirmWeapon.singleton.button_StartGame.transform.localPosition.x, Stage_ConfirmWeapon.singleton.button_StartGame.transform.localPosition.y, 0);
        }
    }

    /// <summary>
    /// Hides the overlay and returns only the second stage button to z 0.
    /// </summary>
    public void CloseTutorial_Stage2()
    {
        obj_Tutorial.SetActive(false);
        button_Stage2.transform.localPosition = new Vector3(button_Stage2.transform.localPosition.x, button_Stage2.transform.localPosition.y, 0);
    }

    /// <summary>
    /// Only hides the overlay. Depths, arrow parent and mask state stay as they were, so the next
    /// step must set whatever it needs.
    /// </summary>
    public void CloseTutorial()
    {
        obj_Tutorial.SetActive(false);
    }

    /// <summary>
    /// Raises the menu equip button to -20 and loops the arrow. listMask is hidden, but generalMask
    /// is not re-enabled here, so it keeps its last state.
    /// </summary>
    public void BrightEquipBtn()
    {
        obj_Tutorial.SetActive(true);
        listMask.SetActive(false);
        button_Equip.transform.localPosition = new Vector3(button_Equip.transform.localPosition.x, button_Equip.transform.localPosition.y, generalDepth_2);

        obj_Arrow.transform.localPosition = new Vector3(-140, -140, obj_Arrow.transform.localPosition.z);
        anim_Arrow.wrapMode = WrapMode.Loop;
    }

    /// <summary>
    /// Moves the highlight from the menu equip button (back to 8) to the equipment button, which
    /// needs a UIMenu_Equip singleton.
    /// </summary>
    public void Equip_BrightEquipmentBtn()
    {
        button_Equip.transform.localPosition = new Vector3(button_Equip.transform.localPosition.x, button_Equip.transform.localPosition.y, 8);
        UIMenu_Equip.singleton.button_Equipment.transform.localPosition = new Vector3(UIMenu_Equip.singleton.button_Equipment.transform.localPosition.x, UIMenu_Equip.singleton.button_Equipment.transform.localPosition.y, generalDepth_1);

        obj_Arrow.transform.localPosition = new Vector3(-267, 150, obj_Arrow.transform.localPosition.z);
    }

    /// <summary>
    /// One level deeper: the equipment button drops to 0 and the sub-weapon slot in
    /// Equip_SelectEquipment rises to -35.
    /// </summary>
    public void Equip_BrightSubWeaponColumn()
    {
        UIMenu_Equip.singleton.button_Equipment.transform.localPosition = new Vector3(UIMenu_Equip.singleton.button_Equipment.transform.localPosition.x, UIMenu_Equip.singleton.button_Equipment.transform.localPosition.y, 0);
        Equip_SelectEquipment.singleton.obj_SubWeapon.transform.localPosition = new Vector3(Equip_SelectEquipment.singleton.obj_SubWeapon.transform.localPosition.x, Equip_SelectEquipment.singleton.obj_SubWeapon.transform.localPosition.y, generalDepth_1);

        obj_Arrow.transform.localPosition = new Vector3(45, 104, obj_Arrow.transform.localPosition.z);
    }

    /// <summary>
    /// Targets the second-to-last package entry. With 5 weapons, _count is 5 - 2 = 3 and the arrow
    /// goes on spirits[3]. Fewer than two weapons logs an error first.
    /// </summary>
    public void Equip_BrightOneWeapon()
    {
        Equip_SelectEquipment.singleton.obj_SubWeapon.transform.localPosition = new Vector3(Equip_SelectEquipment.singleton.obj_SubWeapon.transform.localPosition.x, Equip_SelectEquipment.singleton.obj_SubWeapon.transform.localPosition.y, 0);

        if(GameRunningData.m_pIns.package.weapons.Count < 2)
        {
            Debug.LogError("Errot");
        }
        int _count = GameRunningData.m_pIns.package.weapons.Count - 2;
        WeaponSpirit _spirit = ScrollListManager.instance.packageList.spirits[_count] as WeaponSpirit;

        // Frames the chosen entry and parents the arrow to it, so (0, 90) is relative to that
        // entry.
        SetListMaskPos(_spirit.gameObject);

        obj_Arrow.transform.parent = _spirit.transform;
        obj_Arrow.transform.localPosition = new Vector3(0, 90, obj_Arrow.transform.localPosition.z);
    }

    /// <summary>
    /// Like the other equip entry steps, it sets the menu equip button back to 8 before raising the
    /// strengthen button to -35.
    /// </summary>
    public void Strength_BrightStrengthenBtn()
    {
        button_Equip.transform.localPosition = new Vector3(button_Equip.transform.localPosition.x, button_Equip.transform.localPosition.y, 8);
        anim_Arrow.wrapMode = WrapMode.Loop;

        obj_Arrow.transform.localPosition = new Vector3(0, 150, obj_Arrow.transform.localPosition.z);
        UIMenu_Equip.singleton.button_Strengthen.transform.localPosition = new Vector3(UIMenu_Equip.singleton.button_Strengthen.transform.localPosition.x, UIMenu_Equip.singleton.button_Strengthen.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// Re-activates the overlay, so this step can follow one that hid it. The arrow keeps its
    /// current parent.
    /// </summary>
    public void Strength_BrightBaseSelectBtn()
    {
        obj_Tutorial.SetActive(true);
        listMask.SetActive(false);

        obj_Arrow.transform.localPosition = new Vector3(-285, 100, obj_Arrow.transform.localPosition.z);
        UIMenu_Equip.singleton.obj_BaseSelect.transform.localPosition = new Vector3(UIMenu_Equip.singleton.obj_BaseSelect.transform.localPosition.x, UIMenu_Equip.singleton.obj_BaseSelect.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// Hides the plot dialog, then frames package entry 0 and parents the arrow to it.
    /// </summary>
    public void Strength_SelectBaseWeapon()
    {
        PlotDialogManager.singleton.obj_PlotDialog.SetActive(false);

        int _count = 0;
        WeaponSpirit _spirit = ScrollListManager.instance.packageList.spirits[_count] as WeaponSpirit;

        SetListMaskPos(_spirit.gameObject);
        
        obj_Arrow.transform.parent = _spirit.transform;
        obj_Arrow.transform.localPosition = new Vector3(0, 100, obj_Arrow.transform.localPosition.z);
    }

    /// <summary>
    /// Leaves list mode: the mask and arrow go back under obj_Tutorial before the arrow is placed.
    /// Then the base slot drops to 0 and the item slot rises to -35.
    /// </summary>
    public void Strength_BrightItemSelectBtn()
    {
        RestoreListMask();

        obj_Arrow.transform.parent = obj_Tutorial.transform;
        obj_Arrow.transform.localPosition = new Vector3(117, 75, obj_Arrow.transform.localPosition.z);

        UIMenu_Equip.singleton.obj_BaseSelect.transform.localPosition = new Vector3(UIMenu_Equip.singleton.obj_BaseSelect.transform.localPosition.x, UIMenu_Equip.singleton.obj_BaseSelect.transform.localPosition.y, 0);

        UIMenu_Equip.singleton.obj_ItemSelect.transform.localPosition = new Vector3(UIMenu_Equip.singleton.obj_ItemSelect.transform.localPosition.x, UIMenu_Equip.singleton.obj_ItemSelect.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// Same targeting as Strength_SelectBaseWeapon: dialog hidden, package entry 0 framed and
    /// carrying the arrow.
    /// </summary>
    public void Strength_SelectItemWeapon()
    {
        PlotDialogManager.singleton.obj_PlotDialog.SetActive(false);

        int _count = 0;

        WeaponSpirit _spirit = ScrollListManager.instance.packageList.spirits[_count] as WeaponSpirit;

        SetListMaskPos(_spirit.gameObject);
        
        obj_Arrow.transform.parent = _spirit.transform;
        obj_Arrow.transform.localPosition = new Vector3(0, 100, obj_Arrow.transform.localPosition.z);
    }

    /// <summary>
    /// Unlike the other steps, this one also sets the arrow's z to -5 instead of keeping its
    /// current z.
    /// </summary>
    public void Strength_ConfirmItemWeapon()
    {
        RestoreListMask();

        obj_Arrow.transform.parent = obj_Tutorial.transform;
        obj_Arrow.transform.localPosition = new Vector3(320, 193, -5);

        UIMenu_Equip.singleton.button_ConfirmItem.transform.localPosition = new Vector3(UIMenu_Equip.singleton.button_ConfirmItem.transform.localPosition.x, UIMenu_Equip.singleton.button_ConfirmItem.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// The item slot and confirm button were raised by the two previous steps, so both go back to 0
    /// before the start button is raised to -35.
    /// </summary>
    public void Strength_StartStrengthening()
    {
        obj_Tutorial.SetActive(true);
        listMask.SetActive(false);
        obj_Arrow.transform.parent = obj_Tutorial.transform;
        obj_Arrow.transform.localPosition = new Vector3(-340, -50, obj_Arrow.transform.localPosition.z);

        UIMenu_Equip.singleton.obj_ItemSelect.transform.localPosition = new Vector3(UIMenu_Equip.singleton.obj_ItemSelect.transform.localPosition.x, UIMenu_Equip.singleton.obj_ItemSelect.transform.localPosition.y, 0);
        UIMenu_Equip.singleton.button_ConfirmItem.transform.localPosition = new Vector3(UIMenu_Equip.singleton.button_ConfirmItem.transform.localPosition.x, UIMenu_Equip.singleton.button_ConfirmItem.transform.localPosition.y, 0);
        
        UIMenu_Equip.singleton.button_StartStrength.transform.localPosition = new Vector3(UIMenu_Equip.singleton.button_StartStrength.transform.localPosition.x, UIMenu_Equip.singleton.button_StartStrength.transform.localPosition.y, generalDepth_1);    
    }

    /// <summary>
    /// Hides the overlay and leaves the start button at z -2, not 0.
    /// </summary>
    public void HideStrengthBtn()
    {
        obj_Tutorial.SetActive(false);
        UIMenu_Equip.singleton.button_StartStrength.transform.localPosition = new Vector3(UIMenu_Equip.singleton.button_StartStrength.transform.localPosition.x, UIMenu_Equip.singleton.button_StartStrength.transform.localPosition.y, -2);    
    }

    /// <summary>
    /// Raises the gashapon menu button to -20 and loops the arrow.
    /// </summary>
    public void Lottery_BrightGashaponBtn()
    {
        obj_Tutorial.SetActive(true);
        listMask.SetActive(false);

        button_Gashapon.transform.localPosition = new Vector3(button_Gashapon.transform.localPosition.x, button_Gashapon.transform.localPosition.y, generalDepth_2);
        obj_Arrow.transform.localPosition = new Vector3(10, -140, obj_Arrow.transform.localPosition.z);
        anim_Arrow.wrapMode = WrapMode.Loop;

        // The bonus is added on every call made while tutorialProgress is 6, so two calls at that
        // progress add 400.
        if(GameRunningData.m_pIns.userInfo.tutorialProgress == 6)
        {
            GameRunningData.m_pIns.userInfo.friendPoint += 200;
        }

    }

    /// <summary>
    /// Same depth swap as the other entry steps: the gashapon menu button goes back to 8 and the
    /// friend-value draw button rises to -35.
    /// </summary>
    public void LotteryFriendValue_BrightOneTimeBtn()
    {
        obj_Tutorial.SetActive(true);
        listMask.SetActive(false);

        button_Gashapon.transform.localPosition = new Vector3(button_Gashapon.transform.localPosition.x, button_Gashapon.transform.localPosition.y, 8);
        UIMenu_Gashapon.singleton.button_FriendValueGashapon.transform.localPosition = new Vector3(UIMenu_Gashapon.singleton.button_FriendValueGashapon.transform.localPosition.x, UIMenu_Gashapon.singleton.button_FriendValueGashapon.transform.localPosition.y, generalDepth_1);

        obj_Arrow.transform.localPosition = new Vector3(-275, -60, obj_Arrow.transform.localPosition.z);
    }

    /// <summary>
    /// Like LotteryFriendValue_BrightOneTimeBtn, but raises the gem draw button and points the
    /// arrow at (127, -65).
    /// </summary>
    public void LotteryGem_BrightOneTime()
    {
        obj_Tutorial.SetActive(true);
        listMask.SetActive(false);

        button_Gashapon.transform.localPosition = new Vector3(button_Gashapon.transform.localPosition.x, button_Gashapon.transform.localPosition.y, 8);
        UIMenu_Gashapon.singleton.button_GemGashapon.transform.localPosition = new Vector3(UIMenu_Gashapon.singleton.button_GemGashapon.transform.localPosition.x, UIMenu_Gashapon.singleton.button_GemGashapon.transform.localPosition.y, generalDepth_1);
        obj_Arrow.transform.localPosition = new Vector3(127, -65, obj_Arrow.transform.localPosition.z);
    }

    /// <summary>
    /// Both draw buttons go back to 0, whichever one the previous step raised. Then UIMenu_Gashapon
    /// shows its OK tip.
    /// </summary>
    public void LotteryFriendValue_BrightSureBtn()
    {
        UIMenu_Gashapon.singleton.button_GemGashapon.transform.localPosition = new Vector3(UIMenu_Gashapon.singleton.button_GemGashapon.transform.localPosition.x, UIMenu_Gashapon.singleton.button_GemGashapon.transform.localPosition.y, 0);
        UIMenu_Gashapon.singleton.button_FriendValueGashapon.transform.localPosition = new Vector3(UIMenu_Gashapon.singleton.button_FriendValueGashapon.transform.localPosition.x, UIMenu_Gashapon.singleton.button_FriendValueGashapon.transform.localPosition.y, 0);

        UIMenu_Gashapon.singleton.DisplayLotteryTipBtn_OK();
        obj_Arrow.transform.localPosition = new Vector3(0, -30, obj_Arrow.transform.localPosition.z);
    }

    /// <summary>
    /// Keeps the overlay up but hides the arrow and moves generalMask down to y -600 at its usual z
    /// of 2.
    /// </summary>
    public void ShieldBottomBtns()
    {
        obj_Tutorial.SetActive(true);
        obj_Arrow.SetActive(false);
        generalMask.transform.localPosition = new Vector3(0, -600, 2);
    }

    /// <summary>
    /// Undoes ShieldBottomBtns by showing the arrow and putting the mask back at (0, 0, 2).
    /// obj_Tutorial stays active.
    /// </summary>
    public void RestoreBottomBtns()
    {
        obj_Arrow.SetActive(true);
        generalMask.transform.localPosition = new Vector3(0, 0, 2);
    }

    /// <summary>
    /// Sets the menu equip button back to 8 and loops the arrow. Before the skill-up button is
    /// raised, its UIButton is pointed by name at Invoke_SkillUP_Tutorial and UnlockSkillUpBtn is
    /// called.
    /// </summary>
    public void Equip_WeaponSkill_UpgradeBtn()
    {
        button_Equip.transform.localPosition = new Vector3(button_Equip.transform.localPosition.x, button_Equip.transform.localPosition.y, 8);
        anim_Arrow.wrapMode = WrapMode.Loop;

        obj_Arrow.transform.localPosition = new Vector3(264, 0, obj_Arrow.transform.localPosition.z);
        UIMenu_Equip.singleton.button_SkillUp.GetComponent<UIButton>().methodToInvoke = "Invoke_SkillUP_Tutorial";
        UIMenu_Equip.singleton.UnlockSkillUpBtn();
        UIMenu_Equip.singleton.button_SkillUp.transform.localPosition = new Vector3(UIMenu_Equip.singleton.button_SkillUp.transform.localPosition.x, UIMenu_Equip.singleton.button_SkillUp.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// Sets the skill-up button to -35 again rather than lowering it, so it stays raised along with
    /// the selected-weapon frame.
    /// </summary>
    public void Equip_WeaponSkill_SelectedWeaponBtn()
    {
        UIMenu_Equip.singleton.button_SkillUp.transform.localPosition = new Vector3(UIMenu_Equip.singleton.button_SkillUp.transform.localPosition.x, UIMenu_Equip.singleton.button_SkillUp.transform.localPosition.y, generalDepth_1);

        obj_Arrow.transform.localPosition = new Vector3(-276, 113, obj_Arrow.transform.localPosition.z);

        UIMenu_WeaponSkill.singleton.obj_SeletedWeaponFrame.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_SeletedWeaponFrame.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_SeletedWeaponFrame.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// RestoreListMask and the reparent undo an earlier SetListMaskPos, such as one from
    /// Bright_FIrstWeapon_Package. Then the highlight moves from the weapon frame to the items
    /// frame.
    /// </summary>
    public void Equip_WeaponSkill_SelectedItemsBtn()
    {
        RestoreListMask();
        UIMenu_WeaponSkill.singleton.obj_SeletedWeaponFrame.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_SeletedWeaponFrame.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_SeletedWeaponFrame.transform.localPosition.y, 0);

        obj_Arrow.transform.parent = obj_Tutorial.transform;
        obj_Arrow.transform.localPosition = new Vector3(0, 80, obj_Arrow.transform.localPosition.z);

        UIMenu_WeaponSkill.singleton.obj_SelectedItemsFrame.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_SelectedItemsFrame.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_SelectedItemsFrame.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// Frames package entry 0 the same way the strengthen steps do, but puts the arrow at (-80, 80)
    /// relative to it.
    /// </summary>
    public void Bright_FIrstWeapon_Package()
    {
        int _count = 0;
        WeaponSpirit _spirit = ScrollListManager.instance.packageList.spirits[_count] as WeaponSpirit;
        
        SetListMaskPos(_spirit.gameObject);
        
        obj_Arrow.transform.parent = _spirit.transform;
        obj_Arrow.transform.localPosition = new Vector3(-80, 80, obj_Arrow.transform.localPosition.z);
    }

    /// <summary>
    /// Leaves list mode again: the items frame drops to 0, the sure button rises to -35, and the
    /// arrow goes to (319, 195) in overlay space.
    /// </summary>
    public void Equip_WeaponSKill_ItemsSureBtn()
    {
        RestoreListMask();
        UIMenu_WeaponSkill.singleton.obj_SelectedItemsFrame.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_SelectedItemsFrame.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_SelectedItemsFrame.transform.localPosition.y, 0);

        obj_Arrow.transform.parent = obj_Tutorial.transform;
        obj_Arrow.transform.localPosition = new Vector3(319, 195, obj_Arrow.transform.localPosition.z);

        UIMenu_WeaponSkill.singleton.obj_ItemsSureBtn.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_ItemsSureBtn.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_ItemsSureBtn.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// From here the skill steps go text, pro-up button, text, skill-up button. Each one lowers the
    /// control raised by the step before and raises the next, so they must run in this order.
    /// </summary>
    public void Equip_WeaponSkill_FirstProUpText()
    {
        UIMenu_WeaponSkill.singleton.obj_SelectedItemsFrame.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_SelectedItemsFrame.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_SelectedItemsFrame.transform.localPosition.y, 0);
        
        obj_Arrow.transform.localPosition = new Vector3(0, -30, obj_Arrow.transform.localPosition.z);

        UIMenu_WeaponSkill.singleton.obj_TextSkillUP.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_TextSkillUP.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_TextSkillUP.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// The text drops to 0 and the pro-up button rises to -35, with the arrow at (-80, -60).
    /// </summary>
    public void Equip_WeaponSkill_ClickProUp()
    {
        UIMenu_WeaponSkill.singleton.obj_TextSkillUP.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_TextSkillUP.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_TextSkillUP.transform.localPosition.y, 0);
        obj_Arrow.transform.localPosition = new Vector3(-80, -60, obj_Arrow.transform.localPosition.z);

        UIMenu_WeaponSkill.singleton.obj_ProUpBtn.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_ProUpBtn.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_ProUpBtn.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// Same text highlight and arrow position as Equip_WeaponSkill_FirstProUpText, after lowering
    /// the pro-up button.
    /// </summary>
    public void Equip_WeaponSkill_SecondProUpText()
    {
        UIMenu_WeaponSkill.singleton.obj_ProUpBtn.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_ProUpBtn.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_ProUpBtn.transform.localPosition.y, 0);
        
        obj_Arrow.transform.localPosition = new Vector3(0, -30, obj_Arrow.transform.localPosition.z);
        UIMenu_WeaponSkill.singleton.obj_TextSkillUP.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_TextSkillUP.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_TextSkillUP.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// The text drops to 0 and the skill-up button rises to -35, with the arrow at (90, -60).
    /// </summary>
    public void Equip_WeaponSkill_ClickBeginning()
    {
        UIMenu_WeaponSkill.singleton.obj_TextSkillUP.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_TextSkillUP.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_TextSkillUP.transform.localPosition.y, 0);
        obj_Arrow.transform.localPosition = new Vector3(90, -60, obj_Arrow.transform.localPosition.z);

        UIMenu_WeaponSkill.singleton.obj_SkillUpBtn.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_SkillUpBtn.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_SkillUpBtn.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// Lowers the last raised skill control and hides the overlay, ending the weapon-skill steps.
    /// </summary>
    public void Equip_WeaponSkill_RestoreGameObjects()
    {
        UIMenu_WeaponSkill.singleton.obj_SkillUpBtn.transform.localPosition = new Vector3(UIMenu_WeaponSkill.singleton.obj_SkillUpBtn.transform.localPosition.x, UIMenu_WeaponSkill.singleton.obj_SkillUpBtn.transform.localPosition.y, 0);
        obj_Tutorial.SetActive(false);
    }

    /// <summary>
    /// Evolution entry step: the menu equip button goes back to 8 and the evolution button rises to
    /// -35.
    /// </summary>
    public void Equip_EvolutionBtn()
    {
        button_Equip.transform.localPosition = new Vector3(button_Equip.transform.localPosition.x, button_Equip.transform.localPosition.y, 8);
        anim_Arrow.wrapMode = WrapMode.Loop;
        
        obj_Arrow.transform.localPosition = new Vector3(267, 153, obj_Arrow.transform.localPosition.z);
        UIMenu_Equip.singleton.button_Evolution.transform.localPosition = new Vector3(UIMenu_Equip.singleton.button_Evolution.transform.localPosition.x, UIMenu_Equip.singleton.button_Evolution.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// The evolution button drops to 0 and the weapon slot in UIMenu_Evolution rises to -35.
    /// </summary>
    public void Equip_Evolution_SelectWeapon()
    {
        UIMenu_Equip.singleton.button_Evolution.transform.localPosition = new Vector3(UIMenu_Equip.singleton.button_Evolution.transform.localPosition.x, UIMenu_Equip.singleton.button_Evolution.transform.localPosition.y, 0);
        obj_Arrow.transform.localPosition = new Vector3(-275, 95, obj_Arrow.transform.localPosition.z);

        UIMenu_Evolution.singleton.obj_SelectWeapon.transform.localPosition = new Vector3(UIMenu_Evolution.singleton.obj_SelectWeapon.transform.localPosition.x, UIMenu_Evolution.singleton.obj_SelectWeapon.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// Activates UIMenu_Evolution's own screen mask at -30 and raises the material display to -35.
    /// The arrow goes back to overlay space first.
    /// </summary>
    public void Equip_Evolution_Material()
    {
        RestoreListMask();
        UIMenu_Evolution.singleton.obj_SelectWeapon.transform.localPosition = new Vector3(UIMenu_Evolution.singleton.obj_SelectWeapon.transform.localPosition.x, UIMenu_Evolution.singleton.obj_SelectWeapon.transform.localPosition.y, 0);

        obj_Arrow.transform.parent = obj_Tutorial.transform;
        obj_Arrow.transform.localPosition = new Vector3(0, 90, obj_Arrow.transform.localPosition.z);

        UIMenu_Evolution.singleton.obj_TutorialScreenMask.SetActive(true);
        UIMenu_Evolution.singleton.obj_TutorialScreenMask.transform.localPosition = new Vector3(UIMenu_Evolution.singleton.obj_TutorialScreenMask.transform.localPosition.x, UIMenu_Evolution.singleton.obj_TutorialScreenMask.transform.localPosition.y, generalDepth_4);

        UIMenu_Evolution.singleton.obj_DIsplayMaterials.transform.localPosition = new Vector3(UIMenu_Evolution.singleton.obj_DIsplayMaterials.transform.localPosition.x, UIMenu_Evolution.singleton.obj_DIsplayMaterials.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// SetActive(true) undoes any earlier hiding of the arrow, such as by ShieldBottomBtns. The
    /// materials drop to 0, and the arrow takes the same (-77, -50) used by
    /// Equip_Evolution_OneKeyEvolution.
    /// </summary>
    public void Equip_Evolution_RestoreMaterial()
    {
        obj_Arrow.SetActive(true);
        obj_Arrow.transform.localPosition = new Vector3(-77, -50, obj_Arrow.transform.localPosition.z);

        UIMenu_Evolution.singleton.obj_DIsplayMaterials.transform.localPosition = new Vector3(UIMenu_Evolution.singleton.obj_DIsplayMaterials.transform.localPosition.x, UIMenu_Evolution.singleton.obj_DIsplayMaterials.transform.localPosition.y, 0);
    }

    /// <summary>
    /// Raises the quick evolution button to -35 and shows the arrow at (-77, -50).
    /// </summary>
    public void Equip_Evolution_OneKeyEvolution()
    {
        obj_Arrow.SetActive(true);
        obj_Arrow.transform.localPosition = new Vector3(-77, -50, obj_Arrow.transform.localPosition.z);

        UIMenu_Evolution.singleton.obj_QuickEvolutionBtn.transform.localPosition = new Vector3(UIMenu_Evolution.singleton.obj_QuickEvolutionBtn.transform.localPosition.x, UIMenu_Evolution.singleton.obj_QuickEvolutionBtn.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// Lowers the quick evolution button to 0 and moves the arrow to (90, -50).
    /// </summary>
    public void Equip_Evolution_RestoreOneKey()
    {
        obj_Arrow.SetActive(true);
        obj_Arrow.transform.localPosition = new Vector3(90, -50, obj_Arrow.transform.localPosition.z);

        UIMenu_Evolution.singleton.obj_QuickEvolutionBtn.transform.localPosition = new Vector3(UIMenu_Evolution.singleton.obj_QuickEvolutionBtn.transform.localPosition.x, UIMenu_Evolution.singleton.obj_QuickEvolutionBtn.transform.localPosition.y, 0);
    }

    /// <summary>
    /// Only raises the start-evolution button. The arrow and overlay stay as they were.
    /// </summary>
    public void Equip_Evolution_Starting()
    {
        UIMenu_Evolution.singleton.obj_StartingEvolutionBtn.transform.localPosition = new Vector3(UIMenu_Evolution.singleton.obj_StartingEvolutionBtn.transform.localPosition.x, UIMenu_Evolution.singleton.obj_StartingEvolutionBtn.transform.localPosition.y, generalDepth_1);
    }

    /// <summary>
    /// Lowers that button and hides the overlay, ending the evolution steps.
    /// </summary>
    public void Equip_Evolution_End()
    {
        UIMenu_Evolution.singleton.obj_StartingEvolutionBtn.transform.localPosition = new Vector3(UIMenu_Evolution.singleton.obj_StartingEvolutionBtn.transform.localPosition.x, UIMenu_Evolution.singleton.obj_StartingEvolutionBtn.transform.localPosition.y, 0);
        obj_Tutorial.SetActive(false);
    }

    /// <summary>
    /// Switches to list mode: generalMask off, listMask on and placed at the entry's origin. Then
    /// the four strips are set at z -18: upper at y 295, bottom at y -300, left at x -616 and right
    /// at x 578.65. Their positions are local, so they move with the entry.
    /// </summary>
    private void SetListMaskPos(GameObject _obj)
    {
        generalMask.SetActive(false);
        listMask.SetActive(true);
        listMask.transform.parent = _obj.transform;
        listMask.transform.localPosition = new Vector3(0, 0 , 0);
        
        listMask_Upper.transform.localPosition = new Vector3(-20,  295, -18);
        listMask_Bottom.transform.localPosition= new Vector3(-20,  -300, -18);
        listMask_Left.transform.localPosition = new Vector3(  -616, -20 , -18);
        listMask_Right.transform.localPosition = new Vector3(578.65f,  -20, -18);
    }

    /// <summary>
    /// Reverse of SetListMaskPos: generalMask back on, listMask off and reparented under
    /// obj_Tutorial so it no longer follows the list entry.
    /// </summary>
    private void RestoreListMask()
    {
        generalMask.SetActive(true);

        listMask.SetActive(false);
        listMask.transform.parent = obj_Tutorial.transform;
    }

    /// <summary>
    /// Lets other scripts place generalMask at any local position. listMask is hidden first, so
    /// only generalMask is shown.
    /// </summary>
    public void SetGeneralMaskPos(Vector3 _vec)
    {
        listMask.SetActive(false);
        generalMask.SetActive(true);

        generalMask.transform.localPosition = _vec;
    }

    /// <summary>
    /// Puts generalMask back at (0, 0, 2) but leaves it inactive and listMask active. Callers that
    /// want the general mask visible, as Bright_StartGameBtn does, must switch the two afterwards.
    /// </summary>
    public void RestoreGeneralMaskPos()
    {
        listMask.SetActive(true);
        generalMask.SetActive(false);
        generalMask.transform.localPosition = new Vector3(0, 0, 2);
    }
}
