/*
 * Singleton MonoBehaviour that carries out weapon-skill effects on the player, the friend, the
 * fence and the enemies in the scene. Fire, ice and thunder attacks run as coroutines that place
 * strikes at random or given spots every 0.2 seconds. Each strike sends an MSG_Game message to
 * every object tagged Enemy within SkillData.m_pIns.range times a range factor. Buffs multiply
 * damage or reload time on the player's equipped weapons, and on the friend's first weapon when
 * the selected friend has a weapon. Timed buffs undo themselves by division in a coroutine or
 * through Invoke, while DamageResumeAll recomputes damage from scratch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 武器技能工坊
/// </summary>
public class WeaponSkillFactory : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started and must not be used
    /// earlier.
    /// </summary>
    public static WeaponSkillFactory instance;

    //反冲范围
     int CicleRadius;
    /// <summary>
    /// Holds the HP, mitigation and half-HP skill state that several methods below read and write.
    /// </summary>
    public Fence fence;
    public Character_Player player;
    public Character_Friend friend;
    /// <summary>
    /// Set by CreateFireBomb and read later by BombFinish. A new CreateFireBomb call overwrites
    /// them for fire bombs from earlier calls that have not yet landed.
    /// </summary>
    private float fireDamage;
    private float damageRange;
    private bool isRevive;
    /// <summary>
    /// Multiplier last applied by DamageUPAllColor, divided out before the next one is applied. It
    /// starts at 1 so the first call only multiplies.
    /// </summary>
    private float HalfHpRank = 1f;
    /// <summary>
    /// UI slots unmasked by the previous DamageUPAllColor call; they are masked again on the next
    /// call.
    /// </summary>
    private List<int> lastIndex = new List<int>();

    private int[] fireskillIndexs = new int[9] { 16, 19, 22, 25, 28, 31, 34, 37, 40 };

    void Start()
    {
        instance = this;
        CicleRadius = 70;
    }

    public void CreateFireBomb(int _num, float _range, Vector3 _direction,float _damage,float _damageRange,bool _isRevive)
    {
        // The coroutine starts before the fields below are set. This works because FireBomb only
        // launches the effect, and damage is read later in BombFinish.
        StartCoroutine(StartFirBomb(_num, _range, _direction));
        fireDamage = _damage;
        damageRange = _damageRange;
        isRevive = _isRevive;
    }

    IEnumerator StartFirBomb(int _num, float _range, Vector3 _direction)
    {
        // Three modes are chosen by exact float equality on _range. At 0, _num bombs are scattered
        // over a fixed area. At 0.6f, one bomb falls on _direction and _num is ignored. Any other
        // value scatters _num bombs in a square of half-width CicleRadius * _range around
        // _direction.
        if (_range == 0)
        {
            for (int i = 0; i < _num; i++)
            {
                // Uses the integer overload of Random.Range, so coordinates are whole numbers and
                // the upper bound is excluded.
                Vector3 direction = new Vector3(Random.Range(-173, 253), Random.Range(-182, 102), 0);
                FireBomb(direction);
                yield return new WaitForSeconds(0.2f);
            }               
        }
        else if(_range == 0.6f)
        {
            FireBomb(_direction);
        }
        else
        {
            for (int i = 0; i < _num; i++)
            {
                // Float overload of Random.Range; with CicleRadius 70 and _range 0.5, x lands
                // within 35 units either side of _direction.x.
                Vector3 direction = new Vector3(Random.Range(_direction.x - CicleRadius * _range, _direction.x + CicleRadius * _range), Random.Range(_direction.y - CicleRadius * _range, _direction.y + CicleRadius * _range), 0);
                FireBomb(direction);
                yield return new WaitForSeconds(0.2f);
            }               
        }
    }

    private void FireBomb(Vector3 Direction)
    {
        GameObject Bomb1 = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_FireBall);
        // The effect receives its target through SendMessage, so the prefab must have a
        // SetDestination method.
        Bomb1.SendMessage("SetDestination", Direction);
        // Starts the fireball 300 units left of the target at a fixed height of 360.
        Vector3 ss = new Vector3(Direction.x - 300, 360,0);
        Direction = Direction - ss;
        Bomb1.transform.position = ss;
        Vector3 V = new Vector3(Bomb1.transform.position.x - Direction.x, Bomb1.transform.position.y - Direction.y, 0);
        //求出角度
        float R = Vector3.Angle(new Vector3(1, 0, 0), V);
        // Vector3.Angle is unsigned (0 to 180), and the result is turned 90 degrees further about
        // z.
        Bomb1.transform.rotation = Quaternion.AngleAxis(R + 90, Vector3.forward);
    }

    /// <summary>
    /// 炸弹爆炸
    /// </summary>
    /// <param name="_position"></param>
    public void BombFinish(Vector3 _position)
    {
        // Plays the sound and two effects where a fire bomb lands. It then damages enemies using
        // the fireDamage, damageRange and isRevive values left by the latest CreateFireBomb.
        SoundController.m_pIns.PlaySoundByNameSolo("Fire");
        GameObject degradation2 = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Bomb);//火焰烟雾
        degradation2.transform.position = _position;
        degradation2 = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_BombLeft);//火焰烟雾
        degradation2.transform.position = _position;

        //对范围内的敌人进行伤害
        MsgItemFireBomb msg = new MsgItemFireBomb();
        msg.isRevive = isRevive;
        // The cast truncates, so 99.9 damage becomes 99.
        msg.m_Power = (int)fireDamage;
        var array = GameObject.FindGameObjectsWithTag("Enemy");
        for(int i = 0; i < array.Length; i++)
        {
            Vector2 position = new Vector2(array[i].transform.position.x, array[i].transform.position.y);
            // Compares only x and y. For example, with SkillData range 100 and damageRange 1.5,
            // enemies within 150 units are hit.
            if (Vector2.Distance(_position, position) <= SkillData.m_pIns.range * damageRange)
            {
                array[i].SendMessage("MSG_Game", msg);
            }
        }
    }


    public void CreateIceBomb(int _level, int _num, float _range, Vector3 _position,float _damage,float _damageRange,bool _isRevive)
    {
        // Unlike the fire path, all values travel as arguments, so strikes from different calls
        // keep their own damage and range.
        StartCoroutine(StartIceBomb(_level, _num, _range, _position, _damage, _damageRange, _isRevive));
    }

    public IEnumerator StartIceBomb(int _level, int _num, float _range, Vector3 _position, float _damage, float _damageRange, bool _isRevive)
    {
        // Same three _range modes as StartFirBomb.
        if (_range == 0)
        {
            for (int i = 0; i < _num; i++)
            {
                Vector3 direction = new Vector3(Random.Range(-173, 253), Random.Range(-182, 102), 0);
                IceBomb(_level, direction, _damage, _damageRange, _isRevive);
                yield return new WaitForSeconds(0.2f);
            }
        }
        else if (_range == 0.6f)
        {
            IceBomb(_level, _position, _damage, _damageRange, _isRevive);
        }
        else
        {
            for (int i = 0; i < _num; i++)
            {
                Vector3 position = new Vector3(Random.Range(_position.x - CicleRadius * _range, _position.x + CicleRadius * _range), Random.Range(_position.y - CicleRadius * _range, _position.y + CicleRadius * _range), 0);
                IceBomb(_level, position, _damage, _damageRange, _isRevive);
                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    private void IceBomb(int _level, Vector3 _position,float _damage, float _damageRange, bool _isRevive)
    {
        SoundController.m_pIns.PlaySoundByNameSolo("Ice");

        // Unlike fire, the effect is spawned and damage is dealt at once, with no later landing
        // callback.
        EffectFactory.m_pInstance.CreateBossEffect(EFFECT_TYPE.Effect_Ice,_position);
        Bomb_Ice(_level, _position, _damage, _damageRange, _isRevive);
    }

    private void Bomb_Ice(int _level,Vector3 _position,float _damage, float _damageRange, bool _isRevive)
    {
        //对范围内的敌人进行伤害
        MsgSkillIce msg = new MsgSkillIce();
        msg.m_Power = (int)_damage;
        msg.isRevive = _isRevive;
        var array = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < array.Length; i++)
        {
            Vector2 position = new Vector2(array[i].transform.position.x, array[i].transform.position.y);
            // Same radius rule as BombFinish, using the _damageRange passed in.
            if (Vector2.Distance(_position, position) <= SkillData.m_pIns.range * _damageRange)
            {
                array[i].SendMessage("MSG_Game", msg);
            }
        }
    }

    public void CreateThunder(int _level , int _num, float _range, Vector3 _position, float _damage, float _damageRange, bool _isRevive)
    {
        // Same flow as the ice attack, with thunder sound, effect and message.
        StartCoroutine(StartThunder(_level, _num, _range, _position, _damage, _damageRange, _isRevive));
    }

    IEnumerator StartThunder(int _level, int _num, float _range, Vector3 _position, float _damage, float _damageRange, bool _isRevive)
    {
        if (_range == 0)
        {
            for (int i = 0; i < _num; i++)
            {
                Vector3 direction = new Vector3(Random.Range(-173, 253), Random.Range(-182, 102), 0);
                Thunder(_level,direction, _damage, _damageRange, _isRevive);
                yield return new WaitForSeconds(0.2f);
            }
        }
        else if (_range == 0.6f)
        {
            Thunder(_level,_position, _damage, _damageRange, _isRevive);
        }
        else
        {
            for (int i = 0; i < _num; i++)
            {
                Vector3 position = new Vector3(Random.Range(_position.x - CicleRadius * _range, _position.x + CicleRadius * _range), Random.Range(_position.y - CicleRadius * _range, _position.y + CicleRadius * _range), 0);
                Thunder(_level, position, _damage, _damageRange, _isRevive);
                yield return new WaitForSeconds(0.2f);
            }
        }
    }

    private void Thunder(int _level, Vector3 _position, float _damage, float _damageRange, bool _isRevive)
    {
        SoundController.m_pIns.PlaySoundByNameSolo("Wind");

        EffectFactory.m_pInstance.CreateBossEffect(EFFECT_TYPE.Effect_Thunder, _position);
        Bomb_Thunder(_level, _position, _damage, _damageRange, _isRevive);
    }

    private void Bomb_Thunder(int _level, Vector3 _position, float _damage, float _damageRange, bool _isRevive)
    {
        //对范围内的敌人进行伤害
        MsgSkillThunder msg = new MsgSkillThunder();
        msg.m_Power = (int)_damage;
        msg.isRevive = _isRevive;
        var array = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < array.Length; i++)
        {
            Vector2 position = new Vector2(array[i].transform.position.x, array[i].transform.position.y);
            // Hits enemies within SkillData.m_pIns.range * _damageRange of the strike point,
            // measured in x and y.
            if (Vector2.Distance(_position, position) <= SkillData.m_pIns.range * _damageRange )
            {
                array[i].SendMessage("MSG_Game", msg);
            }
        }
    }

    /// <summary>
    /// 武器攻击力增加,duration=-1意味着该武器攻击增加在整个战斗需要计算
    /// </summary>
    /// <param name="color">想要增加的武器</param>
    /// <param name="_ratio">增加比例</param>
    public void WeaponDamageUp(WEAPON_COLOR color, float _ratio, float _duration, int _index)
    {
        // With a duration, shows the text on slot _index and schedules Reduce to divide the boost
        // back out. With -1 the boost stays until DamageResumeAll recomputes damage.
        if (_duration != -1)
        {
            WeaponSkillManager.instance.UISkills[_index].ShowSkillDescribe(_duration, "攻击提升");
        }

        // Every equipped player weapon of this color is scaled.
        foreach (WeaponBattle weapon in player.currentEquipWeapons)
        {
            if (weapon.weapon.Color == color)
            {
                weapon.weapon.damage *= _ratio;
            }
        }
        // Checks the selected friend in GameRunningData but scales friend.currentEquipWeapons[0],
        // so those two must describe the same weapon.
        if (GameRunningData.m_pIns.selectFriend != null && GameRunningData.m_pIns.selectFriend.weapon != null)
        {
            if (GameRunningData.m_pIns.selectFriend.weapon.Color == color)
            {
                friend.currentEquipWeapons[0].weapon.damage *= _ratio;
            }
        }
        if (_duration != -1)
        {
            StartCoroutine(Reduce(color, _ratio, _duration, _index));
            player.PlayBuffAnimation((int)color);
        }
    }

    /// <summary>
    /// Untimed overload with no UI text and no undo; WSSoulOfFighter pairs it with DamageResumeAll.
    /// </summary>
    public void WeaponDamageUp(WEAPON_COLOR color, float _ratio)
    {
        foreach (WeaponBattle weapon in player.currentEquipWeapons)
        {
            if (weapon.weapon.Color == color)
            {
                weapon.weapon.damage *= _ratio;
            }
        }
        if (GameRunningData.m_pIns.selectFriend != null && GameRunningData.m_pIns.selectFriend.weapon != null)
        {
            if (GameRunningData.m_pIns.selectFriend.weapon.Color == color)
            {
                friend.currentEquipWeapons[0].weapon.damage *= _ratio;
            }
        }
    }

    /// <summary>
    /// Undoes the boost by dividing by the same ratio; for example, 100 × 1.5 = 150, and after the
    /// wait 150 / 1.5 = 100.
    /// </summary>
    IEnumerator Reduce(WEAPON_COLOR color, float _ratio, float _duration, int _index)
    {
        yield return new WaitForSeconds(_duration);
        player.PlayBuffAnimation(0);
        foreach (WeaponBattle weapon in player.currentEquipWeapons)
        {
            if (weapon.weapon.Color == color)
            {
                weapon.weapon.damage /= _ratio;
            }
        }
        if (GameRunningData.m_pIns.selectFriend != null && GameRunningData.m_pIns.selectFriend.weapon != null)
        {
            if (GameRunningData.m_pIns.selectFriend.weapon.Color == color)
            {
                friend.currentEquipWeapons[0].weapon.damage /= _ratio;
            }
        }
    }

    public bool ReduceHp(int hp)
    {
        // Refuses when the fence has hp or less left; for example, HP 50 with cost 50 returns
        // false and nothing is taken.
        if (fence.m_HP <= hp)
        {
            return false;
        }
        MsgDamage msg = new MsgDamage();
        msg.m_DirectHarm = hp;
        // The cost is direct harm that skips mitigation.
        msg.m_ignoreMitigate = true;
        fence.BeAttack(msg);
        fence.UIFresh();
        return true;
    }

    /// <summary>
    /// Uses the same threshold as ReduceHp, so a true result means ReduceHp would go ahead if HP
    /// has not changed in between.
    /// </summary>
    public bool CheckHp(int hp)
    {
        if(fence.m_HP <= hp)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public void SetDeadLine(int _deadLine,int _index)
    {
        fence.SetDeadLine(_deadLine, _index);
    }

    public void RecoverHp(int _hp)
    {
        // Clamps at base HP: 90 + 30 with base 100 gives 100.
        fence.m_HP += _hp;
        if (fence.m_HP >= fence.m_BaseHP)
        {
            fence.m_HP = fence.m_BaseHP;
        }
        fence.UIFresh();

        player.PlayBuffAnimation(3);
        // Invoke looks the method up by name, so renaming StopAnimation breaks the call.
        Invoke("StopAnimation", 0.5f);
    }

    private void StopAnimation()
    {
        player.PlayBuffAnimation(0);
    }

    public void MitigateDamage(float ratio,float duration,int _index)
    {
        fence.mitigate = ratio;
        WeaponSkillManager.instance.UISkills[_index].ShowSkillDescribe(duration, "防御增强");
        // After duration seconds RecoverMitigate sets mitigate to 0, not to whatever value it had
        // before.
        Invoke("RecoverMitigate", duration);
        player.PlayBuffAnimation(3);
    }

    private void RecoverMitigate()
    {
        player.PlayBuffAnimation(0);
        fence.mitigate = 0;
    }

    public void FriendFury(float ratio, float duration, int _index)
    {
        // With no selected friend or no friend weapon, nothing happens at all, including the UI
        // text.
        if(GameRunningData.m_pIns.selectFriend != null && GameRunningData.m_pIns.selectFriend.weapon!=null)
        {
            friend.currentEquipWeapons[0].weapon.damage *= ratio;
            StartCoroutine(RecoverFury(ratio, duration, _index));
            friend.PlayBuffAnimation(1);
        }
    }

    IEnumerator RecoverFury(float _ratio,float _duration, int _index)
    {
        // The text is shown before the wait, and the division after it undoes the multiply made in
        // FriendFury.
        WeaponSkillManager.instance.UISkills[_index].ShowSkillDescribe(_duration, "队友觉醒");
        yield return new WaitForSeconds(_duration);
        friend.PlayBuffAnimation(0);
        friend.currentEquipWeapons[0].weapon.damage /= _ratio;
    }

    public void HalfHPDamageUp(int rank, float ratio, int index)
    {
        // The fence receives rank, ratio and slot index, and the slot starts masked.
        fence.SetHalfHpSkill(rank, ratio, index);
        WeaponSkillManager.instance.UISkills[index].SetPassvityMask();
    }

    /// <summary>
    /// Swaps one all-color multiplier for another. With a rank of 1.2 and a new ratio of 1.5,
    /// damage 120 goes back to 100 and then to 150, and passing 1 removes the bonus.
    /// </summary>
    public void DamageUPAllColor(float _ratio, List<int> _indexs)
    {
        foreach (WeaponBattle weapon in player.currentEquipWeapons)
        {
            weapon.weapon.damage /= HalfHpRank;
            weapon.weapon.damage *= _ratio;
        }
        if (GameRunningData.m_pIns.selectFriend != null && GameRunningData.m_pIns.selectFriend.weapon != null)
        {
            friend.currentEquipWeapons[0].weapon.damage /= HalfHpRank;
            friend.currentEquipWeapons[0].weapon.damage *= _ratio;
        }

        HalfHpRank = _ratio;
        
        // Entries of -1 are skipped. An index present in both lists ends up masked, because
        // masking the previous list runs after unmasking the new one.
        foreach(int index in _indexs)
        {
            if (index != -1)
            {
                WeaponSkillManager.instance.UISkills[index].RemovePassvityMask();
            }
        }

        foreach (int index in lastIndex)
        {
            if (index != -1)
            {
                WeaponSkillManager.instance.UISkills[index].SetPassvityMask();
            }
        }

        // Keeps the caller's list itself, so later changes to that list change what the next call
        // masks.
        lastIndex = _indexs;
    }

    public void DamageResumeAll()
    {
        // UpdateDamage recomputes each weapon's damage, clearing every multiplier applied by this
        // class at once, whether timed or not.
        foreach (WeaponBattle weapon in player.currentEquipWeapons)
        {
            weapon.weapon.UpdateDamage();
        }
        if (GameRunningData.m_pIns.selectFriend != null && GameRunningData.m_pIns.selectFriend.weapon != null)
        {
            friend.currentEquipWeapons[0].weapon.UpdateDamage();
        }
    }

    /// <summary>
    /// 武器头部命中概率提升
    /// </summary>
    /// <param name="_ratio"></param>
    public void HeadShotUp(float _ratio)
    {
        // Only raises the ratio; for example, 1.3 then 1.2 leaves 1.3.
        if (_ratio > GameRunningData.m_pIns.HeadShootRatio)
        {
            GameRunningData.m_pIns.HeadShootRatio = _ratio;
        }
    }

    public void DamageMitigate(float _ratio)
    {
        // Same keep-the-larger rule for MitigateRatio.
        if (_ratio > GameRunningData.m_pIns.MitigateRatio)
        {
            GameRunningData.m_pIns.MitigateRatio = _ratio;
        }
    }

    public void ReduceReload(float _ratio)
    {
        // Scales reload time; for example, 2 seconds × 0.8 gives 1.6.
        foreach (WeaponBattle weapon in player.currentEquipWeapons)
        {
                weapon.weapon.reloadTime *= _ratio;
        }
        if (GameRunningData.m_pIns.selectFriend != null && GameRunningData.m_pIns.selectFriend.weapon != null)
        {
                friend.currentEquipWeapons[0].weapon.reloadTime *= _ratio;
        }
    }

    public void ResumeReload(float _ratio)
    {
        // Divides by the same factor ReduceReload used, which returns 1.6 to 2.
        foreach (WeaponBattle weapon in player.currentEquipWeapons)
        {
                weapon.weapon.reloadTime /= _ratio;
        }
        if (GameRunningData.m_pIns.selectFriend != null && GameRunningData.m_pIns.selectFriend.weapon != null)
        {
                friend.currentEquipWeapons[0].weapon.reloadTime /= _ratio;
        }
    }

    public void AddBaseHp(float _ratio)
    {
        // Refreshes fence HP only when the ratio is raised, so a weaker or equal skill changes
        // nothing.
        if (_ratio > GameRunningData.m_pIns.BaseAddRatio)
        {
            GameRunningData.m_pIns.BaseAddRatio = _ratio;
            fence.HpRefresh();
        }
    }

    public void ResumeMana(float _ratio)
    {
        if (_ratio > GameRunningData.m_pIns.ResumeManaRatio)
        {
            GameRunningData.m_pIns.ResumeManaRatio = _ratio;
        }
    }

    /// <summary>
    /// state=1，mp减少;2,cd缩短;3,范围增加
    /// </summary>
    /// <param name="_state"></param>
    public void ChangeFireSkill(int _state, float _ratio)
    {
        // Empty skill slots are skipped.
        foreach (WeaponSkill weapon in WeaponSkillManager.instance.weaponSkills)
        {
            if (weapon == null)
            {
                continue;
            }
            // Only the fire missile skills are changed.
            if(weapon is WSFireMissile)
            {
                // Mode 1 cuts mp with truncation (30 at ratio 0.2 gives 24), and mode 2 scales cd,
                // each on both info and the live value. Mode 3 sets the range to 1 + ratio rather
                // than multiplying it, so repeating it does not stack.
                switch (_state)
                {
                    case 1:
                        weapon.info.mp =(int)(weapon.info.mp * (1 - _ratio));
                        weapon.mp= (int)(weapon.mp * (1 - _ratio));
                        break;
                    case 2:
                        weapon.info.cd *= (1 - _ratio);
                        weapon.cd *= (1 - _ratio);
                        break;
                    case 3:
                        ((WSMissile)weapon).damageRange = 1 + _ratio;
                        break;
                }
            }
        }
    }

    public void SnipeTear(float _duration,int _index)
    {
        // Marks every equipped sniper rifle to attach damage-over-time.
        foreach (WeaponBattle weapon in player.currentEquipWeapons)
        {
            if (weapon.weapon.weaponType == WEAPON_TYPE.Sniper_Rifles)
            {
                ((SnipeWeapon)weapon).isAttachDot = true;
            }
        }
        if (GameRunningData.m_pIns.selectFriend != null && GameRunningData.m_pIns.selectFriend.weapon != null)
        {
            if (GameRunningData.m_pIns.selectFriend.weapon.weaponType == WEAPON_TYPE.Sniper_Rifles)
            {
                ((SnipeWeapon)friend.currentEquipWeapons[0]).isAttachDot = true;
            }
        }

        // SnipeTearEnd clears the same flags after _duration seconds.
        StartCoroutine(SnipeTearEnd(_duration,_index));
    }

    IEnumerator SnipeTearEnd(float _duration, int _index)
    {
        // The UI text is shown before the wait, and the flags are cleared after it.
        WeaponSkillManager.instance.UISkills[_index].ShowSkillDescribe(_duration, "持续伤害");
        yield return new WaitForSeconds(_duration);
        foreach (WeaponBattle weapon in player.currentEquipWeapons)
        {
            if (weapon.weapon.weaponType == WEAPON_TYPE.Sniper_Rifles)
            {
                ((SnipeWeapon)weapon).isAttachDot = false;
            }
        }
        if (GameRunningData.m_pIns.selectFriend != null && GameRunningData.m_pIns.selectFriend.weapon != null)
        {
            if (GameRunningData.m_pIns.selectFriend.weapon.weaponType == WEAPON_TYPE.Sniper_Rifles)
            {
                ((SnipeWeapon)friend.currentEquipWeapons[0]).isAttachDot = false;
            }
        }
    }
}
