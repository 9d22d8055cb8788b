/*
 * Runs the battle scene: it loads the area background, sets up the characters, weapon skills,
 * enemies and bonus display, and handles pause, stage finish, game over, restart and return to
 * menu. Awake registers the static instance and loads the background. Start then calls Init, which
 * resets time scale, pause flags and UI. Next comes PreInit, which places the characters and
 * starts skill setup whose callback starts enemies and the bonus display, followed by
 * EnemyManager.StageStart and the tutorial check. Pause state lives both in the local isPause and
 * in GameRunningData.isPause, and PauseGame changes both together with Time.timeScale and the
 * pause UI.
 */
using UnityEngine;

public class BattleLogicManager : MonoBehaviour
{

    public static BattleLogicManager instance;
    public EnemyManager m_pEnemyManager;
    public CharacterManager m_pCharactoyManager;
    public ResultManager m_ResultManager;
    public GameOverManager m_GameOverManager;
    /// <summary>
    /// Spawned copy of the m_GameOverManager prefab, created on the first GameOver call and reused
    /// by later ones.
    /// </summary>
    private GameOverManager gameOverManager;
    public WeaponSkillManager m_weaponSkillManager;
    public Fence fence;
    public BonusManager m_BonusManager;


    /// <summary>
    /// Mirrors GameRunningData.isPause; only PauseGame writes it.
    /// </summary>
    bool isPause = false;
    public GameObject Button_Pause;
    public GameObject Group_PauseUI;
    public GameObject BattleUI;

    public UISlider Silider_EnemyProgress;
    public GameObject Obj_ProgressBG;
    public GameObject Obj_ProgressBar;

    public CharacterBase Obj_friend;
    public CharacterBase Obj_player;
    public GameObject DropBoxs;
    public GameObject Root_UI;
    public GameObject Sceen_root;

