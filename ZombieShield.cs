using UnityEngine;
using EasyMotion2D;

/// <summary>
/// Shield carried by a shield zombie (EnemyZombie03) or the ShieldCommander boss: a child object named
/// "ZombieShield", tagged "Enemy" while it stands, with its own collider, clips ("ZombieShield_" + name)
/// and HP. Bullets, snipes and forwarded shotgun hits land on it; at 0 HP it breaks, plays the broken
/// shield effect and hides.
/// </summary>
public class ZombieShield : MonoBehaviour
{
	[HideInInspector]
	public SpriteAnimation spriteAnimation;
	SpriteRenderer spriteRenderer;

	int hp;
	WEAPON_COLOR color;
	int shieldState;	// 1 red, 2 blue, 3 green, 4 super (as EffectFactory.PlayShieldDead takes it)

	void Awake()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		spriteAnimation = GetComponent<SpriteAnimation>();
	}

	public void SetAttribute(int _hp, WEAPON_COLOR _color, ENEMY_TYPE _type)
	{
		hp = _hp;
		color = _color;
		shieldState = (int)_color;
		tag = "Enemy";
	}

	/// <summary>
	/// Shows the shield part of the given look (children of the "shield" part in red, blue, green, super
	/// order) and hides the others.
	/// </summary>
	public void ChangeShieldState(int _state)
	{
		shieldState = _state;
		SpriteAnimationClip[] clips = new SpriteAnimationClip[spriteAnimation.animations.Length];
		for (int i = 0; i < clips.Length; i++)
		{
			SpriteAnimationClip clip = SpriteAnimationClip.Duplicate(spriteAnimation.animations[i], true);
			foreach (SpriteAnimationComponent component in clip.subComponents)
			{
				if ("shield".Equals(component.name))
				{
					for (int j = 0; j < component.children.Length; j++)
					{
						clip.subComponents[component.children[j]].visible = (j == _state - 1);
					}
				}
			}
			clip.Init(true);
			clips[i] = clip;
		}
		spriteAnimation.animations = clips;
		spriteAnimation.resetClip();
	}

	public void SetRenderDepth(int _depth)
	{
		// One step in front of its master, as the broken shield effect is drawn.
		spriteRenderer.depth = _depth - 1;
	}

	public void PlayAnim(string _name)
	{
		spriteAnimation.Play("ZombieShield_" + _name);
	}

	/// <summary>
	/// Moves the hit box sideways, e.g. while the ShieldCommander lifts the shield to expose himself.
	/// </summary>
	public void MoveBoxCollider(int _x)
	{
		BoxCollider box = GetComponent<BoxCollider>();
		box.center = new Vector3(box.center.x + _x, box.center.y, box.center.z);
	}

	/// <summary>
	/// The master died: the shield is no longer a target and stops where it is.
	/// </summary>
	public void MasterDied(Vector3 _scale)
	{
		tag = "InDeadList";
		spriteAnimation.StopAll();
	}

	public void MSG_Game(MessageBase _message)
	{
		if (tag != "Enemy")
			return;
		int damage = 0;
		switch (_message.m_MsgType)
		{
			case MESSAGE_TYPE.MSG_BATTLE:
				MsgBattle battle = (MsgBattle)_message;
				damage = (int)(battle.Attacker.m_Attack * BossCommon.RestrainRelation(color, battle.color));
				break;
			case MESSAGE_TYPE.MSG_SHOTGUN:
				MsgShotgun shotgun = (MsgShotgun)_message;
				damage = (int)(shotgun.damege * BossCommon.RestrainRelation(color, shotgun.color));
				break;
			case MESSAGE_TYPE.MSG_SNIPE:
				MsgSnipe snipe = (MsgSnipe)_message;
				damage = (int)(snipe.damage * BossCommon.RestrainRelation(color, snipe.color));
				break;
			default:
				return;
		}
		hp -= damage;
		EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Hited, transform.position);
		if (hp <= 0)
		{
			// Broken: the falling shield plays as an effect while the shield itself hides.
			tag = "InDeadList";
			EffectFactory.m_pInstance.PlayShieldDead(transform.position, transform.parent.localScale, shieldState, spriteRenderer.depth);
			gameObject.SetActive(false);
		}
	}
}
