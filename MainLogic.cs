/*
 * On start, restores normal time, turns off multi-touch and selects the fastest quality level,
 * then writes a default save when FirstPlay reads 0. InitPrefs fills PlayerPrefs with starting
 * coins, stage, level, equipment, statistics, talent and weapon levels, and seeds a few
 * GameRunningData fields.
 */
using UnityEngine;

public class MainLogic : MonoBehaviour {
	public GameObject UIController;
	public GameObject m_TalentManager;
	public GameObject TutorialManager;
	public bool TestTeach;
	public bool bClearData;	
	
	void Start () {
		Time.timeScale = 1;
		
		Input.multiTouchEnabled = false;

		QualitySettings.currentLevel = QualityLevel.Fastest;
        
        // bClearData forces FirstPlay to 0 so the defaults below overwrite the existing save.
        if (bClearData)
        {
            PlayerPrefs.SetInt("FirstPlay", 0);
        }	
        
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install also takes this
		// branch.
		if (PlayerPrefs.GetInt("FirstPlay") == 0)
		{
            InitPrefs();
		}
	}
	
	void StartLevel()
	{
		
	}

	void Update () {
	
	}
	
	void OnGUI()
	{
		
	}
	
    private void InitPrefs()
    {
        Debug.Log(":   InitPrefs ");

        // Written first so later launches skip InitPrefs unless bClearData is set.
        PlayerPrefs.SetInt("FirstPlay", 1);

        PlayerPrefs.SetInt("Tutorial", 1);
        PlayerPrefs.SetInt("Coins", 150);
        // Adds any TapjoyEarnedCoins to the starting 150, then zeroes them: 20 earned gives 170.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + PlayerPrefs.GetInt("TapjoyEarnedCoins"));
        PlayerPrefs.SetInt("TapjoyEarnedCoins", 0);
        
        PlayerPrefs.SetInt("Stage", 1);
        PlayerPrefs.SetInt("PlayerLevel", 1);
        PlayerPrefs.SetInt("CurrentEXP", 0);
        PlayerPrefs.SetInt("CurrentMagicEquip_Fire", 0);
        // The Fire equip starts at 0 while Ice and Thunder start at -1.
        PlayerPrefs.SetInt("CurrentMagicEquip_Ice", -1);
        PlayerPrefs.SetInt("CurrentMagicEquip_Thunder", -1);
        PlayerPrefs.SetInt("CurrentEquip",  0);

        PlayerPrefs.SetInt("MoneyEarned",  0);
        PlayerPrefs.SetInt("MeatUsed",  0);
        PlayerPrefs.SetInt("MonsterKilled",  0);
        PlayerPrefs.SetInt("FireUsed",  0);
        PlayerPrefs.SetInt("IceUsed",  0);
        PlayerPrefs.SetInt("ThunderUsed",  0);

        // Talents 01, 02, 10 and 11 start at level 1; the rest start at 0.
        PlayerPrefs.SetInt("Talent_01_Strength_Level",  1);
        PlayerPrefs.SetInt("Talent_02_Agility_Level",  1);
        PlayerPrefs.SetInt("Talent_03_PowerShot_Level",  0);
        PlayerPrefs.SetInt("Talent_04_FatalBlow_Level",  0);
        PlayerPrefs.SetInt("Talent_05_PenetrateShot_Level",  0);
        PlayerPrefs.SetInt("Talent_06_StrikeShot_Level",  0);
        PlayerPrefs.SetInt("Talent_07_ExtraGold_Level",  0);
        PlayerPrefs.SetInt("Talent_08_ExtraEXP_Level",  0);
        PlayerPrefs.SetInt("Talent_09_MultiArrow_Level",  0);

        PlayerPrefs.SetInt("Talent_10_Mana_01_Level",  1);
        PlayerPrefs.SetInt("Talent_11_Fire_01_Level",  1);
        PlayerPrefs.SetInt("Talent_12_Fire_02_Level",  0);
        PlayerPrefs.SetInt("Talent_13_Fire_03_Level",  0);
        PlayerPrefs.SetInt("Talent_14_Ice_01_Level",  0);
        PlayerPrefs.SetInt("Talent_15_Ice_02_Level",  0);
        PlayerPrefs.SetInt("Talent_16_Ice_03_Level",  0);
        PlayerPrefs.SetInt("Talent_17_Thunder_01_Level",  0);
        PlayerPrefs.SetInt("Talent_18_Thunder_02_Level",  0);
        PlayerPrefs.SetInt("Talent_19_Thunder_03_Level",  0);

        // Only Weapon_00 starts at level 1; weapons 01 to 10 start at 0.
        PlayerPrefs.SetInt("Weapon_00_Level",  1);
        PlayerPrefs.SetInt("Weapon_01_Level",  0);
        PlayerPrefs.SetInt("Weapon_02_Level",  0);
        PlayerPrefs.SetInt("Weapon_03_Level",  0);
        PlayerPrefs.SetInt("Weapon_04_Level",  0);
        PlayerPrefs.SetInt("Weapon_05_Level",  0);
        PlayerPrefs.SetInt("Weapon_06_Level",  0);
        PlayerPrefs.SetInt("Weapon_07_Level",  0);
        PlayerPrefs.SetInt("Weapon_08_Level",  0);
        PlayerPrefs.SetInt("Weapon_09_Level",  0);
        PlayerPrefs.SetInt("Weapon_10_Level",  0);

        // Runtime values set alongside the save: skill cooldown on, TalentHP 100 and current stage
        // 1.
        GameRunningData.m_pIns.isSkillCD_On = true;
        GameRunningData.m_pIns.TalentHP = 100;
        GameRunningData.m_pIns.m_CurrentStage = 1;
    }
}
