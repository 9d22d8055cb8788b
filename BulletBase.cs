/*
 * Drives a pooled projectile: SetAttribute arms it with a normalized direction, colour and damage,
 * FixedUpdate moves it along that fixed heading until it leaves the play area or a trigger hits an
 * Enemy or Head collider, and Remove parks it off-screen with m_bWait set so BulletManager can
 * hand it out again. Each hit sends a reused MsgBattle to the target through SendMessage.
 */
using UnityEngine; using System.Collections; public class BulletBase : MonoBehaviour {
	
	//傷害
	[HideInInspector]
	public int m_Attack;
	
	//是否為爆頭 
	[HideInInspector]
	public bool isHeadShot;
	
	//是否未發射
	[HideInInspector] public bool m_bWait;
	//是否以攻擊
	private bool m_bAttecked;
	
	//轉換目標值
	private Quaternion Temple_Target;
	//方向
	private Vector3 m_Direction;
	//固定角度
	private Quaternion LastRotation;
	
	private MsgBattle kInfo, kInfo_HeadShoot;
	
	[HideInInspector]
	public bool isFriend;
    private WEAPON_COLOR color;

	public float m_moveSpeed;

	protected float m_attackDistance = 500;
	
	/// <summary>
	/// Both messages are built once and refilled on each hit, so a target receives the same message
	/// objects every time.
	/// </summary>
	void Awake(){
		kInfo = new MsgBattle();
        kInfo.Attacker = this;
        kInfo_HeadShoot = new MsgBattle();
		kInfo_HeadShoot.Attacker = this;
	}

	void Init(){
        m_bAttecked = false;
        m_bWait = true;
        isHeadShot = false;
        isFriend = false;
        transform.rotation = Quaternion.identity;
	}

	public void SetFriend(){
        isFriend = true;
	}

    void FixedUpdate()
	{
		if(!m_bWait)
		{
            Move();	
		}
	}

    protected virtual void Move()
	{
        // Step length is direction × 100 × speed × fixed step; with m_moveSpeed 2 and a 0.02 step
        // the bullet moves 4 units per physics tick.
        transform.position += m_Direction * 100 * m_moveSpeed * Time.fixedDeltaTime;

        transform.rotation = LastRotation;
        
        // Only the right-hand limit and a y beyond ±400 end the flight here.
        if(transform.position.x > m_attackDistance || transform.position.y > 400 || transform.position.y < -400)
		{
			Remove();
		}
	}

	protected virtual void Remove()
	{	
        m_bWait = true;
		gameObject.SetActive(false);
        transform.position = new Vector3(-1000, -1000, 0);
 		transform.rotation = Quaternion.identity;
	}

	/// <summary>
	/// Sets the attribute.
	/// </summary>
	/// <param name="_dir">Dir.</param>
	/// <param name="_color">Color.</param>
	/// <param name="_damage">Damage.</param>
    public void SetAttribute(Vector3 _dir, WEAPON_COLOR _color, float _damage)
	{
		Init();
        color = _color;
		m_bAttecked = false;
		m_Direction = _dir;
        m_bWait = false;
		m_Attack = (int)_damage;
		m_Direction = m_Direction.normalized;
		ChangeDirection(m_Direction);
		
	}

	


	/// <summary>
	/// 改變角度 
	/// </summary>
	/// <param name="_dir">方向</param>
	public void ChangeDirection(Vector3 _dir)
	{
		// Vector3.Angle is unsigned, so the sign comes from y: a direction of (0,-1) gives 90,
		// flipped to -90 about z.
		float angle = Vector3.Angle(new Vector3(1,0,0),_dir);
		if(_dir.y < 0)
		{
			angle = -angle;
		}
		
		Temple_Target = Quaternion.AngleAxis(angle, Vector3.forward);
		transform.rotation = Temple_Target;
		LastRotation = transform.rotation;
	}
	
	
	void OnTriggerEnter(Collider _other)
	{
	
		// The flag allows one hit per flight; the else-if binds to the inner if, so head hits are
		// guarded by it too.
		if(!m_bAttecked)
		if(_other.gameObject.tag == "Enemy")
		{
			m_bAttecked = true;
			Attack(_other.gameObject.gameObject);
		}
		else if(_other.gameObject.tag == "Head")
		{
			m_bAttecked = true;
			AttackHeadShoot(_other.gameObject.gameObject);
		}

	}
	
	/// <summary>
	/// Attacks the head shoot.
	/// </summary>
	/// <param name="_beAttacker">Be attacker.</param>
	void AttackHeadShoot(GameObject _beAttacker)
	{
		isHeadShot = true;
		kInfo_HeadShoot.color = color;
		kInfo_HeadShoot.isFriend = isFriend;
		_beAttacker.SendMessage("MSG_Game",kInfo_HeadShoot);
		Remove();
	}
	
	/// <summary>
	/// Attack the specified _beAttacker.
	/// </summary>
	/// <param name="_beAttacker">Atk Player.</param>
	private void Attack(GameObject _beAttacker)
	{
        isHeadShot = false;
		kInfo.color = color;
		kInfo.isFriend = isFriend;
		_beAttacker.SendMessage("MSG_Game",kInfo);
		Remove();
	}
	
	
	
}
