/*
 * Drives the lottery (gashapon) menu as a state machine over UIGashaponState. Button handlers (the
 * Invoke_ methods and StartGasahpon) feed UIGashaponButton values into StateTranslation.
 * StateTranslation picks the next state, and EntryAction hides everything, stops the box
 * animations and builds that state's screen. Update polls timers, animation end and, on Android,
 * the accelerometer, moving through the animated sequence: door closing, box landing, box opening,
 * white flash, then reveal of each drawn item. Drawn items come from
 * GashaponManager.singleton.lotteryWeaponsList; curLotteryCounts walks that list until the summary
 * or single-item detail screen is reached.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EasyMotion2D;

public class UIMenu_Gashapon : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach this menu only after this component has woken.
    /// </summary>
    public static UIMenu_Gashapon singleton;
    public bool isServerLoading;
    /// <summary>
    /// Seconds between switches of the rotating activity banner in Update.
    /// </summary>
    private float tempActivityInteral = 5;

    /// <summary>
    /// Multiplies the reveal timer, so with 5 the Anim_AppearWeapon state moves on after more than
    /// 0.2 seconds (0.2 * 5 = 1.0).
    /// </summary>
    private float tempSpeed = 5;
    /// <summary>
    /// star, id, isExpCard and isMaterial are filled by OpenDetailInfoPanel for the item being
    /// revealed and then read by the PlayNewWeaponAnim coroutine.
    /// </summary>
    private int star = 1;
    private string id = string.Empty;
    private string starName = string.Empty;

    //檢查傾斜的值
    private Vector3 olddir = Vector3.zero;
    private Vector3 newdir = Vector3.zero;

    public GameObject root_MainPanel;
    public GameObject root_BeforeOpening;
    public GameObject root_AfterOpening;
    public GameObject root_WeaponsDisplay;
    public GameObject root_LastSingleWeaponInfo;

    public GameObject door;
    public GameObject skipBtn;

    public PackedSprite shakeText_1;
    public PackedSprite shakeText_2;

    public GameObject screenBtn;
    public GameObject obj_ShieldLayer;

    //---------------------- Animation
    public SpriteAnimation anim_CloseDoor;
    public SpriteAnimation anim_BoxOpened;
    public SpriteAnimation anim_BoxClosed;
    public SpriteAnimation anim_BoxLanding;
    public SpriteAnimation anim_BoxStaticClosed;
    public SpriteAnimation anim_BoxOpening;
    public SpriteAnimation anim_BoxBase;
    public SpriteAnimation anim_BigBolt;
    public SpriteAnimation anim_LeftSmallBolt;
    public SpriteAnimation anim_RightSmallBolt;
    public SpriteAnimation anim_MidSmallBolt;
    public SpriteAnimation anim_MeteorShower;
    public SpriteAnimation anim_ScreenWhite;
    public SpriteAnimation anim_CloseWeaponFrame;
    public SpriteAnimation anim_OpenWeaponFrame;
    public SpriteAnimation anim_NewWeapon;
    public SpriteAnimation anim_StarWeapon;
    public Animation anim_MainPanel_Head;
    public Animation anim_MainPanel_Gem;
    public Animation anim_MainPanel_Friend;
    public Animation anim_Result_Head;
    public Animation anim_Result_Main;
    public Animation anim_GemDiscount;
    public SpriteText text_FriendValueBtn;
    public SpriteText text_CurFriendValue;
    public SpriteText text_CurGem;
    public SpriteText text_FriendLotteryTimes;
    public SpriteText text_GemLotteryTimes;
    public GameObject gemNormalTexture;
    public string tempString;

    public GameObject button_GemGashapon;
    public GameObject button_FriendValueGashapon;
    public GameObject button_ConfirmLottery;
    public GameObject button_OKLottery;
    public GameObject button_CancelLottery;

    /// <summary>
    /// State handled by Update and StateTranslation; it is written only at the end of EntryAction,
    /// so code inside EntryAction's switch still sees the state being left.
    /// </summary>
    public UIGashaponState curUIState;
    private UIGashaponState lastUIState;
    private UIGashaponButton curUIButton;

    private bool isEnoughLottery = false;
    private EggType eggType;

    /// <summary>
    /// Index into lotteryWeaponsList kept as text; the WeaponDetail state parses it with int.Parse
    /// when more than one item was drawn.
    /// </summary>
    private string curSelectWeaponNum;
    private int lottery_friendValueTime;
    private int lottery_GemTime;
    /// <summary>
    /// Index of the item currently being revealed; ChangState_LotteryTen advances it and resets it
    /// to 0 after the last item.
    /// </summary>
    private int curLotteryCounts = 0;
    private bool isClickedScreen = false;

    /// <summary>
    /// Banners cycled by Update while the main panel shows; rotation only starts once it holds two
    /// or more entries.
    /// </summary>
    private List<GameObject> lotteryActivityTexture;

    /// <summary>
    /// Scroll offset of the result list saved before opening an item's detail; Vector3.zero means
    /// nothing is saved, and TotalWeaponFrames restores then clears it.
    /// </summary>
    private Vector3 lotteryListOldPos;

    private float tempActivityTIme;

    /// <summary>
    /// One timer shared by the box-opening delay, the text flashing and the popup delay;
    /// StateTranslation zeroes it before the states that count from it.
    /// </summary>
    private float tempTimes;
    /// <summary>
    /// Index of the next banner to show; wrapped to 0 once it reaches the list count.
    /// </summary>
    private int turnNumber;
    /// <summary>
    /// Timer for the Anim_AppearWeapon state, kept apart from tempTimes;
    /// DisplayWeaponDetailInfoPanel zeroes it when it fires.
    /// </summary>
    private float tempTime;

    private bool isExpCard;
    private bool isMaterial;
    private bool isClickScreen_1 = false;
    void Awake()
    {
        singleton = this;
        lotteryActivityTexture = new List<GameObject>();
    }

    // Use this for initialization
    void Start()
    {
        lotteryListOldPos = Vector3.zero;
        RefreshLotteryCount();
        lastUIState = UIGashaponState.None;
    }



    /// <summary>
    /// Resets the menu to the main panel. lastUIState is set to None first so EntryAction replays
    /// the header animations, and the weapon info plane and shield layer are cleared in case a
    /// previous draw left them on.
    /// </summary>
    public void EnterGashaponMenu()
    {
        HideAll();
        lastUIState = UIGashaponState.None;
        UIMenuControl.singleton.WeaponInfoPlane.SetActive(false);
        obj_ShieldLayer.active = false;
        root_AfterOpening.SetActive(false);

        EntryAction(UIGashaponState.DefaultPanel);
        curLotteryCounts = 0;

        MenuTutorialLogic.singleton.Tutorial_AtLotteryBtn();

        GashaponManager.singleton.RefushDataDisplay();
        RefreshLotteryCount();
    }

    /// <summary>
    /// Replays an already stored draw. It loads GameRunningData's lotteryLists into the manager and
    /// jumps straight to Anim_AppearWeapon, skipping the door and box animations. isClickedScreen
    /// is cleared so taps work again after an earlier skip.
    /// </summary>
    public void EnterDisplayLottery()
    {
        HideAll();
        UIMenuControl.singleton.WeaponInfoPlane.SetActive(false);

        curLotteryCounts = 0;
        isClickedScreen = false;
        obj_ShieldLayer.active = false;
        door.SetActive(true);
        GashaponManager.singleton.DesignGashaponList(GameRunningData.m_pIns.lotteryLists);

        if (GashaponManager.singleton.lotteryWeaponsList.Count > 1)
        {
            skipBtn.SetActive(true);
        }
        else
        {
            skipBtn.SetActive(false);
        }
        EntryAction(UIGashaponState.Anim_AppearWeapon);
    }

    /// <summary>
    /// Clearing lastUIState makes the next entry into DefaultPanel replay the header, gem and
    /// friend animations.
    /// </summary>
    public void SetLotteryLastState()
    {
        lastUIState = UIGashaponState.None;
    }

    void Update()
    {

        // Banner rotation example with three banners: every 5 seconds all are hidden and one is
        // shown, with turnNumber going 0, 1, 2, wrapping to 0, and so on.
        if (curUIState == UIGashaponState.DefaultPanel && lotteryActivityTexture.Count >= 2)
        {
            tempActivityTIme += Time.deltaTime;
            if (tempActivityTIme >= tempActivityInteral)
            {

                tempActivityTIme = 0;
                foreach (GameObject obj in lotteryActivityTexture)
                {
                    obj.SetActive(false);
                }
                if (turnNumber >= lotteryActivityTexture.Count)
                {
                    turnNumber = 0;
                }
                lotteryActivityTexture[turnNumber].SetActive(true);
                turnNumber++;

            }

        }


        // These checks are separate ifs, not else-ifs, so a state entered earlier in this frame is
        // handled again later in the same frame. For example, Anim_ScreenWhite switches to
        // Anim_AppearWeapon, and the reveal timer then starts counting in this same frame.
        if (curUIState == UIGashaponState.Prepare_OpenBox)
        {
            ShakePhoneForOpenBox();
        }

        if (curUIState == UIGashaponState.Anim_CloseDoor)
        {
            if (!anim_CloseDoor.isPlaying)
            {
                EntryAction(UIGashaponState.Anim_BoxLanding);
            }
        }
        if (curUIState == UIGashaponState.Anim_BoxLanding)
        {
            if (!anim_BoxLanding.isPlaying)
            {
                EntryAction(UIGashaponState.Prepare_OpenBox);
            }
        }
        // The box-opening sequence has no single clip to poll, so it moves on after a fixed 1.6
        // seconds counted in tempTimes, which StateTranslation zeroed on entry.
        if (curUIState == UIGashaponState.Anim_BoxOpening)
        {
            tempTimes += Time.deltaTime;
            if (tempTimes >= 1.6f)
            {

                tempTimes = 0;
                EntryAction(UIGashaponState.Anim_ScreenWhite);
            }
        }
        if (curUIState == UIGashaponState.Anim_ScreenWhite)
        {
            if (!anim_ScreenWhite.isPlaying)
            {
                anim_BoxOpened.Stop();
                if (GashaponManager.singleton.lotteryWeaponsList.Count > 1)
                {
                    skipBtn.SetActive(true);
                }
                else
                {
                    skipBtn.SetActive(false);
                }
                EntryAction(UIGashaponState.Anim_AppearWeapon);
            }
        }
        // After the frame-closing clip ends, ChangState_LotteryTen decides between the next item,
        // the summary list or the single-item detail.
        if (curUIState == UIGashaponState.Anim_DisappearWeapon)
        {
            if (!anim_CloseWeaponFrame.isPlaying)
            {
                ChangState_LotteryTen();
            }
        }
        if (curUIState == UIGashaponState.Anim_AppearWeapon)
        {
            DisplayWeaponDetailInfoPanel();
        }

        #region ------- 點擊字體的閃爍-------
        if (curUIState == UIGashaponState.Prepare_OpenBox)
        {
            // Alpha follows a cosine of roughly 200 degrees per second, so one cycle takes about
            // 1.8 seconds; at tempTimes = 0.45 the angle is about 90 degrees and alpha is about 0.
            float a = Mathf.Cos(3.14f / 180.0f * tempTimes * 200);
            shakeText_1.SetColor(new Color(255, 255, 255, a));
            tempTimes += Time.deltaTime;
        }
        if (curUIState == UIGashaponState.Popup_WeaponFrame && shakeText_2.gameObject.activeSelf)
        {
            float a = Mathf.Cos(3.14f / 180.0f * tempTimes * 200);
            shakeText_2.SetColor(new Color(255, 255, 255, a));
            tempTimes += Time.deltaTime;
        }

        // If the second prompt text has been hidden while the popup is up, it is shown again once
        // tempTimes passes 0.2 seconds.
        if (curUIState == UIGashaponState.Popup_WeaponFrame && !shakeText_2.gameObject.active)
        {
            tempTimes += Time.deltaTime;

            if (tempTimes > 0.2f)
            {
                tempTimes = 0;
                shakeText_2.gameObject.SetActive(true);
            }
        }
        #endregion
    }

    /// <summary>
    /// Reads the remaining draw counts from UIMenuControl and updates the labels. The friend button
    /// shows "10+" at 10 or more and the plain number otherwise. The gem badge is hidden at 0 or
    /// less, shows the number from 1 to 10 (3 shows "3") and shows "10+" above 10 (12 shows "10+").
    /// The friend badge is always hidden here.
    /// </summary>
    public void RefreshLotteryCount()
    {
        lottery_friendValueTime = UIMenuControl.singleton.GetGashaponCounts(EggWay.FriendValue);
        lottery_GemTime = UIMenuControl.singleton.GetGashaponCounts(EggWay.Gem);

        if (lottery_friendValueTime >= 10)
        {
            text_FriendValueBtn.Text = "10+" + GlobalText.Gashapon_TenLottery;
        }
        else if (lottery_friendValueTime >= 1)
        {
            text_FriendValueBtn.Text = lottery_friendValueTime + GlobalText.Gashapon_TenLottery;
        }
        else
        {
            text_FriendValueBtn.Text = lottery_friendValueTime + GlobalText.Gashapon_TenLottery;
        }

        // The friend-value label shows the user's gold field.
        text_CurFriendValue.Text = GameRunningData.m_pIns.userInfo.gold.ToString();
        text_CurGem.Text = GameRunningData.m_pIns.userInfo.gem.ToString();

        UIMenuControl.singleton.UpdateMenuLottery();

        text_FriendLotteryTimes.gameObject.SetActive(false);
        text_GemLotteryTimes.gameObject.SetActive(true);

        if (lottery_GemTime <= 0)
        {
            text_GemLotteryTimes.gameObject.SetActive(false);
        }
        else if (lottery_GemTime <= 10)
        {
            text_GemLotteryTimes.Text = lottery_GemTime.ToString();
        }
        else
        {
            text_GemLotteryTimes.Text = "10+";
        }
    }



    /// <summary>
    /// Maps the current state plus a button to the next state. Any pair not listed is ignored, so a
    /// button pressed in the wrong state has no effect here.
    /// </summary>
    private void StateTranslation(UIGashaponButton _button)
    {
        if (curUIState == UIGashaponState.DefaultPanel)
        {
            if (_button == UIGashaponButton.CardBox)
            {
                EntryAction(UIGashaponState.Anim_CloseDoor);

            }
        }
        else if (curUIState == UIGashaponState.Prepare_OpenBox)
        {
            if (_button == UIGashaponButton.ClickScreen || _button == UIGashaponButton.ShakeScreen)
            {
                // The shield layer stays on through the opening animation and is only turned off
                // again in TotalWeaponFrames, WeaponDetail with a single item, or the menu entry
                // methods.
                obj_ShieldLayer.active = true;
                tempTimes = 0;
                EntryAction(UIGashaponState.Anim_BoxOpening);
            }
        }
        else if (curUIState == UIGashaponState.Popup_WeaponFrame)
        {
            if (_button == UIGashaponButton.ClickScreen)
            {
                tempTimes = 0;
                EntryAction(UIGashaponState.Anim_DisappearWeapon);
            }
            if (_button == UIGashaponButton.Skip)
            {
                tempTimes = 0;
                EntryAction(UIGashaponState.TotalWeaponFrames);
            }
        }
        else if (curUIState == UIGashaponState.TotalWeaponFrames)
        {
            if (_button == UIGashaponButton.Back)
            {
                // A replayed draw returns to the stage panel, restoring the bottom buttons first
                // if the tutorial had shielded them; a fresh draw returns to the main panel.
                if (GameRunningData.m_pIns.isDisplayingLottery)
                {
                    if (IsAtTutorial())
                    {
                        UIMenu_Tutorial.singleton.RestoreBottomBtns();
                    }

                    UIMenuControl.singleton.Invoke_StagePanel();
                }
                else
                {
                    EntryAction(UIGashaponState.DefaultPanel);
                }
            }
            if (_button == UIGashaponButton.DetailInfo)
            {
                EntryAction(UIGashaponState.WeaponDetail);
            }
        }
        else if (curUIState == UIGashaponState.WeaponDetail)
        {
            if (_button == UIGashaponButton.Back)
            {
                // With one drawn item there is no summary list to go back to, so Back leaves to
                // the main panel or, for a replay, to the stage panel.
                if (GashaponManager.singleton.lotteryWeaponsList.Count <= 1 && !GameRunningData.m_pIns.isDisplayingLottery)
                {
                    EntryAction(UIGashaponState.DefaultPanel);
                }
                else if (GashaponManager.singleton.lotteryWeaponsList.Count <= 1 && GameRunningData.m_pIns.isDisplayingLottery)
                {
                    UIMenuControl.singleton.Invoke_StagePanel();
                }
                else
                {
                    EntryAction(UIGashaponState.TotalWeaponFrames);
                }
            }
        }
    }

    /// <summary>
    /// HideAll and CloseTotalAnim run first, so each state starts with every root panel hidden and
    /// the box clips stopped. anim_BoxBase and anim_MeteorShower are not stopped there, so they
    /// keep playing from landing through opening until Anim_ScreenWhite calls CloseSomeAnim.
    /// </summary>
    private void EntryAction(UIGashaponState _state)
    {
        HideAll();

        CloseTotalAnim();

        switch (_state)
        {

            case UIGashaponState.DefaultPanel:
                isClickScreen_1 = false;
                CloseDetailInfoPanel();
                door.SetActive(false);
                skipBtn.SetActive(false);

                root_MainPanel.SetActive(true);
                GashaponManager.singleton.obj_TipDialog.SetActive(false);

                RefreshLotteryCount();

                anim_GemDiscount.wrapMode = WrapMode.Loop;
                anim_GemDiscount.Play();
                // lastUIState has not been updated yet at this point, so this compares against the
                // state that came before the one being left.
                if (lastUIState != UIGashaponState.DefaultPanel)
                {
                    anim_MainPanel_Head.Play();
                    anim_MainPanel_Gem.Play();
                    anim_MainPanel_Friend.Play();
                }
                    // Rebuilds the banner list with only the gem texture each time the main panel
                    // is entered.
                    lotteryActivityTexture.Clear();

                    gemNormalTexture.SetActive(false);

                    gemNormalTexture.SetActive(true);
                    lotteryActivityTexture.Add(gemNormalTexture);

                break;

            case UIGashaponState.Anim_CloseDoor:
                isClickedScreen = false;
                SoundController.m_pIns.PlaySoundByNameSolo("CloseDoor");
                obj_ShieldLayer.active = true;

                anim_CloseDoor.Play();

                break;

            case UIGashaponState.Anim_BoxLanding:

                // The door object is turned on at landing and stays on through the reveal;
                // DefaultPanel, TotalWeaponFrames and single-item WeaponDetail turn it off.
                door.SetActive(true);

                anim_BoxLanding.Play();
                anim_MeteorShower.Play();
                anim_BoxBase.Play();
                break;

            case UIGashaponState.Prepare_OpenBox:
                anim_BoxStaticClosed.Play();

                anim_MeteorShower.Play();
                anim_BoxBase.Play();
                root_BeforeOpening.SetActive(true);

                break;

            case UIGashaponState.Anim_BoxOpening:
                anim_BoxOpening.Play();
                anim_BigBolt.Play();
                anim_LeftSmallBolt.Play();
                anim_MidSmallBolt.Play();
                anim_RightSmallBolt.Play();
                anim_BoxBase.Play();
                SoundController.m_pIns.PlaySoundByNameSolo("BoxShake");

                break;

            case UIGashaponState.Anim_ScreenWhite:
                CloseSomeAnim();
                SoundController.m_pIns.PlaySoundByNameSolo("BoxOpen");
                anim_BoxOpened.Play();
                anim_ScreenWhite.Play();
                break;

            case UIGashaponState.Anim_AppearWeapon:
                // The upper weapon component starts at zero scale for the reveal.
                UIMenuControl.singleton.WeaponInfoPlane_UpCom.transform.localScale = new Vector3(0, 0, 0);
                SoundController.m_pIns.PlaySoundByNameSolo("ShowCards");
                OpenDetailInfoPanel();
                break;

            case UIGashaponState.Popup_WeaponFrame:
                root_AfterOpening.SetActive(true);
                shakeText_2.gameObject.SetActive(true);
                break;

            case UIGashaponState.Anim_DisappearWeapon:
                CloseDetailInfoPanel();
                anim_CloseWeaponFrame.Play();
                skipBtn.SetActive(false);
                break;

            case UIGashaponState.TotalWeaponFrames:
                CloseDetailInfoPanel();
                door.SetActive(false);
                skipBtn.SetActive(false);
                root_WeaponsDisplay.SetActive(true);
                obj_ShieldLayer.active = false;

                anim_Result_Head.Play();

                ScrollListManager.instance.UpdateLotteryWeaponList(WayToWeaponList.Gashapon);
                ScrollListManager.instance.SettingWayToMaterialList(WayToMaterialList.Material_Lottery);



                // Restores the scroll offset saved when an item was opened, so coming back from
                // detail keeps the list where it was.
                if (lotteryListOldPos != Vector3.zero)
                {
                    ScrollListManager.instance.ShowPackageList(ScrollListManager.instance.lotteryList, lotteryListOldPos);
                    lotteryListOldPos = Vector3.zero;
                }
                else
                {
                    ScrollListManager.instance.ShowPackageList(ScrollListManager.instance.lotteryList);
                }

                // The scroll buttons appear only when more than four items were drawn.
                if (GashaponManager.singleton.lotteryWeaponsList.Count > 4)
                {
                    UIMenuControl.singleton.LotteryWeaponScrolllist.ShowWeaponScrollBtn();
                }


                MarkupPackageSomeWeapon(GashaponManager.singleton.lotteryWeaponsList.Count);

                if (IsAtTutorial())
                {
                    UIMenu_Tutorial.singleton.ShieldBottomBtns();
                }
                break;

            case UIGashaponState.WeaponDetail:
                // With one item there is no selection, so index 0 is shown. This branch also ends
                // the lottery tutorial step and does the package marking that TotalWeaponFrames
                // does for multi-item draws.
                if (GashaponManager.singleton.lotteryWeaponsList.Count <= 1)
                {
                    CloseDetailInfoPanel();
                    door.SetActive(false);
                    skipBtn.SetActive(false);
                    obj_ShieldLayer.active = false;

                    LotteryItemInfo data = GashaponManager.singleton.lotteryWeaponsList[0];

                    // Type 0 entries are weapons built by WeaponFactory and type 1 entries are
                    // materials; any other type leaves the detail view unchanged.
                    if (data.type == 0)
                    {
                        UIMenuControl.singleton.DisplayDetailWeaponInfo(WeaponFactory.Instance().CreateWeapon(data.itemId));
                    }
                    else if (data.type == 1)
                    {
                        UIMenu_DetailWeaponInfo.singleton.DisplayMaterialDeatilInfo(MaterialReader.Instance().GetMaterialById(data.itemId));
                    }



                    MenuTutorialLogic.singleton.Tutorial_EndLottery();

                    MarkupPackageSomeWeapon(1);

                    if (IsAtTutorial())
                    {
                        UIMenu_Tutorial.singleton.ShieldBottomBtns();
                    }
                }
                else
                {
                    LotteryItemInfo data = GashaponManager.singleton.lotteryWeaponsList[int.Parse(curSelectWeaponNum)];

                    if (data.type == 0)
                    {
                        UIMenuControl.singleton.DisplayDetailWeaponInfo(WeaponFactory.Instance().CreateWeapon(data.itemId));
                    }
                    else if (data.type == 1)
                    {
                        UIMenu_DetailWeaponInfo.singleton.DisplayMaterialDeatilInfo(MaterialReader.Instance().GetMaterialById(data.itemId));
                    }
                }

                root_LastSingleWeaponInfo.SetActive(true);
                UIMenu_DetailWeaponInfo.singleton.HideWeaponLock();
                break;

        }//end of switch

        // Recording the old state before storing the new one is what later lets DefaultPanel tell
        // whether it is being re-entered.
        lastUIState = curUIState;
        curUIState = _state;
    }

    /// <summary>
    /// Called every frame in Anim_AppearWeapon; with tempSpeed 5 it moves to Popup_WeaponFrame once
    /// more than 0.2 seconds have passed.
    /// </summary>
    private void DisplayWeaponDetailInfoPanel()
    {
        tempTime += Time.deltaTime;
        if (tempTime * tempSpeed > 1.0f)
        {
            tempTime = 0;
            EntryAction(UIGashaponState.Popup_WeaponFrame);
        }
    }

    /// <summary>
    /// For each weapon entry, the first four characters of itemId are the key; for example an id
    /// starting "1203" gives "1203". If the profile reports that key as new and it does not start
    /// with "00", the stored PackageNewWeaponCount goes up by one. The package view is refreshed
    /// afterwards. Each weapon itemId needs at least four characters, or Substring throws.
    /// </summary>
    private void MarkupPackageSomeWeapon(int _count)
    {
        foreach (LotteryItemInfo current in GashaponManager.singleton.lotteryWeaponsList)
        {
            if (current.type == 0)
            {
                string text = current.itemId.Substring(0, 4);
                if (ProfileManager.GetSingleton().IsNewWeaponInPackage(text) && text.Substring(0, 2) != "00")
                {
                    ProfileManager.GetSingleton().SetInt("PackageNewWeaponCount", 1 + ProfileManager.GetSingleton().GetInt("PackageNewWeaponCount", 0));
                }
            }
        }

        UIMenuControl.singleton.RefreshPackageWeapons();
    }

    /// <summary>
    /// Shows the item at curLotteryCounts. star, isExpCard, isMaterial and id are reset first so
    /// one item's values never carry over to the next. Weapons move the upper component to y = 50,
    /// which CloseDetailInfoPanel puts back to the origin.
    /// </summary>
    private void OpenDetailInfoPanel()
    {
        UIMenuControl.singleton.WeaponInfoPlane.SetActive(true);

        LotteryItemInfo data = GashaponManager.singleton.lotteryWeaponsList[curLotteryCounts];

        star = 1;
        isExpCard = false;
        isMaterial = false;
        id = string.Empty;

        if (data.type == 0)
        {
            Weapon tempWeapon = WeaponFactory.Instance().CreateWeapon(data.itemId);

            if (GameRunningData.m_pIns.isDisplayingLottery)
            {
                Debug.Log("Display Weapon");
            }
            UIMenuControl.singleton.WeaponInfoPlane.SetActive(true);
            UIMenuControl.singleton.DisplayDetailWeaponInfo(tempWeapon);
            UIMenuControl.singleton.WeaponInfoPlane_DownCom.SetActive(false);
            UIMenu_DetailWeaponInfo.singleton.HideWeaponLock();
            UIMenuControl.singleton.WeaponInfoPlane_UpCom.transform.localPosition = new Vector3(UIMenuControl.singleton.WeaponInfoPlane_UpCom.transform.localPosition.x, 50, 0);

            isExpCard = tempWeapon.isExpCard ? true : false;
            id = tempWeapon.id;
            star = tempWeapon.star;
        }
        else if (data.type == 1)
        {
            MaterialBase tempMaterialBase = MaterialReader.Instance().GetMaterialById(data.itemId);
            UIMenu_DetailWeaponInfo.singleton.DisplayMaterialDeatilInfo(tempMaterialBase);
            UIMenuControl.singleton.WeaponInfoPlane_DownCom.SetActive(false);
            UIMenu_DetailWeaponInfo.singleton.HideWeaponLock();
            UIMenuControl.singleton.WeaponInfoPlane_UpCom.transform.localPosition = new Vector3(UIMenuControl.singleton.WeaponInfoPlane_UpCom.transform.localPosition.x, 50, 0);
            star = tempMaterialBase.star;
            // Materials are flagged as exp cards so they skip the new-weapon animation and get
            // their prompt at once.
            isExpCard = true;
            isMaterial = false;
        }

        isClickScreen_1 = false;

        if (!isExpCard)
        {
            // Started by name so that StopCoroutine with the same string in CloseDetailInfoPanel
            // and the skip handler can stop it.
            StartCoroutine("PlayNewWeaponAnim");
        }
        else
        {
            root_AfterOpening.SetActive(true);
        }


    }

    /// <summary>
    /// Plays a new-weapon clip picked by star only when the profile has not yet recorded the
    /// weapon's four-character key as shown. The wait always uses the end time of the 4-5 star
    /// clip's state, whichever clip played. A star outside 1 to 5 plays nothing but still waits.
    /// root_AfterOpening, the tap prompt, appears only after that wait.
    /// </summary>
    IEnumerator PlayNewWeaponAnim()
    {
        if (id.Length > 0 && !ProfileManager.GetSingleton().SaveWeaponIsShow(id.Substring(0, 4)) && !isMaterial)
        {
            switch (star)
            {
                case 1:
                case 2:
                    anim_NewWeapon.Play("New Weapon Chinese-copper 1");
                    break;
                case 3:
                    anim_NewWeapon.Play("New Weapon chinese-silver 1");
                    break;
                case 4:
                case 5:
                    anim_NewWeapon.Play("New Weapon Chinese");
                    break;
            }

            yield return new WaitForSeconds(anim_NewWeapon.animationStates["New Weapon Chinese"].endTime);

        }

        root_AfterOpening.SetActive(true);
    }

    private void CloseDetailInfoPanel()
    {
        // Stopping the coroutine here keeps a pending reveal from turning root_AfterOpening back
        // on after the panel has closed.
        StopCoroutine("PlayNewWeaponAnim");
        anim_NewWeapon.Stop();
        anim_StarWeapon.Stop();
        UIMenuControl.singleton.WeaponInfoPlane.SetActive(false);
        UIMenuControl.singleton.WeaponInfoPlane_UpCom.transform.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Example with 10 items: each tap raises curLotteryCounts. The skip button shows while more
    /// than one item is still unseen, so it is hidden when curLotteryCounts reaches 9 and the last
    /// item appears. The next tap makes it 10, which resets it to 0 and opens the summary. A single
    /// item goes straight to WeaponDetail.
    /// </summary>
    private void ChangState_LotteryTen()
    {
        int _count = GashaponManager.singleton.lotteryWeaponsList.Count;

        if (_count > 1)
        {
            curLotteryCounts++;

            if (_count - curLotteryCounts > 1)
            {
                skipBtn.SetActive(true);
            }
            else
            {
                skipBtn.SetActive(false);
            }

            if (curLotteryCounts < _count)
            {
                EntryAction(UIGashaponState.Anim_AppearWeapon);
            }
            else
            {
                curLotteryCounts = 0;
                EntryAction(UIGashaponState.TotalWeaponFrames);
            }
        }
        else
        {
            EntryAction(UIGashaponState.WeaponDetail);
            skipBtn.SetActive(false);
        }
    }

    /// <summary>
    /// True only at the two tutorial progress values for evolution and skill upgrade; in those
    /// states the bottom buttons are shielded around the result screens.
    /// </summary>
    private bool IsAtTutorial()
    {
        int _tutorialProgress = GameRunningData.m_pIns.userInfo.tutorialProgress;

        if (_tutorialProgress == GameConstant.Tutorial_Evolution_BeginningTeachNode ||
            _tutorialProgress == GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode)
        {
            return true;
        }

        return false;
    }

    public void CloseTotalAnim()
    {
        anim_CloseDoor.Stop();
        anim_BoxClosed.Stop();
        anim_BoxOpened.Stop();
        anim_BoxLanding.Stop();
        anim_BoxStaticClosed.Stop();
        anim_BoxOpening.Stop();
        anim_BigBolt.Stop();
        anim_LeftSmallBolt.Stop();
        anim_MidSmallBolt.Stop();
        anim_RightSmallBolt.Stop();
        anim_ScreenWhite.Stop();
        anim_CloseWeaponFrame.Stop();
    }

    public void CloseSomeAnim()
    {
        anim_BoxBase.Stop();
        anim_MeteorShower.Stop();
    }

    private void HideAll()
    {
        root_MainPanel.SetActive(false);
        root_BeforeOpening.SetActive(false);

        root_WeaponsDisplay.SetActive(false);
        root_LastSingleWeaponInfo.SetActive(false);

        ScrollListManager.instance.HidePackageList(ScrollListManager.instance.lotteryList);
        UIMenuControl.singleton.LotteryWeaponScrolllist.HideWeaponScrollBtn();
    }

    /// <summary>
    /// Saves the profile and logs the daily draw statistic with the selected egg type and the
    /// manager's current draw time before starting the door animation. A tutorial progress of
    /// -10000 is replaced with -1 first.
    /// </summary>
    public void StartGasahpon()
    {
        ProfileManager.GetSingleton().SaveUserInfo();
        if (GameRunningData.m_pIns.userInfo.tutorialProgress == -10000)
        {
            GameRunningData.m_pIns.userInfo.tutorialProgress = -1;
        }
        StatisticsDialyAwardData.DailyInfo_Gashapon(eggType, GashaponManager.singleton.curGashaponTime);
        EntryAction(UIGashaponState.Anim_CloseDoor);
    }

    public void DisplayLotteryTipBtn_OK()
    {
        button_OKLottery.SetActive(true);
        button_ConfirmLottery.SetActive(false);
        button_CancelLottery.SetActive(false);
    }

    public void HideLotteryTipBtn_OK()
    {
        button_OKLottery.SetActive(false);
        button_ConfirmLottery.SetActive(true);
        button_CancelLottery.SetActive(true);
    }

    #region ------------ Invoke -------------

    private void Invoke_Back()
    {
        StateTranslation(UIGashaponButton.Back);
    }

    /// <summary>
    /// The button passes the egg type as a numeric string, which int.Parse turns into the EggType
    /// stored for StartGasahpon; text that is not a number throws. The manager then shows its
    /// prompt dialog.
    /// </summary>
    private void Invoke_SelectGashaponWay(string _type)
    {
        SoundController.m_pIns.PlaySoundByName("Select");

        eggType = (EggType)int.Parse(_type);

        curLotteryCounts = 0;
        GashaponManager.singleton.GashaponPromptDialog(eggType);
    }

    private void Invoke_StartClickBox()
    {
        StateTranslation(UIGashaponButton.ClickScreen);
    }

    /// <summary>
    /// isClickedScreen is set by Skip and cleared when the door closes or a stored lottery replay
    /// starts, so taps after a skip are ignored until the next draw.
    /// </summary>
    private void Invoke_WeaponPanel()
    {
        if (isClickedScreen)
        {
            return;
        }

        // Returns early while isClickScreen_1 is set; OpenDetailInfoPanel and DefaultPanel clear
        // that flag.
        if (isClickScreen_1)
        {
            isClickScreen_1 = true;
            return;
        }

        SoundController.m_pIns.PlaySoundByName("SelectCard");

        // The tap prompt is hidden before the transition, so it cannot stay visible while the
        // frame-closing clip plays.
        root_AfterOpening.SetActive(false);
        StateTranslation(UIGashaponButton.ClickScreen);
    }

    private void Invoke_SkipWeaponDisplay()
    {
        // Resets the reveal index and closes the current item panel before asking for the summary;
        // StateTranslation acts on Skip only in Popup_WeaponFrame.
        isClickedScreen = true;
        SoundController.m_pIns.PlaySoundByName("Select");
        curLotteryCounts = 0;
        CloseDetailInfoPanel();
        StopCoroutine("PlayNewWeaponAnim");
        root_AfterOpening.SetActive(false);
        StateTranslation(UIGashaponButton.Skip);
    }

    /// <summary>
    /// Both selection handlers store the list's scroll position and the chosen index before the
    /// transition, so the detail view and the later return to the list both have what they need.
    /// </summary>
    public void Invoke_SelectWeapon(int _index)
    {
        lotteryListOldPos = ScrollListManager.instance.lotteryList.transform.localPosition;
        curSelectWeaponNum = _index + string.Empty;
        StateTranslation(UIGashaponButton.DetailInfo);
    }

    public void Invoke_CheckMaterial(string _index)
    {
        lotteryListOldPos = ScrollListManager.instance.lotteryList.transform.localPosition;
        curSelectWeaponNum = _index;
        StateTranslation(UIGashaponButton.DetailInfo);
    }

    private void Invoke_BackToTotalWeapons()
    {
        SoundController.m_pIns.PlaySoundByName("Back");

        StateTranslation(UIGashaponButton.Back);
    }
    #endregion

    #region ----- Shake -----
    float tempTimeShake = 0;


    bool isFirstMove = false;
    /// <summary>
    /// Android only. The first call takes the accelerometer reading as a baseline, and every 0.5
    /// seconds a new reading is compared with it. A change of 0.5 or more on any axis counts as a
    /// shake; for example (0, 0, -1) to (0.6, 0, -1) triggers on x. The baseline is kept until a
    /// shake fires, and isFirstMove is then reset so the next box takes a fresh reading.
    /// </summary>
    private void ShakePhoneForOpenBox()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (isFirstMove == false)
            {
                isFirstMove = true;
                olddir = Input.acceleration;
            }


            tempTimeShake += Time.deltaTime;
            if (tempTimeShake >= 0.5f)
            {//0.5秒內不移動，則把olddir的值設為不移動時的值，之後則需移動很多才能判斷為移動
                tempTimeShake = 0;
                newdir = Input.acceleration;
                if (Mathf.Abs(newdir.x - olddir.x) >= 0.5f || Mathf.Abs(newdir.y - olddir.y) >= 0.5f || Mathf.Abs(newdir.z - olddir.z) >= 0.5f)
                {
                    isFirstMove = false;
                    StateTranslation(UIGashaponButton.ShakeScreen);

                }
            }

        }
    }

    #endregion

}
