/*
 * Gives each pooled digit sprite animations keyed by type, each run as a coroutine on that sprite.
 * Play resets the sprite, shows it and flags it in use; End hides it and clears the flag, which
 * makes it reusable by the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DigitSprite : MonoBehaviour {
	Dictionary< DigitAnimType,DigitAnimation> animations;
	public SpriteText text;
	public GameObject bg;
	public bool isUsing;
	
	public void Init()
	{
		animations = new Dictionary<DigitAnimType, DigitAnimation>();
		animations.Add(DigitAnimType.NORMAL, new DigitNormal(this) as DigitAnimation);
		animations.Add(DigitAnimType.LARGEN, new DigitLargen(this) as DigitAnimation);
	}
	
	public void PlayAnim(DigitAnimType type)
	{
		// Throws if Init has not run or the type has no entry.
		animations[type].Play();
	}
	public void SetColor (Color _color)
	{
		text.SetColor(_color);
	}
	public void SetText(string _text)
	{
		text.Text = _text;
	}
	public void DestorySelf()
	{
		Destroy(this);
	}
}

 public class DigitAnimation
{
	protected DigitSprite obj;
	protected bool isPlaying;
	public virtual void Begin()
	{
		isPlaying = true;
		obj.isUsing = true;
		obj.transform.localScale = Vector2.one;
		obj.bg.SetActive(true);
		obj.SetColor(new Color(1,1,1,1));
		obj.gameObject.SetActive(true);
	}
	public virtual void Play()
	{

		Begin();
		// Started on the sprite itself, so deactivating the sprite stops the coroutine.
		obj.StartCoroutine(Anim());
	}
	public virtual IEnumerator Anim()
	{
		yield return new WaitForSeconds(0);
	}
	public virtual void End()
	{
		isPlaying = false;
		obj.gameObject.SetActive(false);
		obj.isUsing = false;
	}
	
}

 public class DigitNormal : DigitAnimation
{
	int state;
	public DigitNormal(DigitSprite _obj)
	{
		obj = _obj;
	}
	
	public override void Begin()
	{
		base.Begin();
		state = 1;
		obj.bg.gameObject.SetActive(false);
		obj.transform.localScale = new Vector3(0.8f,0.8f,1);
	}
	public override IEnumerator Anim()
	{
		int count =0;
		Color color = new Color(1,1,1,1);
		// State 1 moves one unit on x and y per step for 15 steps. State 2 then grows the scale by
		// 0.01 and fades alpha by 0.05 for 10 steps, so the scale goes from 0.8 to 0.9 and the
		// last alpha shown is 0.55 before End hides the sprite.
		while(isPlaying)
		{
			switch(state)
			{
			case 0:
				break;
			case 1:
				obj.transform.Translate(1,1,0);
				count++;
				if(count >= 15)
				{
					count = 0;
					state = 2;
				}
				break;
			case 2:
				obj.transform.localScale += new Vector3(0.01f,0.01f);
				obj.SetColor(color);
				color.a -= 0.05f;
				count++;
				if(count >= 10)
				{
					End();
				}
				break;
			}
			yield return new WaitForSeconds(Time.deltaTime);
		}
	}
}