    public GameObject loading;
    public Animation buyGamePanel;
    void Awake()
    {
		instance = this;
		
        // Runs in Awake so the background exists before any Start runs; it depends on
        // GameRunningData.currentSubStage and Sceen_root already being set.
        FreshScenePic();
		
		Screen.sleepTimeout = Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    void PreInit()
    {

        m_pCharactoyManager.PreInit();
        // Enemy PreInit and bonus Init run only when InitSkill invokes this callback, so they
        // follow skill setup.
        m_weaponSkillManager.InitSkill(delegate()
        {
            m_pEnemyManager.PreInit();
            m_BonusManager.Init();
        });


    }

    void FreshScenePic()
    {
        int tag = 1;//0ÊÇÑ©µØ£¬1ÊÇ³×Î÷£¬2ÊÇ¶«±±£¬3ÊÇÈÕ±¾
        // Picks the background by sub-stage: 0–9 gives 1, 10–33 gives 2, 34–69 gives 3, 70–105
        // gives 4, and any other value, negative or above 105, falls back to 1.
        if (GameRunningData.m_pIns.currentSubStage >= 0 && GameRunningData.m_pIns.currentSubStage <= 9)
        {
            tag = 1;
        }
        else if (GameRunningData.m_pIns.currentSubStage >= 10 && GameRunningData.m_pIns.currentSubStage <= 33)
        {
            tag = 2;
        }
        else if (GameRunningData.m_pIns.currentSubStage >= 34 && GameRunningData.m_pIns.currentSubStage <= 69)
        {
            tag = 3;
        }
        else if (GameRunningData.m_pIns.currentSubStage >= 70 && GameRunningData.m_pIns.currentSubStage <= 105)
        {
            tag = 4;
        }
        else
        {
            tag = 1;
        }
        // The tag is appended to a fixed path, so sub-stage 40 loads
        // Prefabs/Scenes/Battle_Scene_03; the prefab must exist in a Resources folder.
        GameObject battleSceneBg = (GameObject)Instantiate(Resources.Load("Prefabs/Scenes/Battle_Scene_0" + tag));
        battleSceneBg.transform.parent = Sceen_root.transform;
        // After parenting, the background is pushed 30 units along its own z axis.
        battleSceneBg.transform.Translate(0, 0, 30);
    }

	// Use this for initialization
	void Start () {

        // Order matters: Init resets time scale, pause flags and the enemy manager before PreInit
        // places the characters and starts skill setup, and only then does StageStart begin the
        // stage.
        Init();
        PreInit();

        m_pEnemyManager.StageStart();

        GameRunningData.m_pIns.m_State = UI_STATE.Battle;
        TutorialStageUI();

        GameRunningData.m_pIns.currentSceen = "battle";
    }

    void Init()
    {
        Time.timeScale = 1;
        GameRunningData.m_pIns.isPause = false;
        GameRunningData.m_pIns.reviveCount = 0;
        // The tutorial check at the end of Init decides the button's final state, overriding this.
        Button_Pause.active = true;
        Group_PauseUI.SetActiveRecursively(false);
        Obj_ProgressBG.SetActiveRecursively(false);
        Obj_ProgressBar.SetActiveRecursively(false);
        m_pEnemyManager.Init();
        GameRunningData.m_pIns.Bonus = 0;

        GameConstant.GetVolume(0.5f,1);
        // On sub-stages 0 to 4 the pause button stays hidden unless tutorialProgress is exactly
        // -1; sub-stage 3 with progress 0 hides it, while sub-stage 5 always shows it.
        if (GameRunningData.m_pIns.currentSubStage <= 4 && 
            GameRunningData.m_pIns.userInfo.tutorialProgress != -1)
        {
            Button_Pause.SetActive(false);
        }
        else
        {
            Button_Pause.SetActive(true);
        }
    }

    public void StageFinish()
    {
		// Skills are ended and the battle UI and drops hidden before the result screen is spawned.
		m_weaponSkillManager.EndBattle();
        Root_UI.SetActive(false);
        DropBoxs.SetActive(false);
        DropManager.instance.DestoryDropBg();
        // The prefab reference is replaced by its spawned copy, so later uses of m_ResultManager
        // reach the live result screen.
        m_ResultManager = (ResultManager)Instantiate(m_ResultManager, m_ResultManager.transform.position, Quaternion.identity);
        m_ResultManager.EnterResult();
        BattleUI.SetActiveRecursively(false);
    }

    public void HiddenSceneRoot()
    {
        // Objects are deactivated first because Destroy only takes effect at the end of the frame;
        // this hides them at once.
        Sceen_root.SetActive(false);
        Obj_player.gameObject.SetActive(false);
        Obj_friend.gameObject.SetActive(false);
        Destroy(Sceen_root);
        Destroy(Obj_player);
        Destroy(Obj_friend);
        Destroy(Root_UI);
    }

    public void PauseGame(bool _pause)
    {
        AudioManager.m_pIns.SetPause(!_pause);
        // Both pause flags are kept in step because Invoke_CreateNextWave, OnApplicationPause and
        // Update read them.
        GameRunningData.m_pIns.isPause = _pause;
        isPause = _pause;

        // A time scale of 0 freezes scaled time, which also holds Invoke timers such as
        // CharacterBase's RecoilRecover and makes CharacterBase.IsReturn skip updates until
        // resumed.
        if (_pause)
        {
            // ÔÝÍ£ÓÎÏ·
            Time.timeScale = 0;
            Button_Pause.active = false;
            Group_PauseUI.SetActiveRecursively(true);
        }
        else
        {
            // »Ö¸´ÓÎÏ·
            Time.timeScale = 1;
            Button_Pause.active = true;
            Group_PauseUI.SetActiveRecursively(false);
        }
    }

    public void Invoke_Option()
    {
        SoundController.m_pIns.PlaySoundByName("Select");
        if (!isPause)
        {
            // If time is already frozen (scale within ±0.0001) while the game is not paused, it
            // was frozen by something other than PauseGame, so the button does nothing.
            if (Time.timeScale < 0.0001f && Time.timeScale > -0.0001f)
            {
                return;
            }
            PauseGame(true);
        }
        else
        {
            PauseGame(false);
        }
    }

    /// <summary>
    /// Shows or hides the panel by scale rather than active state: scale one shows it, scale zero
    /// collapses it while it stays active.
    /// </summary>
    public void controlLoadingPanel(bool isShow)
    {
        if (isShow)
        {
            loading.transform.localScale = Vector3.one;
        }
        else
        {
            loading.transform.localScale = Vector3.zero;
        }
    }

    void Invoke_Restart()
    {
		// Restarts by reloading the Battle scene, with audio muted and the loading panel shown
		// first.
		AudioManager.m_pIns.SetMute(true);
        controlLoadingPanel(true);
        LoadingTipsManager.singleton.DisplayOneTip();
        GameRunningData.m_pIns.LoadScene("Battle", true);
    }

	void Invoke_MainMenu() 
	{
		// Only asks for confirmation; GotoMenu runs only when the dialog's confirm callback fires.
		DialogManager.instance.Init(string.Empty, GlobalText.QuitBattleSceen, new DialogConfirmCallback(GotoMenu), null);
	}
	
	void GotoMenu()
	{
        // The profile is saved before anything else so progress is written before the scene
        // changes.
        ProfileManager.GetSingleton().SaveAll();
        AudioManager.m_pIns.SetMute(true);
		controlLoadingPanel(true);
        loading.SetActiveRecursively(true);
		LoadingTipsManager.singleton.DisplayOneTip();
		GameRunningData.m_pIns.lastSceen = "battle";
		
		// Battle skills are ended here, as in StageFinish, before the menu scene starts loading.
		m_weaponSkillManager.EndBattle();
        GameRunningData.m_pIns.lastSceen = "Battle";
        GameRunningData.m_pIns.currentScene = "Menu";
        LoadingTipsManager.singleton.StartLoadingNextScene("Menu");
	}

    public void GameOver()
    {
        // The flag is set first because Update, OnApplicationPause and CharacterBase.IsReturn all
        // check it, so pausing by input and character updates stop.
        GameRunningData.m_pIns.isGameOver = true;
        if (gameOverManager == null)
        {
            // Spawned only once; a second call reuses the same screen and calls GameOver on it
            // again.
            gameOverManager = (GameOverManager)Instantiate(m_GameOverManager, m_GameOverManager.transform.position, Quaternion.identity);
        }
        gameOverManager.GameOver();
    }

    public void FreshSlider(float _v)
    {
        Silider_EnemyProgress.Value = _v;
    }

    public void HideBattleUI()
    {
        // Destroys every active object tagged FireBall; FindGameObjectsWithTag does not return
        // inactive ones.
        GameObject[] GO = GameObject.FindGameObjectsWithTag("FireBall");
        foreach (GameObject go in GO)
        {
            Destroy(go);
        }
    }

    void TutorialStageUI()
    {
        // Hides the weapon switch buttons only on the UncleShowStage sub-stage while
        // tutorialProgress is 0.
        if (GameRunningData.m_pIns.currentSubStage == GameRunningData.m_pIns.UncleShowStage &&
            GameRunningData.m_pIns.userInfo.tutorialProgress == 0)
        {
            BattleUIControler.m_pIns.HideChangeWeaponButton();
        }
    }

    void Invoke_CreateNextWave()
    {
        // Does nothing while paused, so no wave spawns behind the pause menu.
        if (GameRunningData.m_pIns.isPause)
        {
            return;
        }

        EnemyManager.m_pInstance.CreateNextWave();
    }

    public void Skill_01_Press()
    {
        // Restores normal time before notifying the tutorial, so the game resumes after the skill
        // press.
        Time.timeScale = 1;
        UIBattle_Tutorial.instance.SkillFingerPress();
    }

    public void ShowLoading()
    {
		AudioManager.m_pIns.SetMute(true);
        controlLoadingPanel(true);
        loading.SetActiveRecursively(true);
        LoadingTipsManager.singleton.DisplayOneTip();
    }

    public void ShowLoadingForResult()
    {
		AudioManager.m_pIns.SetMute(true);
        // Shows the panel by scale as controlLoadingPanel does, then moves it 1000 units left
        // along its own x axis.
        loading.transform.localScale = Vector3.one;
        loading.transform.Translate(-1000, 0, 0);
        loading.SetActiveRecursively(true);
        LoadingTipsManager.singleton.DisplayOneTip();
    }

    public void ReduceMana()
    {
        fence.ReduceMana();
    }

    void OnApplicationPause(bool pause)
    {
        // Never auto-pauses while tutorialProgress is 0 or above, on the result panel, or after
        // game over.
        if (GameRunningData.m_pIns.userInfo.tutorialProgress >= 0)
        {
            return;
        }

        if (GameRunningData.m_pIns.isInResultPanel)
        {
            return;
        }

        if (GameRunningData.m_pIns.isGameOver)
        {
            return;
        }

        // Unity passes false when the app returns to the foreground, so the game comes back into
        // the pause menu unless it was already paused.
        if (!pause && !isPause)
        {
            PauseGame(true);
        }
    }

    void Update()
    {
        // GetKey stays true while Escape is held; the isPause check keeps PauseGame from running
        // again each frame, and the key is ignored during the tutorial or after game over.
        if (Input.GetKey(KeyCode.Escape)
           && GameRunningData.m_pIns.userInfo.tutorialProgress < 0
           && !GameRunningData.m_pIns.isGameOver
           && !isPause)
        {
            PauseGame(true);
        }
    }
}
