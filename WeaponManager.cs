/*
 * Turns Weapon data into animated sprites for menus and battle. GetChangedClip copies the base
 * clip for a weapon's name, tints and shows or hides parts by color and star, and caches the
 * result by weapon id. InitByWeapon and ShowWeapon play that clip on a given object, while
 * ChangeStyle only installs it. BattleInit builds WeaponBattle objects either from the player's
 * equipped weapons or from the helping friend's weapon, matching prefabs by name. Instance is set
 * in Awake, so other scripts reach the manager only after that.
 */
using UnityEngine;
using System.Collections.Generic;
using EasyMotion2D;
using System;

public class WeaponManager : MonoBehaviour {

    public static WeaponManager Instance;


    public GameObject weaponSprite;                 

    /// <summary>
    /// Battle weapon objects keyed by equip index into the package's weapon list; rebuilt by each
    /// battle init and read by SetSingleWeaponPos.
    /// </summary>
    public Dictionary<int, GameObject> weaponSprites;

    public SpriteAnimationClip[] AnimationClips;                    //武器的动画剪辑

    /// <summary>
    /// Styled clips keyed by weapon id, so each id is duplicated and styled once.
    /// </summary>
    public Dictionary<string, SpriteAnimationClip> weaponClips;      //新生成的动画剪辑字典

    public int WeaponNum;

    public string currentWeaponId;

    public MonoBehaviour ObjectToInvoke;   // The object with the method.
    public string MethodToInvoke;

    private int maxEquip;               //最多武器数量


    public WeaponBattle[] weaponPrefabs;

    void Awake() {
        Instance = this;
        this.weaponClips = new Dictionary<string, SpriteAnimationClip>();
    }


    /// <summary>
    /// 显示武器动画
    /// </summary>
    /// <param name="_weapon"></param>
    public void InitByWeapon(Weapon _weapon, GameObject _obj, Vector3 _scale) {

        // Clearing first removes clips added earlier, so the object ends up holding only the new
        // clip.
        _obj.GetComponent<SpriteAnimation>().Clear();

        ShowWeapon(GetChangedClip(_weapon), _obj, _weapon.id, _scale);
    }


    public void ShowWeapon(SpriteAnimationClip _clip, GameObject _obj, string _wpId, Vector3 _scale) {

        SpriteAnimation anim = _obj.GetComponent<SpriteAnimation>();

        _obj.transform.localScale = _scale;

        anim.AddClip(_clip);

        // Setting clip before Play makes the new clip the default as well as the one playing.
        anim.clip = _clip;

        anim.Play(_clip.name);
    }



    public SpriteAnimationClip GetChangedClip(Weapon _weapon) {

        // A cached clip is returned as is; the color and star styling below runs only the first
        // time an id is seen.
        if (weaponClips.ContainsKey(_weapon.id)) {

            return weaponClips[_weapon.id];

        } else {

            // The base clip is picked by the enum value of WeaponName, so AnimationClips must be
            // ordered by that enum.
            SpriteAnimationClip _clip = SpriteAnimationClip.Duplicate(AnimationClips[(int)_weapon.WeaponName], true);

            SpriteAnimationComponent[] comps = _clip.subComponents;


            for (int i = 0; i < comps.Length; i++) {
                string _s = comps[i].fullPath;
                string[] strs = _s.Split('/');
                // Only paths with at least four '/'-separated parts are styled; the third part
                // names the piece and the fourth its variant.
                if (strs.Length >= 4) {
                    // Com pieces get their first keyframe tinted to the weapon color, or white for
                    // any other color.
                    if ("Com".Equals(strs[2])) {
                        switch (_weapon.Color) {
                            case WEAPON_COLOR.RED:
                            comps[i].keyFrames[0].color = MyColor.RED;
                            break;

                            case WEAPON_COLOR.BLUE:
                            comps[i].keyFrames[0].color = MyColor.BLUE;
                            break;

                            case WEAPON_COLOR.GREEN:
                            comps[i].keyFrames[0].color = MyColor.GREEN;
                            break;
                            default:
                            comps[i].keyFrames[0].color = Color.white;
                            break;
                        }
                    } else if ("Shell".Equals(strs[2])) {
                        switch (_weapon.Color) {
                            case WEAPON_COLOR.RED:
                            if ("red".Equals(strs[3])) {
                                comps[i].visible = true;
                            } else {
                                comps[i].visible = false;
                            }
                            break;
                            case WEAPON_COLOR.BLUE:
                            if ("blue".Equals(strs[3])) {
                                comps[i].visible = true;
                            } else {
                                comps[i].visible = false;
                            }
                            break;
                            case WEAPON_COLOR.GREEN:
                            if ("green".Equals(strs[3])) {
                                comps[i].visible = true;
                            } else {
                                comps[i].visible = false;
                            }
                            break;
                            default:
                            break;
                        }
                    }
                    // Checked apart from Com and Shell: a StarN piece is visible only when the
                    // weapon's star equals N, so a star 3 weapon shows just Star3.
                    if ("Star1".Equals(strs[2])) {
                        if (_weapon.star == 1) {
                            comps[i].visible = true;
                        } else {
                            comps[i].visible = false;
                        }
                    } else if ("Star2".Equals(strs[2])) {
                        if (_weapon.star == 2) {
                            comps[i].visible = true;
                        } else {
                            comps[i].visible = false;
                        }
                    } else if ("Star3".Equals(strs[2])) {
                        if (_weapon.star == 3) {
                            comps[i].visible = true;
                        } else {
                            comps[i].visible = false;
                        }
                    } else if ("Star4".Equals(strs[2])) {
                        if (_weapon.star == 4) {
                            comps[i].visible = true;
                        } else {
                            comps[i].visible = false;
                        }
                    } else if ("Star5".Equals(strs[2])) {
                        if (_weapon.star == 5) {
                            comps[i].visible = true;
                        } else {
                            comps[i].visible = false;
                        }
                    }
                }
            }

            // Init is called only after every component edit, and the clip is then cached under
            // the weapon id.
            _clip.Init(true);

            weaponClips.Add(_weapon.id, _clip);

            return _clip;
        }
    }


