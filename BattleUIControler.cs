/*
 * Exposes a static instance so battle code can hide both weapon-switch buttons, as
 * BattleLogicManager does on the tutorial stage.
 */
using UnityEngine;

public class BattleUIControler : MonoBehaviour 
{
    public static BattleUIControler m_pIns;

	public GameObject Button_ChangeWeapon_Right;
	public GameObject Button_ChangeWeapon_Left;
	

	void Awake()
	{
		m_pIns = this;
	}

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	public void HideHPMP()
	{

	}

	public void HideChangeWeaponButton()
	{
		Button_ChangeWeapon_Right.SetActive(false);
		Button_ChangeWeapon_Left.SetActive(false);
	}
}
