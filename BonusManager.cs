/*
 * Controls the bonus counter: Init resets the text to 0 and hides its root, and SetBonus reveals
 * the root and writes the number.
 */
using UnityEngine;

public class BonusManager : MonoBehaviour 
{
	public GameObject Root_Bonus;
	public SpriteText BonusNumber;
	
	public void Init()
	{
		Reset();
		HideBouns();
	}

	public void Reset()
	{
		BonusNumber.Text = "0";
	}

	public void SetBonus(int _num)
	{
		ShowBouns();
		BonusNumber.Text = _num + "";
	}

	public void HideBouns()
	{
		Root_Bonus.SetActive(false);
	}

	public void ShowBouns()
	{
		Root_Bonus.SetActive(true);
	}
}
