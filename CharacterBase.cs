/*
 * Shared base for a battle character: it mounts the equipped weapons, turns the body parts toward
 * an aim direction, plays recoil, runs the timed reload bar, swaps sprites by player level and
 * plays buff effects. Subclasses fill currentEquipWeapons and then call InitInBase, which mounts
 * the weapons and copies rotation rates from CharactorAnimation. Component_Charactor,
 * componentRotationRate and recoil_LastAngle are indexed together, and the last
 * Component_Charactor slot holds the active weapon. isShooting is shared by ChangeDirection,
 * Recoil and RecoilRecover, so aiming is locked from the recoil kick until Invoke runs
 * RecoilRecover.
 */
using System.Collections;
using System.Collections.Generic;
using ChooseWeapon.Constant;
using UnityEngine;
using EasyMotion2D;
using SpriteRenderer = EasyMotion2D.SpriteRenderer;
using Sprite = EasyMotion2D.Sprite;

public class CharacterBase : MonoBehaviour
{

    public delegate void ReloadCallback();
    public WeaponManager weaponManager;
    /// <summary>
    /// Body parts turned when aiming; InitWeapon overwrites the last slot with the active weapon
    /// object.
    /// </summary>
    public GameObject[] Component_Charactor;
    /// <summary>
    /// Per-part multipliers of the aim angle; InitLogic replaces this with CharactorAnimation's
    /// array, which must be at least as long as Component_Charactor.
    /// </summary>
    public float[] componentRotationRate;
    public Transform Position_Charactor;
    public GameObject[] Position_Weapons;
    public SpriteRenderer spriteRenderer;
    public SpriteAnimation spriteAnimation;

    protected WEAPON_TYPE weaponType;

    public WeaponBattle[] currentEquipWeapons;
    public WeaponBattle currentWeapon;
    protected Quaternion target;
    protected Vector3 attackDir;
    /// <summary>
    /// True from Recoil until RecoilRecover; while set, aiming and new recoil are ignored.
    /// </summary>
    protected bool isShooting = false;
    protected bool isButtonDown = false;
    /// <summary>
    /// Angle each part was last aimed at, so recoil can offset from it and recovery can return to
    /// it.
    /// </summary>
    protected float[] recoil_LastAngle;
    protected string currentEquipName;


    protected int equipIndex = 0;
    protected int currentEquipWeaponNumber;
    protected WEAPON_COLOR currentColor;

    public SpriteText Text_CurrentCap;
    public SpriteText Text_MaxCap;
    public UIProgressBar ProgressBar_Reload;
    public GameObject Obj_ProgressBG;
    public GameObject Obj_ProgressBar;
    public PackedSprite reloadText;


    protected Vector3 temple_Dir;

    public GameObject characterHand;

    //³õÊ¼Ä£
    public Sprite[] sprites_level0;

    //ÖÐ¼¶Ä£
    public Sprite[] sprites_level1;

    //¸ß¼¶Ä£
    public Sprite[] sprites_level2;

    protected bool isBreakReload = false;

    /// <summary>
    /// Fraction of the current reload, from 0 to slightly past 1, updated each fixed step and reset
    /// to 0 at the end.
    /// </summary>
    protected float reloadProgress = 0;

    public GameObject reloadBtn;

    protected bool isAutoShoot = false;
    //shotgun¶¯¹­ÅÅ¹ýÀ´
    public Transform Position_ShotgunP1;
    public Transform Position_ShotgunP2;

    public SpriteAnimation buffAnimation;

    protected void InitInBase()
    {
        equipIndex = 0;
        isBreakReload = false;
        // Sized before InitWeapon and InitLogic, since ChangeDirection and Recoil index it
        // alongside Component_Charactor.
        recoil_LastAngle = new float[Component_Charactor.Length];
        InitWeapon();
        InitLogic();
    }

