/*
 * Pools effect GameObjects and hands them out by EFFECT_TYPE; other code reaches the pools through
 * the static m_pInstance set in Awake. General effects live together in m_EffectList and are told
 * apart by clone name. CheckEffect tops that list up so each type keeps EffectMaxNumber inactive
 * copies. Boss effects live in bossEffectPool and grow only when no inactive copy is free. Shield
 * death animations and EffectDurative objects have pools of their own. For m_EffectList,
 * bossEffectPool and the shield pool, a request takes the first inactive entry, activates it and
 * starts it through SendMessage or by playing its clip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EffectFactory : MonoBehaviour {

	public GameObject EffectBomb;
    public GameObject EffectFireBall;
    public GameObject EffectBombLeft;
    public GameObject EffectIce;
    public GameObject EffectThunder;
    public GameObject EffectHited;
    public GameObject EffectRestrained;
    public GameObject EffectHeadShot;
	public GameObject EffectShotgun;
    public GameObject EffectShotgun2;
    public GameObject BossSkillCall;
    public GameObject EffectThrowItemHit;
    public GameObject EffectEnemyDizziness;
    public GameObject EffectSnipeHit;
    public GameObject EffectNurseHeal;
    public GameObject EffectEnemyAppear;
    public GameObject EffectBossDie;
    public GameObject EffectBossDie2;
    public GameObject EffectReleaseSkill;
    public GameObject EffectNBombEffect;

    public EasyMotion2D.SpriteAnimation shieldDead;

    /// <summary>
    /// Awake replaces any list assigned in the inspector with an empty one. Entries go back to the
    /// pool when ShieldAnim switches them off at its end.
    /// </summary>
    public List<EasyMotion2D.SpriteAnimation> shieldAnimPool;

    public static EffectFactory m_pInstance = null;
	
	/// <summary>
	/// Holds every general effect copy of every type in one list. Copies are matched only by name,
	/// so renaming a copy takes it out of the pool.
	/// </summary>
	public List<GameObject> m_EffectList;
    public Dictionary<EFFECT_TYPE, List<GameObject>> bossEffectPool;
    public Dictionary<EFFECT_TYPE, List<EffectDurative>> durativePool;

    /// <summary>
    /// The number of inactive copies that CheckEffect keeps ready for each type.
    /// </summary>
    public int EffectMaxNumber;

	void Awake () {	
		
		// Each Awake overwrites this static, so only the last factory to wake can be reached
		// through m_pInstance.
		m_pInstance = this;
		
		if(EffectBomb == null)
		{
			Debug.Log(":EffectFactory Awake = null");
		}
		
		InitEffectList();
        m_EffectList = new List<GameObject>();
        bossEffectPool = new Dictionary<EFFECT_TYPE, List<GameObject>>();

        shieldAnimPool = new List<EasyMotion2D.SpriteAnimation>();
        durativePool = new Dictionary<EFFECT_TYPE, List<EffectDurative>>();
	}
	
	/// <summary>
	/// Start fills m_EffectList, which Awake has just replaced with an empty list, so each of the
	/// six types in InitEffectList begins with EffectMaxNumber inactive copies.
	/// </summary>
	void Start () {
		InitEffectList();
	}
	
	
	void InitEffectList()
	{
        int stage = PlayerPrefs.GetInt("Stage");
        if (stage <= 50)
            EffectMaxNumber = 1;
        else if (stage <= 100)
            EffectMaxNumber = 2;
        else
            EffectMaxNumber = 3;
       
        // This assignment comes after the stage tiers, so EffectMaxNumber ends as 3 for any stage.
        // Stage 30, for example, first gives 1 and then 3.
        EffectMaxNumber = 3;

        // Pre-creates copies for these six types. The other types in EffectListPreb get their
        // copies on their first request, through CheckEffect.
        CheckEffect(EFFECT_TYPE.Effect_BombLeft);
        CheckEffect(EFFECT_TYPE.Effect_FireBall);
        CheckEffect(EFFECT_TYPE.Effect_Bomb);
        CheckEffect(EFFECT_TYPE.Effect_Hited);
		CheckEffect(EFFECT_TYPE.Effect_Shotgun);
        CheckEffect(EFFECT_TYPE.Effect_Restrained);
	}
	
	GameObject GetEffectFromList(EFFECT_TYPE EffectType, WEAPON_COLOR _color)
	{
        // CheckEffect first tops the pool up to EffectMaxNumber inactive copies, so with the value
        // 3 the search below finds one. It takes the first inactive copy in list order.
        CheckEffect(EffectType);
		string EffectName = string.Empty;
		EffectName = EffectListName(EffectType);
		
		for(int i = 0; i < m_EffectList.Count; i++)
		{
			if(m_EffectList[i] != null)
			{
				// Instantiate names each copy after its prefab plus "(Clone)", and that is the
				// name EffectListName returns.
				if(m_EffectList[i].transform.name == EffectName)
				{
					if(m_EffectList[i].active == false)
					{
						m_EffectList[i].SetActiveRecursively(true);
                        // SendMessage calls SetColor on every component of the object that has the
                        // method. Start is then called the same way, so the colour is already set
                        // when Start runs.
                        m_EffectList[i].SendMessage("SetColor", _color);
						// Calling Start directly restarts the effect at once, because Unity runs a
						// component's own Start only once.
						m_EffectList[i].SendMessage("Start");
						return m_EffectList[i];
					}
				}
			}
		}
		
		// Reached only when no inactive copy carries the expected name.
		return null;
	}
	
    GameObject GetEffectFromList(EFFECT_TYPE EffectType)
    {
        CheckEffect(EffectType);
		string EffectName = string.Empty;
		EffectName = EffectListName(EffectType);
		
		for(int i = 0; i < m_EffectList.Count; i++)
		{
			if(m_EffectList[i] != null)
			{
				if(m_EffectList[i].transform.name == EffectName)
				{
					if(m_EffectList[i].active == false)
					{
						m_EffectList[i].SetActiveRecursively(true);
						// Same search as the coloured overload, without the SetColor message.
						m_EffectList[i].SendMessage("Start");
						return m_EffectList[i];
					}
				}
			}
		}
		
		return null;
    }
	
	void CheckEffect(EFFECT_TYPE EffectType)
	{
		// Counts only inactive copies of this type. Active copies are not counted, nor are
		// destroyed entries, which Unity compares equal to null.
		int Number = 0;
        GameObject EffectPrefab = null;
		string EffectName = string.Empty;
		EffectPrefab = EffectListPreb(EffectType);
		EffectName = EffectListName(EffectType);
		
		for(int i= 0; i < m_EffectList.Count; i++)
		{
            if (m_EffectList[i] != null)
            {
                if (m_EffectList[i].transform.name == EffectName)
                {
                    if (m_EffectList[i].active == false)
                    {
                        Number++;
                    }
                }
            }
		}
		
		// For example, 1 inactive copy with EffectMaxNumber 3 gives temp 2, so two copies are
		// made. 4 inactive copies give -1, and the loop creates none.
		int temp = EffectMaxNumber - Number;
		
		for(int i = 0; i < temp; i++)
		{
			// New copies start at the origin and are switched off straight away, until
			// GetEffectFromList activates them.
			GameObject go = (GameObject)Instantiate(EffectPrefab, Vector3.zero, Quaternion.identity);
			go.active = false;
			m_EffectList.Add(go);
		}
	}

    public GameObject CreateEffect(EFFECT_TYPE EffectType, Vector3 position, WEAPON_COLOR _color)
    {
        GameObject obj = GetEffectFromList(EffectType, _color);
        // The position is set after the copy was activated and sent Start, so code run from Start
        // sees the copy's previous position.
        obj.transform.position = position;
        return obj;
    }
    public GameObject CreateEffect(EFFECT_TYPE EffectType, Vector3 position)
    {
        GameObject obj = GetEffectFromList(EffectType);
        obj.transform.position = position;
        return obj;
    }
    public GameObject CreateEffect(EFFECT_TYPE EffectType)
    {
       // The copy keeps whatever position it had when it was last used or created.
       return GetEffectFromList(EffectType);
    }
    public GameObject CreateEffect(EFFECT_TYPE _EffectType, Vector3 _position, Vector3 _scale)
    {
        GameObject obj = GetEffectFromList( _EffectType);
        obj.transform.position= _position;
        // This scale stays on the copy when it is later reused by an overload that does not set
        // scale.
        obj.transform.localScale = _scale;
        return obj;
    }


    /// <summary>
    /// Destroy 모든 효과들 //     16.01.13
    /// </summary>
    public void DestoryAllEffect()
    {
		// Switches off every pooled copy. InitEffectList then finds them all inactive, so with 5
		// bomb copies temp is -2 and nothing new is created. Only m_EffectList is touched; the
		// boss, shield and durative pools are left as they are.
		for(int i = 0 ; i < m_EffectList.Count; i++)
		{
			if(m_EffectList[i]!= null)
				m_EffectList[i].SetActiveRecursively(false);
			
            else
                Debug.Log(":  m_EffectList[i]  is null");

		}
		
		InitEffectList();
		
    }
	/// <summary>
	/// Maps ten types to their prefab fields, and any other type gives null. GetEffectFromList and
	/// the CreateEffect overloads therefore work only for these ten types.
	/// </summary>
	GameObject EffectListPreb(EFFECT_TYPE EffectType)
	{
		GameObject EffectPrefab = null;
		if(EffectType == EFFECT_TYPE.Effect_Bomb)
		{
			EffectPrefab = EffectBomb;
		}
        else if (EffectType == EFFECT_TYPE.Effect_FireBall)
        {
            EffectPrefab = EffectFireBall;
        }
		else if(EffectType == EFFECT_TYPE.Effect_Shotgun)
		{
			EffectPrefab = EffectShotgun;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Shotgun2)
        {
            EffectPrefab = EffectShotgun2;
        }
        else if (EffectType == EFFECT_TYPE.Effect_BombLeft)
        {
            EffectPrefab = EffectBombLeft;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Ice)
        {
            EffectPrefab = EffectIce;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Thunder)
        {
            EffectPrefab = EffectThunder;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Hited)
        {
            EffectPrefab = EffectHited;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Restrained)
        {
            EffectPrefab = EffectRestrained;
        }
        else if (EffectType == EFFECT_TYPE.Effect_HeadShot)
        {
            EffectPrefab = EffectHeadShot;
        }

		return EffectPrefab;
	}
	
	string EffectListName(EFFECT_TYPE EffectType)
	{
		// Covers the same ten types as EffectListPreb. A listed type whose prefab field is
		// unassigned throws when .transform is read.
		string Name = null;
		if(EffectType == EFFECT_TYPE.Effect_Bomb)
		{
			Name = EffectBomb.transform.name;
		}
        else if (EffectType == EFFECT_TYPE.Effect_FireBall)
        {
            Name = EffectFireBall.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_BombLeft)
        {
            Name = EffectBombLeft.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Ice)
        {
            Name = EffectIce.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Thunder)
        {
            Name = EffectThunder.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Hited)
        {
            Name = EffectHited.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Restrained)
        {
            Name = EffectRestrained.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_HeadShot)
        {
            Name = EffectHeadShot.transform.name;
        }
		else if(EffectType == EFFECT_TYPE.Effect_Shotgun)
		{
			Name = EffectShotgun.transform.name;
        }
        else if (EffectType == EFFECT_TYPE.Effect_Shotgun2)
        {
            Name = EffectShotgun2.transform.name;
        }
        
		// For an unlisted type Name is still null, and null + "(Clone)" yields just "(Clone)".
		Name = Name + "(Clone)";
		return Name;
	}

    /// <summary>
    /// Reuses the first non-null inactive copy in this type's list. With no list, an empty list or
    /// every copy active, it creates a new copy through BossEffect. For example, a list of [active,
    /// inactive] reuses index 1.
    /// </summary>
    public void CreateBossEffect(EFFECT_TYPE _type, Vector3 _posotion)
    {
        List<GameObject> objlist = new List<GameObject>();
        // 오브젝트가 있으면
        if (bossEffectPool.TryGetValue(_type, out objlist))
        {
            int index = -1;
            if (objlist.Count > 0)
            {
                for (int i = 0; i < objlist.Count; i++)
                {
                    // 그 오브젝트가 안켜져 있으면
                    if (null != objlist[i] && !objlist[i].activeSelf)
                    {
                        index = i;
                        break;
                    }
                }
                // 켜진게 없을 만들기
                if (index != -1)
                {
                    // The position is set before SetActive, so OnEnable and StartEffect both see
                    // the new position.
                    objlist[index].transform.position = _posotion;
                    objlist[index].SetActive(true);
                    objlist[index].SendMessage("StartEffect");
                }
                else
                {
                    BossEffect(_type, _posotion);
                }
            }
            else
            {
                BossEffect(_type, _posotion);
            }
        }
        else
        {
            // 오브젝트가 없으면 만들기
            BossEffect(_type, _posotion);
        }
    }

    /// <summary>
    /// Boss Effect 만들기
    /// </summary>
    void BossEffect(EFFECT_TYPE _type, Vector3 _posotion)
    {
        // Creates a copy for the twelve listed types. For any other type, type stays null and the
        // SendMessage below throws before anything is pooled.
        GameObject type = null;
        switch (_type)
        {
            case EFFECT_TYPE.Effect_BossSkillCall:
                type = (GameObject)Instantiate(BossSkillCall, _posotion, Quaternion.identity);
                break;
            case EFFECT_TYPE.Effect_ThrowItemHit:
                type = (GameObject)Instantiate(EffectThrowItemHit, _posotion, Quaternion.identity);
                break;
            case EFFECT_TYPE.Effect_Ice:
                type = (GameObject)Instantiate(EffectIce, _posotion, Quaternion.identity);
                break;
            case EFFECT_TYPE.Effect_Thunder:
                type = (GameObject)Instantiate(EffectThunder, _posotion, Quaternion.identity);
                break;
            case EFFECT_TYPE.Effect_Dizzinesss:
                type = (GameObject)Instantiate(EffectEnemyDizziness, _posotion, Quaternion.identity);
                break;
            case EFFECT_TYPE.Effect_SnipeHit:
                type = (GameObject)Instantiate(EffectSnipeHit, _posotion, Quaternion.identity);
                break;
            case EFFECT_TYPE.Effect_NurseHeal:
                type = (GameObject)Instantiate(EffectNurseHeal, _posotion, Quaternion.identity);
                break;
            case EFFECT_TYPE.Effect_EnemyAppear:
                type = (GameObject)Instantiate(EffectEnemyAppear, _posotion, Quaternion.identity);
                break;
            case EFFECT_TYPE.Effect_BossDie:
                type = (GameObject)Instantiate(EffectBossDie, _posotion, Quaternion.identity);
                break;
            case EFFECT_TYPE.Effect_BossDie2:
                // Only newly created BossDie2 copies are raised by 165, so (100, 200, 0) becomes
                // (100, 365, 0). A copy that CreateBossEffect reuses goes to the position exactly
                // as passed.
                _posotion.y += 165.0f;
                type = (GameObject)Instantiate(EffectBossDie2, _posotion, Quaternion.identity);
                break;
            case EFFECT_TYPE.Effect_ReleaseSkill:
                type = (GameObject)Instantiate(EffectReleaseSkill, _posotion, Quaternion.identity);
                break;
            case EFFECT_TYPE.Effect_NBomb:
                type = (GameObject)Instantiate(EffectNBombEffect, _posotion, Quaternion.identity);
                break;
        }
        type.SendMessage("StartEffect");
        // The first copy of a type creates that type's list, and later copies are appended. No
        // entry is ever removed from it.
        if (bossEffectPool.ContainsKey(_type))
        {
            bossEffectPool[_type].Add(type);
        }
        else
        {
            List<GameObject> list = new List<GameObject>();
            list.Add(type);
            bossEffectPool.Add(_type, list);
        }
    }

    public void DestoryAll()
    {
        // The objects are destroyed but their entries stay in the lists. Unity then treats those
        // entries as null, and the null checks in the m_EffectList and bossEffectPool searches
        // skip them.
        foreach (GameObject obj in m_EffectList)
        {
            Destroy(obj);
        }
        foreach (KeyValuePair<EFFECT_TYPE, List<GameObject> >info in bossEffectPool)
        {
            foreach (GameObject enemy in info.Value)
            {
                Destroy(enemy);
            }
        }
    }

    public void PlayShieldDead(Vector3 _position, Vector3 _scale, int _type, int _depth)
    {
        // The coroutine runs on this factory, so it stops if the factory's GameObject is
        // deactivated or destroyed.
        StartCoroutine(ShieldAnim(_position, _scale, _type, _depth));
    }

    IEnumerator ShieldAnim(Vector3 _position, Vector3 _scale, int _type, int _depth)
    {
        EasyMotion2D.SpriteAnimation anim = null;
        // Takes the first inactive pooled animation. Each one stays active for about a second, so
        // three calls within that second on an empty pool create three copies.
        foreach (EasyMotion2D.SpriteAnimation sprite in shieldAnimPool)
        {
            if (!sprite.gameObject.activeSelf)
            {
                anim = sprite;
                break;
            }
        }

        if (null == anim)
        {
            anim = (EasyMotion2D.SpriteAnimation)Instantiate(shieldDead, _position, Quaternion.identity);
            shieldAnimPool.Add(anim);
        }

        anim.gameObject.SetActive(true);
        anim.gameObject.transform.position = _position;
        anim.gameObject.transform.localScale = _scale;
        anim.gameObject.GetComponent<EasyMotion2D.SpriteRenderer>().depth = _depth;

        string animName = string.Empty;
        // _type values 1 to 4 choose the red, blue, green or super clip; any other value leaves
        // animName empty.
        switch (_type)
        {
            case 1:
                animName = "ZombieShield_Dead_Red";
                break;
            case 2:
                animName = "ZombieShield_Dead_Blue";
                break;
            case 3:
                animName = "ZombieShield_Dead_Green";
                break;
            case 4:
                animName = "ZombieShield_Dead_Super";
                break;
        }
        anim.Play(animName);
        // After one second the animation is stopped and its object switched off, which puts it
        // back in the pool.
        yield return new WaitForSeconds(1.0f);

        anim.StopAll();
        anim.gameObject.SetActive(false);
    }

    /// <summary>
    /// Takes the first pooled EffectDurative of this type that is non-null, active and not marked
    /// isused, and replays it with the new depth and duration. If none qualifies, it calls
    /// createDurativeEffectByType.
    /// </summary>
    public void createDurativeEffect(EFFECT_TYPE _type, Vector3 _position, float _duration, int _depth)
    {
        List<EffectDurative> list = new List<EffectDurative>();
        if (durativePool.TryGetValue(_type, out list))
        {
            int index = -1;
            for (int i = 0, j = list.Count; i < j; i++)
            {
                if (null != list[i] && list[i].gameObject.activeSelf && !list[i].isused)
                {
                    index = i;
                    break;
                }
            }

            if (-1 == index)
            {
                createDurativeEffectByType(_type, _position, _duration, _depth);
            }
            else
            {
                list[index].SetDepth(_depth);
                list[index].Play(_duration);
            }
        }
        else
        {
            createDurativeEffectByType(_type, _position, _duration, _depth);
        }
    }

    void createDurativeEffectByType(EFFECT_TYPE _type, Vector3 _position, float _duration, int _depth)
    {
        EffectDurative shot = null;
        switch (_type)
        {
            case EFFECT_TYPE.Effect_SlowDown:

                break;
        }

        shot.SetDepth(_depth);
        shot.Play(_duration);

        if (durativePool.ContainsKey(_type))
        {
            durativePool[_type].Add(shot);   
        }
        else
        {
            List<EffectDurative> list = new List<EffectDurative>();
            list.Add(shot);
            durativePool.Add(_type, list);
        }
    }
}
