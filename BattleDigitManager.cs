/*
 * Shows battle digit sprites, reusing idle ones from a pool before instantiating the prefab. Start
 * creates the pool and sets the static instance, so it must run before Show.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleDigitManager : MonoBehaviour 
{
	public static BattleDigitManager instance;
	
	

	List<DigitSprite> spritesPool;
	
	public AnimationClip[] animationClips;
	public GameObject digitSprite;
	// Use this for initialization
	void Start () {
		spritesPool = new List<DigitSprite> ();
		instance = this;
	}
	
	public void Show (string digitText, Vector3 position, DigitAnimType type) {
		DigitSprite digit = null;
		foreach (var diSprite in spritesPool) 
		{
			// The loop does not stop at a match, so the last idle sprite found is the one reused.
			if(diSprite != null && !diSprite.gameObject.activeSelf && !diSprite.isUsing)
			{
				digit = diSprite; 
			}    
		}
		if(digit == null)
		{
			GameObject digitObj = Instantiate(digitSprite, position, Quaternion.identity) as GameObject;
			digit = digitObj.GetComponent<DigitSprite>();
			// Init fills the animation table that PlayAnim looks up.
			digit.Init();
			spritesPool.Add(digit);
		}
		else
		{
			digit.transform.position = position;
		}

		digit.SetText(digitText);
		digit.PlayAnim(type);
	}
	public void DestoryAll()
	{
		foreach (var digit in spritesPool) 
		{
			digit.gameObject.SetActive(false);
			Destroy(digit.gameObject);
		}
	}
}
