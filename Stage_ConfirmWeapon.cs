/*
 * Fills the weapon confirmation panel shown before a stage starts, using the primary, second and
 * third weapon indices and the friend weapon key stored on GameRunningData. Each weapon that is
 * present gets its attribute sprite shifted by star count, its info and stars set through
 * GameConstant.SettingWeaponInfo, and a frame chosen by GameConstant.SetWeaponFrame. The second,
 * third and friend weapons are then reparented into the returned frame, and empty second and third
 * slots show placeholders instead. The two button handlers forward to UIMenu_Stage.singleton.
 */
using System.Collections.Generic;
using EasyMotion2D;
using UnityEngine;

public class Stage_ConfirmWeapon : MonoBehaviour {
    //----Staitc Param ----//
    public static Stage_ConfirmWeapon singleton;

    public GameObject obj_FirWeaponBG;
    public GameObject obj_SecWeaponBG, obj_ThiWeaponBG;
    public GameObject obj_SecWeaponBG_1, obj_ThiWeaponBG_1;
    /// <summary>
    /// Each frame list needs at least three entries, since SetWeaponFrame receives entries 0 to 2
    /// together with the star count.
    /// </summary>
    public List<GameObject> obj_FirWeaponFrames, obj_SecWeaponFrames, obj_ThiWeaponFrames, obj_FriendWeaponFrames;
    public GameObject obj_firWeapon, obj_secWeapon, obj_thiWeapon, obj_friWeapon;

    public SpriteAnimation anim_FirWeaponAttribute, anim_SecWeaponAttribute;
    public SpriteAnimation anim_ThisWeaponAttribute, anim_FriendWeaponAttribute;

    /// <summary>
    /// Star object lists handed to GameConstant.SettingWeaponInfo for the matching weapon.
    /// </summary>
    public List<GameObject> stars_FirWeapon;
    public List<GameObject> stars_SecWeapon;
    public List<GameObject> stars_ThiWeapon;
    public List<GameObject> stars_FriendWeapon;
    public GameObject FirWeapon_Star;
    public GameObject SecWeapon_Star;
    public GameObject ThiWeapon_Star;
    public GameObject FriendWeapon_Star;
    public SpriteText text_FirWeaponRank, text_SecWeaponRank, text_ThiWeaponRank, text_FriendWeaponRank;

    public GameObject obj_Chapter;
    public SpriteText text_Area;
    // 主武器
    public UIProgressBar primary_Attack, primary_Rate, primary_Capacity;
    // 辅武器
    public UIProgressBar bar_Attack, bar_Rate, bar_Capacity;

    public Animation anim_Confirm_Head, anim_Confirm_Main;

    public GameObject button_StartGame;

    void Awake() {
        singleton = this;
    }

    //----Self Script Function ----//

