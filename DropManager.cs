/*
 * Plays a drop animation at a given position for rarity 1, 2 or 3. After that animation's length,
 * it spawns a box of matching rarity and moves it, speeding up, into the next of four slots. Each
 * Drop takes the next slot number, and the coroutine copies rarity and position before waiting, so
 * overlapping drops keep their own values. A background is created for each box, placed under its
 * slot on arrival, and all backgrounds are destroyed together by DestoryDropBg.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EasyMotion2D;

public class DropManager : MonoBehaviour {
	
	public static DropManager instance;
	
	public SpriteAnimation dropAnimation;
	
	public EasyMotion2D.SpriteRenderer spriteRenderer;
	
	public GameObject normalBox;
	public GameObject goldBox;
	public GameObject silveryBox;
	
	Vector2[] dropItemPositions;
	
	public GameObject[] positionObjs;
	
	public GameObject dropBg;
	List<GameObject> dropBgList;
	
	Vector2 position;
	
	int rarity = 0;
	int speed = 0;
	/// <summary>
	/// Starts at -1 so that the first Drop uses slot 0.
	/// </summary>
	public int currentNum = -1;
	
	void Start()
	{
		instance = this;
		
		dropBgList = new List<GameObject>();
		
		dropItemPositions = new Vector2[4];
		for(int i = 0; i < 4; i ++)
		{
			// Slot positions come from the first four positionObjs and are read once, in Start.
			dropItemPositions[i] = positionObjs[i].transform.position;
		}
	}
	
	public void Drop(Vector2 _po, int _rarity)
	{
		SoundController.m_pIns.PlaySoundByName("DropBox");
		
		currentNum ++;
		
		position = _po;
		rarity = _rarity;
		dropAnimation.gameObject.transform.position = position;
		
		RefreshDepth();
		switch(rarity) {
		case 1:
			dropAnimation.Play("normal");
			break;
		case 2:
			dropAnimation.Play("silvery");
			break;
		case 3:
			dropAnimation.Play("gold");
			break;
		}
		StartCoroutine(DropAnim(currentNum));
	}
	
	public IEnumerator DropAnim(int num)
	{		
		int rarity = this.rarity;
		Vector2 position = this.position;
		// Waits for the end time of the "normal" clip, whatever the rarity.
		yield return new WaitForSeconds(dropAnimation.animationStates["normal"].endTime);
		
		// Created at (1000, 1000) and moved under the slot when the box arrives.
		GameObject bg = (GameObject)UnityEngine.Object.Instantiate(dropBg, new Vector3(1000, 1000, 5), Quaternion.identity);
		dropBgList.Add(bg);
		
		speed = 200;
		GameObject dropItem = null;
		
		// Uses the rarity and position copied before the wait, so a newer Drop during the wait
		// does not change them for this box.
		switch(rarity) {
		case 1:
			GameObject box = (GameObject)UnityEngine.Object.Instantiate(normalBox, position, Quaternion.identity);
			box.transform.parent = normalBox.transform.parent;
			dropItem = box;
			break;
		case 2:
			GameObject box2 = (GameObject)UnityEngine.Object.Instantiate(silveryBox, position, Quaternion.identity);
			box2.transform.parent = silveryBox.transform.parent;
			dropItem = box2;
			break;
		case 3:
			GameObject box3 = (GameObject)UnityEngine.Object.Instantiate(goldBox, position, Quaternion.identity);
			box3.transform.parent = goldBox.transform.parent;
			dropItem = box3;
			break;
		}
		
		// Each step moves speed * deltaTime toward the slot, and speed grows by 10. Movement stops
		// once the box is within five steps' distance, and then it snaps onto the slot.
		Vector2 direction = (dropItemPositions[num] - (Vector2)dropItem.transform.position).normalized;
		while(((Vector2)dropItem.transform.position - dropItemPositions[num]).magnitude > 5 * speed * Time.deltaTime)
		{
            dropItem.transform.Translate(direction * speed * Time.deltaTime);
            speed += 10;
			
			yield return new WaitForSeconds(0.01f);
        }
		
		// The background sits 15 units below the slot.
		bg.transform.position = new Vector3(dropItemPositions[num].x, dropItemPositions[num].y - 15, 10);
		dropItem.transform.position = dropItemPositions[num];
	}
	
	public virtual void RefreshDepth()
    {
		if(null != spriteRenderer)
		{
        	// Depth grows with this object's y: y = 300 gives 30 + 100 = 130.
        	spriteRenderer.depth = (int)(transform.position.y / 10.0f) + 100;
		}
    }
	
	public void DestoryDropBg()
	{
		foreach(GameObject t in dropBgList)
		{
			UnityEngine.Object.Destroy(t);
		}
	}
}
