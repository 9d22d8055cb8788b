/*
 * Base weapon component ticked through UpdateProgress, which advances the shot timer. It turns
 * mouse input, or the first enemy in range when auto-shooting, into an aim direction of length 100
 * for the character. Subclasses such as SnipeWeapon call Shoot, which spends a round, runs the
 * ShootAction hook and starts a reload when the magazine empties. TurnBackGround and CheckReload
 * together credit rounds for the time elapsed between them.
 */
using UnityEngine;
using EasyMotion2D;

public class WeaponBattle : MonoBehaviour {
	[HideInInspector]
	public Weapon weapon;
	[HideInInspector]
	public CharacterBase character;
	public GameObject bulletOri;
	public SpriteAnimation animation;
	public string fireAnimationName;
	public string shootSoundName;
	[HideInInspector]
	public bool isAutoShoot;
	[HideInInspector]
	public bool isFriend;
	protected Ray ray;
	protected RaycastHit hit;
	protected Vector3 dir;
	protected Vector3 bulletPostion;
	protected float shootInterval;
	protected int capacity;
	[HideInInspector]
	private int _leftBullet;
	/// <summary>
	/// Values pass through DataEncry, so always go through this property rather than _leftBullet.
	/// </summary>
	public int leftBullet
	{
		get{return DataEncry.IntDecry(_leftBullet);}
		set{_leftBullet = DataEncry.IntEncry(value);}
	}
	private AudioSource audio;
	public AudioClip audioClip;
	
	private float backGroundStartTime;
	private float reloadProgress;
	private bool isManualReload;
	protected float shootTimer;
	protected float reloadTimer;
	protected bool isButtonDown;
	protected bool isReload;
	public bool userOwnRecoil;
	public float[] recoilRotationRate;
	public float recoilRotationDuration;
	
	public virtual void InitData()
	{
		// The interval is 60 / rate seconds: rate 600 gives 0.1 s between shots.
		shootInterval = 60f/weapon.rate;
		capacity = weapon.capacity;
		leftBullet = capacity;
		shootTimer = 0f;
		reloadTimer = 0f;
		isReload = false;
		isAutoShoot = false;
		// Recoil comes from CharactorAnimation by weapon type unless userOwnRecoil keeps the
		// values set on this component.
		if(!userOwnRecoil)
		{
			if(weapon.weaponType == WEAPON_TYPE.Shotguns)
			{
				recoilRotationRate = CharactorAnimation.m_pIns.recoilRotationRate_Big;
				recoilRotationDuration = CharactorAnimation.m_pIns.recoilRotationDuration_Big;
			}
			else if(weapon.weaponType == WEAPON_TYPE.Handguns)
			{
				recoilRotationRate = CharactorAnimation.m_pIns.recoilRotationRate_Normal;
				recoilRotationDuration = CharactorAnimation.m_pIns.recoilRotationDuration_Normal;
			}
			else
			{
				recoilRotationRate = CharactorAnimation.m_pIns.recoilRotationRate_Little;
				recoilRotationDuration = CharactorAnimation.m_pIns.recoilRotationDuration_Little;
			}
		}
		// A failure reaching the AudioSource, or no audioClip, leaves audio null, and Shoot then
		// plays sounds by name through SoundController.
		try{
			audio = GetComponent<AudioSource>();
			if(audioClip != null)
			{
				audio.volume = GameRunningData.m_pIns.volum_Audio;
				audio.clip = audioClip;
			}
			else
			{
				audio = null;
			}
		}catch
		{
			audio = null;
		}
	}
	
