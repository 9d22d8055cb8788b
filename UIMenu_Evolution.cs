using UnityEngine;

/// <summary>
/// The weapon evolution page of the equip panel; the evolution guide (UIMenu_Tutorial) lifts
/// these parts above its mask.
/// </summary>
public class UIMenu_Evolution : MonoBehaviour
{
	public static UIMenu_Evolution singleton;

	public GameObject obj_SelectWeapon;
	public GameObject obj_DIsplayMaterials;
	public GameObject obj_QuickEvolutionBtn;
	public GameObject obj_StartingEvolutionBtn;
	//进化教学时只让素材区露出的遮罩
	public GameObject obj_TutorialScreenMask;

	void Awake()
	{
		singleton = this;
	}
}
