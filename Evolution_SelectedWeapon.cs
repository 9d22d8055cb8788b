/*
 * Shows the weapon selected for evolution next to the weapon it would evolve into.
 * InitTheSelectedWeapon fills the first panel from a package index and stores the weapon id.
 * Unless the weapon is at its star cap, it also fills the second panel with the weapon that
 * GetEvolutionWeapon returns. An index of -1 clears both panels. GetSelectedWeapon rebuilds a
 * Weapon from the stored id through WeaponFactory instead of reading the package.
 */
using UnityEngine;

/// <summary>
/// save the selected state of weapon's evolution function
/// </summary>
public class Evolution_SelectedWeapon : MonoBehaviour
{
    public SmallWeaponInfo selectedWeaponInfoScript;

    public SmallWeaponInfo evolutionWeaponInfoScript;

    /// <summary>
    /// This button gives clicking ability to open the detail info of weapon
    /// Corresponded to the script "SmallWeaponInfo"
    /// </summary>
    public UIButton selected_Button_Info;

    public UIButton button_Info;

    public SpriteText quickEvolutionGems;

    public GameObject obj_GemEvolutionBtn;
    public GameObject obj_NormalEvolutionBtn;

    /// <summary>
    /// Null until a valid index is passed; a call with -1 does not clear it, so the last id
    /// remains.
    /// </summary>
    private string selectedWeaponID;

    #region selectedweapon
    public void InitTheSelectedWeapon(int _selectedWeaponIndex)
    {
        if (_selectedWeaponIndex == -1)
        {
            selectedWeaponInfoScript.InitNullDetailInfo();
            evolutionWeaponInfoScript.InitNullDetailInfo();
            return;
        }
        Weapon selectedWeapon = GameRunningData.m_pIns.package.weapons[_selectedWeaponIndex];
        selectedWeaponInfoScript.InitWeaponDetailInfo(selectedWeapon);
        // The index is embedded in the string: index 4 gives "Invoke_SelectedWeaponDetail(4)".
        selected_Button_Info.methodWithParam = "Invoke_SelectedWeaponDetail(" + _selectedWeaponIndex + ")";
        selectedWeaponID = selectedWeapon.id;

        if (IsWeaponMaxStars(selectedWeapon) == false)
        {
            InitTheEvolutionWeapon(selectedWeapon.GetEvolutionWeapon());
        }
        else
        {
            // A weapon at its cap leaves the evolution panel empty.
            evolutionWeaponInfoScript.InitNullDetailInfo(); 
        }
    }


    #endregion


    #region evolutionweapon
    public void InitTheEvolutionWeapon(Weapon _weapon)
    {
        // Any exception while filling the panel is only logged, and the button may keep its
        // earlier method string.
        try
        {
            evolutionWeaponInfoScript.InitWeaponDetailInfo(_weapon);
            button_Info.methodWithParam = "Invoke_EvolutionWeaponDetail(" + _weapon.GetWeaponIdentifier() +")";
        }
        catch
        {
            Debug.LogError("Evolution Error!");
        }
    }
    #endregion


    #region interface
    public string GetSelectedWeaponID()
    {
        return selectedWeaponID;
    }

    public Weapon GetSelectedWeapon()
    {
        return WeaponFactory.Instance().CreateWeapon(GetSelectedWeaponID());
    }

    #endregion


    #region Private Method
    private bool IsWeaponMaxStars(Weapon _weapon)
    {
        int id = int.Parse(_weapon.id.Substring(_weapon.id.Length - 1, 1));
        // Star caps are 3 for Magnum, 4 for Desert_Eagle and 5 for every other weapon; for
        // example, a Desert_Eagle with 4 stars counts as maxed.
        if (_weapon.WeaponName == WEAPON_NAME.Magnum && _weapon.star >= 3)
            return true;
        else if (_weapon.WeaponName == WEAPON_NAME.Desert_Eagle && _weapon.star >= 4)
            return true;
        else if (_weapon.star >= 5)
            return true;
        else
            return false;
    }
    #endregion
}