	public virtual void UpdateProgress()
	{
		shootTimer += Time.deltaTime;
		if(isAutoShoot)
		{
			// With no enemy in range, GetNearerEnemyPosition returns x 1000, so x ≥ 400 means no
			// target and firing stops.
			dir = GetNearerEnemyPosition();
			if(dir.x >= 400f)
			{
				isButtonDown = false;
				return;
			}
			isButtonDown = true;
			dir = new Vector3(dir.x - character.Position_Charactor.transform.position.x,dir.y - character.Position_Charactor.transform.position.y,0);
		}
		else
		{ 
			if(Input.GetMouseButtonDown(0))
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				// A press starts firing only if the ray hits a collider that is neither a child of
				// ChangeWeapon nor tagged BattleUI; otherwise the frame ends with trigger and aim
				// unchanged.
				if(Physics.Raycast(ray,out hit)
					&& null != hit.collider
					&& !(null != hit.transform.parent
						&& hit.transform.parent.transform.name == "ChangeWeapon")
					&& hit.transform.tag != "BattleUI")
				{
					
					isButtonDown = true;
				}
				
				else
				{
					return;
				}
			}
			else if(Input.GetMouseButtonUp(0))
			{
				isButtonDown = false;
			}
			
			if(isButtonDown)
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				// While held, aim follows the hit point relative to the character; a miss ends the
				// frame and keeps the previous aim.
				if(Physics.Raycast(ray,out hit)
					&& null != hit.collider
					&& !(null != hit.transform.parent
						&& hit.transform.parent.transform.name == "ChangeWeapon"))
				{
					
					dir = new Vector3(hit.point.x - character.Position_Charactor.transform.position.x,hit.point.y - character.Position_Charactor.transform.position.y,0);
				}
				else
				{
					return;
				}
			}
		}
		
		dir = dir.normalized;
		dir = dir*100;
		if(!isFriend)
		{
			//Check Weapon Direction Limit
			float angle = Vector3.Angle(new Vector3(1f,0,0),dir);
			// Vector3.Angle is unsigned, so downward aim is negated into a signed angle; past
			// either limit the aim snaps to a fixed vector rescaled to length 100.
			if(dir.y < 0)
				angle = -angle;
			if(angle > 21.27637f)
			{
				dir = new Vector3(93.2f,36.3f,0);
				dir = dir.normalized;
				dir = dir*100;
			}
			else if(angle < -53)
			{
				dir = new Vector3(58.3f,-81.1f,0);
				dir = dir.normalized;
				dir = dir*100;
			}
		}
		character.ChangeDirection (dir);
	}
	
	protected virtual void Shoot()
	{
		shootTimer = 0f;
		
		if(audio != null)
		{
			audio.Play();
		}
		else if(string.Empty == shootSoundName)
		{
			SoundController.m_pIns.PlaySoundByNameSolo("sound-Shotguns");
		}
		else
		{
			SoundController.m_pIns.PlaySoundByNameSolo(shootSoundName,isFriend);
		}
		
		// The round is spent before ShootAction and character.Shoot see the count; at 0 a reload
		// starts whose callback refills to capacity.
		leftBullet --;
		ShootAction();
		character.Shoot (leftBullet);
		ShowFireAnim();
		Recoil();
		if(leftBullet <= 0)
		{
			isReload = true;
			character.Reload(delegate {
				isReload = false;
				leftBullet = capacity;
			}, 1f, 1f);
		}
	}
	
	public void CheckReload()
	{
		// Needs backGroundStartTime and reloadProgress from TurnBackGround first. An empty
		// magazine refills if credited rounds cover capacity and otherwise reloads again. An
		// interrupted manual reload resumes from its progress. Any other case adds the credited
		// rounds, capped at capacity.
		int resumeBulletNum = CalculateBGResume();
		if(leftBullet <= 0)
		{
			if(leftBullet + resumeBulletNum >= weapon.capacity)
			{
				isReload = false;
				leftBullet = capacity;
			}
			else
			{
				float speed = 1f - reloadProgress + (resumeBulletNum/weapon.capacity);
				isReload = true;
				character.Reload(delegate {
					isReload = false;
					leftBullet = capacity;
				}, 1f, speed);
			}
		}
		else if(reloadProgress != 0f && isManualReload)
		{
			isReload = true;
			isManualReload = false;
			character.Reload(delegate {
				isReload = false;
				leftBullet = capacity;
			}, 0.9f, 1f - reloadProgress);
		}
		else
		{
			leftBullet += resumeBulletNum;
			if(leftBullet > weapon.capacity)
			{
				leftBullet = weapon.capacity;
			}
			isReload = false;
		}
	}
	
	public void ManualReload()
	{
		isReload = true;
		isManualReload = true;
		character.Reload(delegate {
			isReload = false;
			isManualReload = false;
			leftBullet = capacity;
		}, Common.ManualReloadRatio, Common.ManualReloadRatio);
	}
	
	public void TurnBackGround(float _reloadProgress)
	{
		backGroundStartTime = Time.time;
		reloadProgress = _reloadProgress;
	}
	
	private int CalculateBGResume()
	{
		float resumeTime = Time.time - backGroundStartTime;
		// Elapsed seconds divided by per-round reload time (reloadTime / capacity), times
		// Common.BulletBackGroundResume, truncated to an int.
		return (int)((resumeTime/(weapon.reloadTime/weapon.capacity))*Common.BulletBackGroundResume);
	}
	
	protected virtual void Recoil()
	{
		character.Recoil (recoilRotationRate, recoilRotationDuration, 0f);
	}
	
	protected virtual void ShowFireAnim()
	{
		if(fireAnimationName == string.Empty)
			return ;
		// Adds a colour suffix to the clip name, and unlisted colours play the red clip.
		switch(weapon.Color)
		{
		case WEAPON_COLOR.RED:
			animation.Play(fireAnimationName + "_Red");
			break;
		case WEAPON_COLOR.BLUE:
			animation.Play(fireAnimationName + "_Blue");
			break;
		case WEAPON_COLOR.GREEN:
			animation.Play(fireAnimationName + "_Green");
			break;
		default:
			animation.Play(fireAnimationName + "_Red");
			break;
		}
	}
	
	protected virtual void ShootAction()
	{
	}
	
	public void SetAutoShoot(bool auto)
	{
		isAutoShoot = auto;
		// Turning auto on also holds the trigger, and turning it off releases it.
		isButtonDown = auto;
	}
	
	public Vector3 GetNearerEnemyPosition()
	{
		// Returns the first enemy, in FindGameObjectsWithTag order, whose x lies in [-200, 400],
		// raised by shootOffSet, and not necessarily the closest one. With none, (1000, 1000, 0)
		// marks no target.
		Vector3 pos = new Vector3(1000,1000,0);
		GameObject[] EnemyList = GameObject.FindGameObjectsWithTag("Enemy");
		for(int i =0,count = EnemyList.Length; i < count; ++i)
		{
			if(EnemyList[i].transform.position.x >= -200 && EnemyList[i].transform.position.x <= 400)
			{
				pos = EnemyList[i].transform.position;
				pos.y += CombatData.m_pIns.shootOffSet;
				break;
			}
		}	
		return pos;
	}
}