    void InitWeapon()
    {
        // equipIndex must be a valid index into a non-empty currentEquipWeapons, which the
        // subclass fills before InitInBase.
        currentWeapon = currentEquipWeapons[equipIndex];
        currentEquipName = currentWeapon.weapon.WeaponName.ToString();
        GameObject attachPos = null;
        for (int i = 0; i < currentEquipWeapons.Length; i++)
        {
            attachPos = null;
            for (int j = 0; j < Position_Weapons.Length; j++)
            {
                // A weapon is matched to its mount by GameObject name; a weapon with no same-named
                // mount is skipped and left where it is.
                if (Position_Weapons[j].name == currentEquipWeapons[i].transform.name)
                {
                    attachPos = Position_Weapons[j];
                    break;
                }
            }
            if (attachPos == null)
            {
                continue;
            }
            currentEquipWeapons[i].gameObject.transform.parent = attachPos.transform;
            currentEquipWeapons[i].gameObject.transform.localScale = Vector3.one;
            currentEquipWeapons[i].gameObject.transform.position = attachPos.transform.position;
            if (i != equipIndex)
            {
                currentEquipWeapons[i].gameObject.SetActive(false);
            }
            else
            {
                // The active weapon becomes the last body part, so it turns with the aim and is
                // the part moved by _recoilBack in shotgun and sniper recoil.
                Component_Charactor[Component_Charactor.Length - 1] = currentEquipWeapons[i].gameObject;
            }
        }
    }

    void InitLogic()
    {
        isShooting = false;
        Obj_ProgressBG.SetActive(false);
        Obj_ProgressBar.SetActive(false);
        reloadBtn.SetActive(false);
        componentRotationRate = CharactorAnimation.m_pIns.componentRotationRate;
        currentEquipWeaponNumber = GameRunningData.m_pIns.package.currentEquips.Count;
    }

    public void ChangeDirection(Vector3 _dir)
    {
        if (isShooting)
        {
            return;
        }
        // Vector3.Angle is unsigned (0–180), so the sign comes from y: direction (0,-1,0) gives
        // 90, then -90, and with a rate of 0.5 that part turns to -45 degrees.
        float temp = Vector3.Angle(new Vector3(1, 0, 0), _dir);
        if (_dir.y < 0)
        {
            temp = -temp;
        }

        for (int i = 0; i < Component_Charactor.Length; i++)
        {
            target = Quaternion.AngleAxis(temp * componentRotationRate[i], Vector3.forward);
            // A null part logs an error and the loop goes on with the remaining parts.
            if (Component_Charactor[i] != null)
            {
                Component_Charactor[i].transform.rotation = target;
                float _angle = temp * componentRotationRate[i];
                recoil_LastAngle[i] = _angle;
            }
            else
            {
                Debug.LogError("Component_Charactor == null");
            }
        }
    }

    public void Recoil(float[] _recoilRotationRate, float recoilRotationDuraction, float _recoilBack)
    {
        if (isShooting)
        {
            return;
        }
        isShooting = true;
        // Sniper rifles and shotguns kick back by translation: every part but the last moves -8 on
        // its own x and the weapon moves by _recoilBack; other types rotate each part by its
        // offset added to its last aim angle.
        if (currentWeapon.weapon.weaponType == WEAPON_TYPE.Sniper_Rifles
          || currentWeapon.weapon.weaponType == WEAPON_TYPE.Shotguns)
            
        {
            for (int i = 0, j = Component_Charactor.Length - 1; i < j; i++)
            {
                Component_Charactor[i].transform.Translate(-8, 0, 0);
            }

            Component_Charactor[Component_Charactor.Length - 1].transform.Translate(_recoilBack, 0, 0);

        }
        else
        {
            for (int i = 0; i < Component_Charactor.Length; i++)
            {
                target = Quaternion.AngleAxis(recoil_LastAngle[i] + _recoilRotationRate[i], Vector3.forward);
                Component_Charactor[i].transform.rotation = target;
            }
        }
        // RecoilRecover runs after the duration in scaled time, so a pause delays it.
        Invoke("RecoilRecover", recoilRotationDuraction);
    }

