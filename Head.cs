using UnityEngine;

/// <summary>
/// Head hitbox: forwards bullet hits and game messages to the owning Enemy object so headshots are
/// handled there.
/// </summary>
public class Head : MonoBehaviour {

	public GameObject Enemy;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider Other)
	{
		if( Other.gameObject.tag == "Bullet" )
		{
			Enemy.SendMessage("HeadShoot", Other);
		}
	}

	public void MSG_Game(MessageBase InBattleInfo)
	{
		Enemy.SendMessage("MSG_Game_HeadShot", InBattleInfo);
	}
}
