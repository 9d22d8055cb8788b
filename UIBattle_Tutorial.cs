using UnityEngine;

/// <summary>
/// Finger hints of the battle tutorial: one over the first skill slot (stage 2, while time is frozen
/// until the slot is pressed) and one over the change-weapon button (until the weapon is changed).
/// </summary>
public class UIBattle_Tutorial : MonoBehaviour
{
	public static UIBattle_Tutorial instance;

	public GameObject obj_SkillFinger;
	public GameObject obj_ChangeWeaponFinger;

	void Awake()
	{
		instance = this;
		obj_SkillFinger.SetActive(false);
		obj_ChangeWeaponFinger.SetActive(false);
	}

	public void Tutorial_SkillFinger()
	{
		obj_SkillFinger.SetActive(true);
	}

	public void SkillFingerPress()
	{
		obj_SkillFinger.SetActive(false);
		GameTutorialManager.singleton.EndTutorial_Skill();
	}

	public void ChangeWeapon()
	{
		obj_ChangeWeaponFinger.SetActive(true);
	}

	public void ChangeWeaponEnd()
	{
		obj_ChangeWeaponFinger.SetActive(false);
	}
}