    //初始化战斗时候的装备
    public WeaponBattle[] BattleInit(bool isFriend) {
        if (isFriend) {
            return InitFriendWeapon();
        } else {
            return InitEquipedWeapon();
        }
    }


    /// <summary>
    /// 初始化当前装备
    /// </summary>
    public WeaponBattle[] InitEquipedWeapon() {
        Package package = GameRunningData.m_pIns.package;
        weaponSprites = new Dictionary<int, GameObject>();
        // currentEquips holds indices into package.weapons, one per equipped slot, and the result
        // array follows that slot order.
        maxEquip = package.currentEquips.Count;
        WeaponBattle[] weapons = new WeaponBattle[package.currentEquips.Count];
        for (int i = 0; i < package.currentEquips.Count; i++) {
            int equipindex = package.currentEquips[i];
            WeaponBattle weaponBattle = null;
            for (int j = 0; j < weaponPrefabs.Length; j++) {
                // A prefab matches when its object name equals the WeaponName enum text.
                if (package.weapons[package.currentEquips[i]].WeaponName.ToString() == weaponPrefabs[j].transform.name) {
                    // Battle weapons are created far off at (1000, 1000); SetSingleWeaponPos later
                    // reparents and positions them by equip index.
                    weaponBattle = Instantiate(weaponPrefabs[j], new Vector3(1000, 1000, 0), Quaternion.identity) as WeaponBattle;
                    weaponBattle.transform.name = package.weapons[equipindex].WeaponName.ToString();

                    SpriteAnimation anim = weaponBattle.GetComponent<SpriteAnimation>();
                    SpriteButton weaponButton = weaponBattle.GetComponent<SpriteButton>();
                    // If the same package index is equipped twice, only the first object is
                    // stored.
                    if (!weaponSprites.ContainsKey(equipindex)) {
                        weaponSprites.Add(equipindex, weaponBattle.gameObject);
                    }
                    ChangeStyle(package.weapons[equipindex], anim);
                }
            }
            // The battle object gets its own Clone of the package weapon and is bound to the
            // player before InitData runs.
            weaponBattle.weapon = package.weapons[equipindex].Clone();
            weaponBattle.isFriend = false;
            weaponBattle.character = BattleLogicManager.instance.Obj_player;
            weaponBattle.InitData();
            weapons[i] = weaponBattle;
        }
        return weapons;
    }
    /// <summary>
    ///  初始化好友辅助武器
    /// </summary>
    /// <returns></returns>
    public WeaponBattle[] InitFriendWeapon() {
        // weaponSprites is reset and not filled here, so after a friend init it holds no entries
        // for SetSingleWeaponPos.
        weaponSprites = new Dictionary<int, GameObject>();
        Weapon fw = new Weapon();
        // The friend weapon index becomes a string key into helpPartnerDic, and that entry's
        // weaponId is decoded by WeaponFactory.CreateWeapon.
        string fakeIndex = GameRunningData.m_pIns.curFriendWeaponIndex.ToString();
        fw = WeaponFactory.Instance().CreateWeapon(GameRunningData.m_pIns.helpPartnerDic[fakeIndex].weaponId);
        WeaponBattle[] weapons = new WeaponBattle[1];
        WeaponBattle weaponBattle = null;
        for (int j = 0; j < weaponPrefabs.Length; j++) {
            if (fw.WeaponName.ToString() == weaponPrefabs[j].transform.name) {
                weaponBattle = Instantiate(weaponPrefabs[j], new Vector3(9999, 9999, 0), Quaternion.identity) as WeaponBattle;
                weaponBattle.transform.name = fw.WeaponName.ToString();

                SpriteAnimation anim = weaponBattle.GetComponent<SpriteAnimation>();
                ChangeStyle(fw, anim);
            }
        }
        weaponBattle.weapon = fw.Clone();
        // The friend flag and character are set before InitData so it runs with them in place.
        weaponBattle.isFriend = true;
        weaponBattle.character = BattleLogicManager.instance.Obj_friend;
        weaponBattle.InitData();
        weapons[0] = weaponBattle;
        return weapons;
    }

    //武器初始化的外观修改
    public void ChangeStyle(Weapon _weapon, SpriteAnimation _animation) {
        // Installs the styled clip as default without playing it, unlike ShowWeapon.
        SpriteAnimationClip _clip1 = GetChangedClip(_weapon);
        _animation.AddClip(_clip1);
        _animation.clip = _clip1;
    }


    public void SetSingleWeaponPos(int _index, GameObject _parent, Vector3 _pos) {
        // The index is an equip index from InitEquipedWeapon; the object is reparented before
        // localPosition is set, so the position is relative to the new parent.
        weaponSprites[_index].transform.localScale = new Vector3(0.3f, 0.3f, 1);
        weaponSprites[_index].SetActive(true);
        weaponSprites[_index].transform.parent = _parent.transform;
        weaponSprites[_index].transform.localPosition = _pos;

    }

}