    /// <summary>
    /// 显示确认界面
    /// </summary>
    public void Init_ConfirmingPanel() {
        // Both animations start before the package check, so they play even when the method
        // returns early.
        anim_Confirm_Head.Play();
        anim_Confirm_Main.Play();

        // With no package or an empty weapon list, every slot keeps what it showed before.
        if (GameRunningData.m_pIns.package == null || GameRunningData.m_pIns.package.weapons.Count == 0) {
            Debug.Log("  GameRunningData.m_pIns.package is null ");
            return;
        }

        int index1 = GameRunningData.m_pIns.curPriWeaponIndex;
        int index2 = GameRunningData.m_pIns.curSecWeaponIndex;
        int index3 = GameRunningData.m_pIns.curThiWeaponIndex;
        // Key into helpPartnerDic; an empty string means there is no friend weapon.
        string friendWeapon = GameRunningData.m_pIns.curFriendWeaponIndex;

        if (UIMenu_Stage.singleton.isNormalStage) {
            obj_Chapter.SetActive(true);
            // Shows chapter and substage joined by a dash, so 3 and 2 give "3-2"; for other stage
            // kinds the label is hidden.
            text_Area.Text = UIMenu_Stage.singleton.currentStage + "-" + UIMenu_Stage.singleton.currentStageSub;
        } else {
            obj_Chapter.SetActive(false);
        }

        //弹出武器信息
        if (index1 != -1) {
            Weapon weapon1 = GameRunningData.m_pIns.package.weapons[index1];
            // Attribute x depends on star count: more than 3 gives -67, exactly 3 gives -60 and
            // fewer gives -62; y and z are kept.
            if (weapon1.star > 3) {
                anim_FirWeaponAttribute.transform.localPosition = new Vector3(-67, anim_FirWeaponAttribute.transform.localPosition.y, anim_FirWeaponAttribute.transform.localPosition.z);
            } else if (weapon1.star == 3) {
                anim_FirWeaponAttribute.transform.localPosition = new Vector3(-60, anim_FirWeaponAttribute.transform.localPosition.y, anim_FirWeaponAttribute.transform.localPosition.z);
            } else {
                anim_FirWeaponAttribute.transform.localPosition = new Vector3(-62, anim_FirWeaponAttribute.transform.localPosition.y, anim_FirWeaponAttribute.transform.localPosition.z);
            }

            primary_Attack.Value = weapon1.damage / GameConstant.MaxAttack;
            primary_Rate.Value = weapon1.rate / GameConstant.MaxRate;
            // The float cast makes this division fractional, so a capacity of 30 out of 60 fills
            // half the bar.
            primary_Capacity.Value = weapon1.capacity / (float)GameConstant.MaxCapacity;

            obj_FirWeaponBG.active = false;
            GameConstant.SettingWeaponInfo(weapon1, anim_FirWeaponAttribute, obj_firWeapon, stars_FirWeapon, text_FirWeaponRank);
            // The primary weapon icon keeps its current parent; only the other three icons are
            // moved into their frames.
            GameConstant.SetWeaponFrame(obj_FirWeaponFrames[0], obj_FirWeaponFrames[1], obj_FirWeaponFrames[2], weapon1.star, false);
        } else {
            // A missing primary weapon is only logged, and its slot keeps whatever it showed
            // before.
            Debug.LogError("Error: Primary Weapon isnull!");
        }

        if (index2 != -1) {
            Weapon weapon2 = GameRunningData.m_pIns.package.weapons[index2];
            // Second weapon offsets are -70, -64 and -67 for more than 3, exactly 3 and fewer
            // stars.
            if (weapon2.star > 3) {
                anim_SecWeaponAttribute.transform.localPosition = new Vector3(-70, anim_SecWeaponAttribute.transform.localPosition.y, anim_SecWeaponAttribute.transform.localPosition.z);
            } else if (weapon2.star == 3) {
                anim_SecWeaponAttribute.transform.localPosition = new Vector3(-64, anim_SecWeaponAttribute.transform.localPosition.y, anim_SecWeaponAttribute.transform.localPosition.z);
            } else {
                anim_SecWeaponAttribute.transform.localPosition = new Vector3(-67, anim_SecWeaponAttribute.transform.localPosition.y, anim_SecWeaponAttribute.transform.localPosition.z);
            }

            obj_SecWeaponBG.active = false;
            GameConstant.SettingWeaponInfo(weapon2, anim_SecWeaponAttribute, obj_secWeapon, stars_SecWeapon, text_SecWeaponRank);
            // SetWeaponFrame returns the frame in use, and the icon is placed inside it at local z
            // -1.
            GameObject tempWidget = GameConstant.SetWeaponFrame(obj_SecWeaponFrames[0], obj_SecWeaponFrames[1], obj_SecWeaponFrames[2], weapon2.star, false);
            obj_secWeapon.transform.parent = tempWidget.transform;
            obj_secWeapon.transform.localPosition = new Vector3(0, 0, -1);
        } else {
            // Empty second slot: hides the stars, attribute, icon and rank, shows the placeholder,
            // and sets the frame for star 0 with the last flag true.
            SecWeapon_Star.SetActiveRecursively(false);
            anim_SecWeaponAttribute.gameObject.SetActive(false);
            obj_secWeapon.SetActive(false);
            text_SecWeaponRank.gameObject.SetActive(false);

            obj_SecWeaponBG.active = true;
            obj_SecWeaponBG_1.SetActive(false);

            GameConstant.SetWeaponFrame(obj_SecWeaponFrames[0], obj_SecWeaponFrames[1], obj_SecWeaponFrames[2], 0, true);
        }

        if (index3 != -1) {
            Weapon weapon3 = GameRunningData.m_pIns.package.weapons[index3];

            // Same offsets as the second weapon.
            if (weapon3.star > 3) {
                anim_ThisWeaponAttribute.transform.localPosition = new Vector3(-70, anim_ThisWeaponAttribute.transform.localPosition.y, anim_ThisWeaponAttribute.transform.localPosition.z);
            } else if (weapon3.star == 3) {
                anim_ThisWeaponAttribute.transform.localPosition = new Vector3(-64, anim_ThisWeaponAttribute.transform.localPosition.y, anim_ThisWeaponAttribute.transform.localPosition.z);
            } else {
                anim_ThisWeaponAttribute.transform.localPosition = new Vector3(-67, anim_ThisWeaponAttribute.transform.localPosition.y, anim_ThisWeaponAttribute.transform.localPosition.z);
            }

            obj_ThiWeaponBG.active = false;
            GameConstant.SettingWeaponInfo(weapon3, anim_ThisWeaponAttribute, obj_thiWeapon, stars_ThiWeapon, text_ThiWeaponRank);
            GameObject tempWidget = GameConstant.SetWeaponFrame(obj_ThiWeaponFrames[0], obj_ThiWeaponFrames[1], obj_ThiWeaponFrames[2], weapon3.star, false);
            obj_thiWeapon.transform.parent = tempWidget.transform;
            obj_thiWeapon.transform.localPosition = new Vector3(0, 0, -1);
        } else {
            // Same empty-slot handling as the second weapon.
            ThiWeapon_Star.SetActiveRecursively(false);
            anim_ThisWeaponAttribute.gameObject.SetActive(false);
            obj_thiWeapon.SetActive(false);
            text_ThiWeaponRank.gameObject.SetActive(false);

            obj_ThiWeaponBG.active = true;
            obj_ThiWeaponBG_1.SetActive(false);

            GameConstant.SetWeaponFrame(obj_ThiWeaponFrames[0], obj_ThiWeaponFrames[1], obj_ThiWeaponFrames[2], 0, true);
        }

        if (friendWeapon.Length > 0) {
            Weapon friWeapon = new Weapon();
            // Rebuilt from the partner's weaponId; the key must exist in helpPartnerDic or the
            // lookup throws.
            friWeapon = WeaponFactory.Instance().CreateWeapon(GameRunningData.m_pIns.helpPartnerDic[friendWeapon].weaponId);

            // Friend offsets are -77, -70 and -73 for more than 3, exactly 3 and fewer stars.
            if (friWeapon.star > 3) {
                anim_FriendWeaponAttribute.transform.localPosition = new Vector3(-77, anim_FriendWeaponAttribute.transform.localPosition.y, anim_FriendWeaponAttribute.transform.localPosition.z);
            } else if (friWeapon.star == 3) {
                anim_FriendWeaponAttribute.transform.localPosition = new Vector3(-70, anim_FriendWeaponAttribute.transform.localPosition.y, anim_FriendWeaponAttribute.transform.localPosition.z);
            } else {
                anim_FriendWeaponAttribute.transform.localPosition = new Vector3(-73, anim_FriendWeaponAttribute.transform.localPosition.y, anim_FriendWeaponAttribute.transform.localPosition.z);
            }

            // Friend stats fill the bar_ set, which uses the same ratios as the primary bars.
            bar_Attack.Value = friWeapon.damage / GameConstant.MaxAttack;
            bar_Rate.Value = friWeapon.rate / GameConstant.MaxRate;
            bar_Capacity.Value = friWeapon.capacity / (float)GameConstant.MaxCapacity;

            GameConstant.SettingWeaponInfo(friWeapon, anim_FriendWeaponAttribute, obj_friWeapon, stars_FriendWeapon, text_FriendWeaponRank);
            GameObject tempWidget = GameConstant.SetWeaponFrame(obj_FriendWeaponFrames[0], obj_FriendWeaponFrames[1], obj_FriendWeaponFrames[2], friWeapon.star, false);
            obj_friWeapon.transform.parent = tempWidget.transform;
            obj_friWeapon.transform.localPosition = new Vector3(0, 0, -1);
        } else {
            // Only logged; the friend slot keeps whatever it showed before.
            Debug.LogError("Error: Friend Weapon is null!");
        }
    }

