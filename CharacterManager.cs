/*
 * Places the player and, outside solo stages, the friend character, starts both through
 * SendMessage("PreInit"), and sends each a sprite set chosen by level thresholds from
 * GameConstant.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour
{
	public GameObject Obj_MyCharactor;
	public GameObject Obj_FriendCharactor;
	public Transform  Position_1P;
	public Transform  Position_2P;
	public Transform  Position_Solo;
	
	private bool hasFriend = false;
	
	void Awake()
	{
	}
	
	void Start () 
	{
        ChangeFacade(Obj_MyCharactor, GameRunningData.m_pIns.userInfo.level);
	}
	
	void Update () 
	{
	}

	public void PreInit()
	{
        // A friend is present unless the current sub-stage appears in CombatData's soloStages; the
        // loop keeps scanning after a match, but the result stays false.
        hasFriend = true;
        for (int i = 0; i < CombatData.m_pIns.soloStages.Length; i++)
        {
            if (GameRunningData.m_pIns.currentSubStage == CombatData.m_pIns.soloStages[i])
            {
                hasFriend = false;
            }
        }
		Obj_MyCharactor.SetActive(true);
		// Sent by name, so it reaches a PreInit method on the object's scripts even when that
		// method is private.
		Obj_MyCharactor.SendMessage("PreInit");
		if(hasFriend)
		{
			Obj_MyCharactor.transform.position = Position_1P.position;
			Obj_FriendCharactor.SetActive(true);
			Obj_FriendCharactor.transform.position = Position_2P.position;
			Obj_FriendCharactor.SendMessage("PreInit");
            ChangeFacade(Obj_FriendCharactor, GameRunningData.m_pIns.selectFriend.level);
		}
		else
		{
			Obj_MyCharactor.transform.position = Position_Solo.position;
			Obj_FriendCharactor.SetActive(false);
		}
	}
    public  void ChangeFacade( GameObject _obj,int _userLevel)
    {
        // Below ChangeFacadeLv1 no message is sent and the default sprites stay; from Lv1 up to
        // below Lv2 set 1 is requested, and from Lv2 on set 2.
        if (_userLevel < GameConstant.ChangeFacadeLv1)
        {
        }
        else if (_userLevel >= GameConstant.ChangeFacadeLv1 && _userLevel < GameConstant.ChangeFacadeLv2)
        {
            _obj.SendMessage("ChangeFacade", 1);
        }
        else if (_userLevel >= GameConstant.ChangeFacadeLv2)
        {
            _obj.SendMessage("ChangeFacade", 2);
        }
    }
}