    protected void RecoilRecover()
    {
        // Only undoes a kick that Recoil applied.
        if (!isShooting)
        {
            return;
        }
        if (currentWeapon.weapon.weaponType == WEAPON_TYPE.Sniper_Rifles ||
            currentWeapon.weapon.weaponType == WEAPON_TYPE.Shotguns)
        {
            // Parts move +8 to cancel the -8 kick, while the weapon returns to local zero, which
            // is where InitWeapon placed it on its mount.
            for (int i = 0, j = Component_Charactor.Length - 1; i < j; i++)
            {
                Component_Charactor[i].transform.Translate(8, 0, 0);
            }

            Component_Charactor[Component_Charactor.Length - 1].transform.localPosition = Vector3.zero;
        }
        else
        {
            for (int i = 0; i < Component_Charactor.Length; i++)
            {
                target = Quaternion.AngleAxis(recoil_LastAngle[i], Vector3.forward);
                Component_Charactor[i].transform.rotation = target;
            }
        }
        isShooting = false;
    }

    protected bool IsReturn()
    {
        // Updates are skipped when time is nearly frozen (scale below 0.01), on the result screen,
        // or after game over.
        if (Time.timeScale < 0.01f)
        {
            return true;
        }

        if (GameRunningData.m_pIns.m_State == UI_STATE.Result)
        {
            return true;
        }

        if (GameRunningData.m_pIns.isGameOver)
        {
            return true;
        }

        return false;
    }

    void Update()
    {
        if (IsReturn())
            return;
        // currentWeapon must already be set by InitInBase before the first Update that gets past
        // IsReturn.
        currentWeapon.UpdateProgress();

    }

    public void Shoot(int _leftBullet)
    {
        if (Text_CurrentCap != null)
        {
            Text_CurrentCap.Text = _leftBullet + "";
        }


        // On sub-stage 0 only the count text changes; the reload button is left as it is.
        if (GameRunningData.m_pIns.currentSubStage == 0)
            return;

        // The reload button appears at 20% of capacity or less and hides above it: with capacity
        // 30 it shows at 6 bullets and hides at 7. The activeSelf checks avoid toggling it on
        // every shot.
        if (_leftBullet <= currentWeapon.weapon.capacity * 0.2f && !reloadBtn.activeSelf)
        {
            reloadBtn.SetActive(true);
        }
        else if (_leftBullet > currentWeapon.weapon.capacity*0.2 && reloadBtn.activeSelf)
        {
            reloadBtn.SetActive(false);
        }
    }

    public void Reload(ReloadCallback callback, float _ratio, float _loadRatio)
    {
        reloadBtn.SetActive(false);
        StartCoroutine(reloadContinue(callback, _ratio, _loadRatio));
    }