    /// <summary>
    /// Passes the weapon, target object and scale straight to WeaponManager.Instance.
    /// </summary>
    void SetWeaponItem(Weapon _weapon, GameObject _obj, Vector3 _scale) {
        WeaponManager.Instance.InitByWeapon(_weapon, _obj, _scale);
    }

    /// <summary>
    /// Places an attribute object by star count: fewer than 3 at (-62, 24), more than 3 at (-56,
    /// 26) and exactly 3 at (-59, 24), keeping z.
    /// </summary>
    void SetAttributePos(GameObject _obj, int _star) {
        if (_star < 3) {
            _obj.transform.localPosition = new Vector3(-62, 24, _obj.transform.localPosition.z);
        } else if (_star > 3) {
            _obj.transform.localPosition = new Vector3(-56, 26, _obj.transform.localPosition.z);
        } else {
            _obj.transform.localPosition = new Vector3(-59, 24, _obj.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Forwards to UIMenu_Stage.singleton, which must exist when this runs.
    /// </summary>
    void Invoke_Start() {
        UIMenu_Stage.singleton.Invoke_Start();
    }

    /// <summary>
    /// Forwards the weapon id unchanged to the stage menu.
    /// </summary>
    void Confirm_InquireWeapon(string _id) {
        UIMenu_Stage.singleton.Confirm_InquireWeapon(_id);
    }
}
