/*
 * Holds the scene references, timers and flags for in-battle tutorial steps. Each Start or Teach
 * method with a body calls ShowTutorial, switches cover objects and flags, then calls
 * ProgressLogic. As written, ShowTutorial and ProgressLogic have empty bodies, so these calls only
 * change the state set around them.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {	
	#region Object_UI
	public GameObject GameUIController;
	public GameObject StoryDialogGroup;
	public GameObject TalentDialogGroup;
	public GameObject TalentManager;
	public GameObject EnemyManager;
	public GameObject BowManager;
	public GameObject SkillManager;
	public GameObject BattleUIManager;
	public GameObject TutorialGroup;
	
	public GameObject Babbie;
	public GameObject BabbieName;	
	public GameObject Jack;
		
	public GameObject Dialog_BG;
	public GameObject Dialog_BG_Down;
	public GameObject Dialog_Next;
	public GameObject Dialog_Next_Down;
	public GameObject[] DialogArray;
	public GameObject PlayerName;
	
	private float m_TimeCounter = 0.0f;
	/// <summary>
	/// Public fields are serialized, so values set in the Inspector replace these initializers at
	/// load.
	/// </summary>
	public float m_NextShowTime = 2.0f;
	
	private float m_SpeedTimeCounter = 0.0f;
	public float m_SpeedDeltTime = 8.0f;
	
	private bool m_bOnlyDialog = false;
	
	public GameObject Cover5;
	public GameObject Cover10;
	
	public bool[] m_IsShowUpBG;
	public GameObject GameSpeedCover;
	
	#endregion
		
	// Use this for initialization
	void Start ()
	{
	}
	
	#region Battle Teach
	private void StartTutorial_Battle()
	{
		ShowTutorial();
		
		//一开始屏蔽道技能点
		SkillCounter = Time.time + 99999.0f;
		// SkillCounter now lies 99999 seconds, about 27.8 hours, past the current time. The legacy
		// active property sets the object's active state the same way SetActive does.
		GameSpeedCover.active = false;
		Cover10.active = false;
		
		// Writes a persistent int under the "Gems" key, replacing any stored value.
		PlayerPrefs.SetInt("Gems", 2);
				ProgressLogic();
		
		// SendMessage calls HideMonsterProgress on every component of GameUIController and logs an
		// error if none has that method.
		GameUIController.SendMessage("HideMonsterProgress");
	}
	#endregion
	
	#region Status Teach	
	private void StartTutorial_Status()
	{
		ShowTutorial();
		Cover10.active = true;
		ProgressLogic();
	}
	
	/// <summary>
	/// Same steps as StartTutorial_Status.
	/// </summary>
	private void StartTutorial_Status_ReName()
	{
		ShowTutorial();
		
		Cover10.active = true;
		ProgressLogic();
	}
	#endregion
	
	#region Talent Teach
	private void StartTutorial_Talent()
	{
		ShowTutorial();
		ProgressLogic();
		// Shows the lower Next button only after ProgressLogic returns.
		Dialog_Next_Down.active = true;
	}
	#endregion
	
	#region AllComplete Teach
	private void StartTutorial_AllComplete()
	{
		ShowTutorial();
		ProgressLogic();
		Dialog_Next_Down.active = true;
	}
	#endregion
	
	private void HideTutorial()
	{
	}

	private void ShowTutorial()
	{
	}
	
	private void Update()
	{
	}
	#region TeachUseMeat
	private void TeachUseMeat()
	{
		ShowTutorial();
		
		// A zero timeScale stops scaled time, Time.time included, until something sets it back;
		// OnGUI and unscaled timers keep running.
		Time.timeScale = 0.0f;
		m_bOnlyDialog = false;
		Cover5.active = false;		
		ProgressLogic();
	}
	
	private void TeachUseMeatFinish()
	{
	}
	#endregion
	
	#region Teach Skill
	private void TeachSkillFinish()
	{
	}
	#endregion
		
	#region TeachGameSpeed_01
	private void StartTeachGameSpeed_01()
	{
	}
		
	private void TeachGameSpeed01Finish()
	{
	}
	#endregion

	#region TeachGameSpeed_02
	private void StartTeachGameSpeed_02()
	{
	}
			
	private void TeachGameSpeed02Finish()
	{
	}
	#endregion
	#region TeachSkill	
	private int CreateSkillType;
	private float SkillCounter = 0;
	public float SpellSKillTimeRate;
	public GameObject[] TalentTutorialDialogArray;
	public bool[] m_IsShowUpBG_Talent;
	private int TeachTalentStep;
	
	private void StartTeachSkill()
	{
	}
	#endregion
	
	private void ProgressLogic()
	{
	}
	
	private void FinishInputName()
	{
	}
	
	private void FreshUI()
	{
	}
	
	void OnGUI()
	{
	}
	
	void TouchScreen()
	{
	}
	
	public void Invoke_BackMain()
	{
	}
	
	public void Invoke_BackToLogo()
	{
	}
	
	public void Invoke_QuitGame()
	{
	}
	
	#region 加载进入属性界面
	public void Invoke_EnterStatus()
	{
	}
	#endregion
	
	#region Teach Enemy
	private void CreateTechEnemy()
	{
	}
	
	private void FinishTechEnemy()
	{
	}
	
	private void StartTeachEnemy_01()
	{
	}
	
	#endregion
	
	#region 宝贝开始放大招
	private void BabbieSpellMagic()
	{
	}
	#endregion
	
	#region TalentTutorial
	private void TalentTutorial()
	{
	}
	#endregion
	
	#region Show All About Talente
	private void StartTeachTalent()
	{
	}
	
	private void StartTeachMagic()
	{
	}
	
	private void StartTeachWeapon()
	{
	}
	#endregion
	
	#region FinishTutorial
	private void FinishUpgradeTalent()
	{

	}
	
	private void FinishUpgradeMagic()
	{

	}
	
	private void FinishWeapon()
	{

	}
	
	private void StartShop()
	{
	}
	#endregion
	
	private void ProgressLogic_Talent()
	{

	}
}