    IEnumerator reloadContinue(ReloadCallback callback, float _ratio, float _loadRatio)
    {
        // Full reload time is reloadTime × _ratio, and _loadRatio sets how much of it remains.
        // With reloadTime 2, _ratio 1 and _loadRatio 0.5, realTime is 2 and nowTime 1, so the bar
        // starts near 0.5 and fills to 1.
        float nowTime = currentWeapon.weapon.reloadTime * _ratio;
        float realTime = nowTime;
        nowTime = _loadRatio * realTime;

        reloadProgress = 0;
        ProgressBar_Reload.gameObject.SetActive(true);
        Obj_ProgressBG.SetActive(true);
        Obj_ProgressBar.SetActive(true);
        if(reloadText != null)
        {
        reloadText.gameObject.SetActive(true);
        }
        
        // The sound is chosen from the weaponType field: assault, submachine and light machine
        // guns share one clip, handguns use another, and types not named here get the shotgun
        // clip.
        if (weaponType == WEAPON_TYPE.Assault_Rifles ||
            weaponType == WEAPON_TYPE.Sub_Machine_Guns ||
            weaponType == WEAPON_TYPE.Light_Machine_Guns)
        {
            SoundController.m_pIns.PlaySoundByName("BigWeaponReload");
        }	
        else if (weaponType == WEAPON_TYPE.Handguns)
        {
            SoundController.m_pIns.PlaySoundByName("SmallWeaponReload");
        }	
        else if (weaponType == WEAPON_TYPE.Sniper_Rifles)
        {
            SoundController.m_pIns.PlaySoundByName("");
        }	
        else
        {
            SoundController.m_pIns.PlaySoundByName("sound-Shotguns Loading");
        }		

        // Each pass subtracts one fixed timestep and waits for the next physics step, so the
        // countdown follows fixed steps and halts while the time scale is 0; it ends once nowTime
        // drops below 0, leaving the bar slightly past 1.
        while (nowTime >= 0)
        {
            nowTime -= Time.fixedDeltaTime;
            ProgressBar_Reload.Value = 1 - nowTime / realTime;

            reloadProgress = ProgressBar_Reload.Value;
            yield return new WaitForFixedUpdate();
        }

        ProgressBar_Reload.gameObject.SetActive(false);
        Obj_ProgressBG.SetActive(false);
        Obj_ProgressBar.SetActive(false);

        if(reloadText != null)
            reloadText.gameObject.SetActive(false);
        
        if (Text_CurrentCap != null)
        {
            Text_CurrentCap.Text = string.Empty + currentWeapon.weapon.capacity;
        }
        reloadBtn.SetActive(false);
        // The callback runs after the bar is hidden and the count text shows full capacity;
        // reloadProgress is reset only after it returns.
        callback();
        reloadProgress = 0;
    }

     public void ChangeFacade(int _level)
    {
        SpriteRenderer render =null;
        // Stops before the last part, the weapon, and skips index 2, whose sprite stays unchanged;
        // each other part i takes sprite i from the level's array.
        for (int i = 0; i < Component_Charactor.Length-1; i++)
        {
            render = Component_Charactor[i].GetComponent<SpriteRenderer>();
            if (i != 2)
            {
                render.Clear();
                // Levels 0 and 1 pick their own arrays; any other value, including 2 or a
                // negative, uses sprites_level2.
                if (_level == 0)
                {
                    render.AttachSprite(sprites_level0[i]);
                }
                else if (_level == 1)
                {
                    render.AttachSprite(sprites_level1[i]);
                }
                else
                {
                    render.AttachSprite(sprites_level2[i]);
                }
                render.Apply();
            }
        }
        // The hand uses the entry at Component_Charactor.Length - 1, so each sprite array needs at
        // least as many entries as there are parts.
        render = characterHand.GetComponent<SpriteRenderer>();
        render.Clear();
        if (_level == 0)
        {
            render.AttachSprite(sprites_level0[Component_Charactor.Length-1]);
        }
        else if (_level == 1)
        {
            render.AttachSprite(sprites_level1[Component_Charactor.Length - 1]);
        }
        else
        {
            render.AttachSprite(sprites_level2[Component_Charactor.Length - 1]);
        }
        render.Apply();
    }

     public void ManualReload()
     {
         currentWeapon.ManualReload();
         // The button is hidden here as well, as Reload does when a reload starts.
         reloadBtn.SetActive(false);
     }

     public void PlayBuffAnimation(int _index)
     {
         // Stopping first means index 0 or any unlisted index leaves no buff animation running.
         buffAnimation.StopAll();
         switch (_index)
         {
             case 0://ÎÞbuff
                 break;
             case 1:
                 buffAnimation.Play("ReleaseSkill_Fire");
                 break;
             case 2:
                 buffAnimation.Play("ReleaseSkill_Ice");
                 break;
             case 3:
                 buffAnimation.Play("ReleaseSkill_Thunder");
                 break;
             default:
                 break;
         }
     }

}
