using UnityEngine;

public class EffectBase : MonoBehaviour
{
	public string m_EffectName = "EffectBase";
	public EFFECT_TYPE m_EffectType = EFFECT_TYPE.Effect_Base;
	public float m_AnimationDuration = 0.8f;
	
	private bool m_bStarted = false;
	private float m_TimeCounter = 0.0f;
	
	private bool IsActive = false;
	private bool m_bRemoved = false;
	
	protected float m_CurrentEffectTime = 0f;
	// Attach a SpriteRenderer to your animation as well as a SpriteAnimation
	public EasyMotion2D.SpriteRenderer spriteRenderer;
	public EasyMotion2D.SpriteAnimation spriteAnimation;

	// Use this for initialization
	void Start ()
	{
		spriteRenderer = this.GetComponent<EasyMotion2D.SpriteRenderer>();
		
		spriteAnimation = this.GetComponent<EasyMotion2D.SpriteAnimation>();
		
		//Start effect
		StartEffect();
		
		if (m_AnimationDuration > 0)
		{
			m_bStarted = true;
			m_TimeCounter = Time.time;
		}
		
		IsActive = true;
		
	}
	
	// Start runs only once, so an effect that the pool switches on again is set up here.
	void OnEnable ()
	{
		if (m_bRemoved)
		{
			m_bRemoved = false;
			m_CurrentEffectTime = 0f;
			Start();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
        // 게임이 끝나면 playanim에서 에러난다..
        if (GameRunningData.m_pIns.isGameOver) return;

        if (!IsActive)
        {
            return;
        }
        m_CurrentEffectTime += Time.deltaTime;
		
		//Update Effect
		UpdateEffect();
		
		// Only effects whose duration is above zero time out here; the rest wait for Remove from
		// an animation event or a subclass.
		if (m_bStarted && Time.time > (m_TimeCounter + m_AnimationDuration))
		{
			Remove();
			m_bStarted = false;
		}
	}
	
	public void Remove()
	{
		//End Effect
		EndEffect();
		
		//End Effect in the base
		EndEffectInBase();
	}
	
	private void EndEffectInBase()
	{
		IsActive = false;
		m_bRemoved = true;
		// The object is moved far off screen before it is switched off, so a reused effect does
		// not flash at its old spot.
		this.transform.position = new Vector3(1000.0f, 1000.0f, 1000.0f);
		// Switching off returns the object to EffectFactory's pool, which reuses only inactive
		// objects.
		this.gameObject.active = false;
	}
	
	public virtual void StartEffect()
	{
		// Place effect start code in your inherited class.
	}

	public virtual void UpdateEffect()
	{
		// Place effect update code in your inherited class.
	}
	public virtual void EndEffect()
	{
		// Place effect end code in your inherited class
	}
	
	public virtual void ProcessAnimEvent(EasyMotion2D.SpriteAnimationEvent evt)
    {

    }

}
