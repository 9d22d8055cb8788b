/*
 * Runs the title screen and routes the player onward once user data loads. Invoke_LoadNextScene
 * reads the saved profile, initializes GameRunningData and calls LoginSuccess, which acts on
 * tutorial progress. At 0 it plays the opening story and sets up tutorial weapons; at 1 it jumps
 * to the LoadingScene scene; otherwise it shows the loading textures and a tip and loads the menu
 * scene through LoadingTipsManager. When the story ends, StoryListener calls NextScence to enter
 * the LoadingScene scene. bLoading marks a login or registration request in progress, and
 * nowName/nowpwd keep failed credentials for a retry.
 */
using UnityEngine;
using EasyMotion2D;

public class LogoScene : MonoBehaviour
{
    public static LogoScene instance;

    public bool bLoading;
    public string LoadingScene;
    public string menuScene;
    public GameObject startButton;
    public SpriteAnimation story;//剧情动画对象
    public SpriteAnimation lastStory;
    public SpriteAnimation ani_TouchScreen;
    public SpriteAnimation Gamelogo;

    public GameObject obj_LoadingTextures;





    private bool isFirstLogin;

    private string nowName = string.Empty;
    private string nowpwd = string.Empty;

    private bool isClickedScreen;

    private bool isCreatedWeapon;
    void Awake()
    {
        instance = this;
        bLoading = false;
        isFirstLogin = false;

        Input.multiTouchEnabled = false;

        isClickedScreen = false;
    }

    void Start()
    {
        GameConstant.GetVolume(0.5f, 1.0f);

        // Zero scale hides the loading textures while the object stays active; LoginSuccess and
        // NextScence restore scale one to show them.
        obj_LoadingTextures.transform.localScale = Vector3.zero;

        obj_LoadingTextures.SetActive(true);

        PlayTitleAnim();
    }

    public void PlayTitleAnim()
    {
        ani_TouchScreen.Play();

        Gamelogo.Play("animation-LOGO");
    }

    private void AnimaEvent()
    {
        Gamelogo.Play("animation-LOGO1");
    }

    void Invoke_LoadNextScene()
    {
        ProfileManager.GetSingleton().GetUserData();

        GameRunningData.m_pIns.Init();

        LoginSuccess();
    }

    public void LoginSuccess()
    {
        bool bSkipTEST = IsBeginningTutorial();

        // IsBeginningTutorial has already routed progress 0 and 1, so the menu load below runs
        // only for other values.
        if (bSkipTEST)
            return;

        startButton.SetActiveRecursively(false);

        // Audio stays muted during the menu load; NextScence and the progress-1 path unmute
        // instead.
        AudioManager.m_pIns.SetMute(true);

        obj_LoadingTextures.transform.localScale = Vector3.one;

        obj_LoadingTextures.SetActive(true);

        // Stores the chosen tip index so LoadingScene's call to DisplayTips shows the same tip
        // later.
        LoadingTipsManager.singleton.DisplayOneTip();

        GameRunningData.m_pIns.lastSceen = "preload";
        GameRunningData.m_pIns.currentScene = menuScene;//"MainMenu"
        LoadingTipsManager.singleton.StartLoadingNextScene(menuScene);
    }

    /// <summary>
    /// When ani_TouchScreen exists, clears bLoading and restarts the prompt; in every case, keeps
    /// the credentials for Invoke_retryLogin.
    /// </summary>
    public void LoginFailed(string name, string pwd)
    {
        if (ani_TouchScreen != null)
        {
            bLoading = false;
            ani_TouchScreen.StopAll();
            ani_TouchScreen.Play();
        }

        nowName = name;
        nowpwd = pwd;
    }

    /// <summary>
    /// Called from StoryListener at the end of the story animation. It pauses the story, resets
    /// stage and sub-stage to 0, unmutes, shows the loading textures and loads the LoadingScene
    /// scene.
    /// </summary>
    public void NextScence()
    {
        story.Pause("Animation 02");

        GameRunningData.m_pIns.currentStage = 0;

        GameRunningData.m_pIns.currentSubStage = 0;

        AudioManager.m_pIns.SetMute(false);

        obj_LoadingTextures.transform.localScale = Vector3.one;

        obj_LoadingTextures.SetActive(true);

        GameRunningData.m_pIns.lastSceen = "preload";
        GameRunningData.m_pIns.currentScene = LoadingScene;
        GameRunningData.m_pIns.LoadScene(LoadingScene, true);
    }

    void Invoke_BindingPanel()
    {
        SoundController.m_pIns.PlaySoundByName("Select");

        ChangeAccount.singleton.ClearUserInfo();
    }




    /// <summary>
    /// Returns true when it has taken over routing. Progress 0 starts the story with tutorial
    /// weapons and progress 1 loads the LoadingScene scene; any other value returns false with
    /// nothing done.
    /// </summary>
    public bool IsBeginningTutorial()
    {
        int tag = GameRunningData.m_pIns.userInfo.tutorialProgress;

        if (tag == 0)
        {
            ani_TouchScreen.Stop();

            MusicController.m_pIns.PlayMusicByIndex(1,false);

            AudioManager.m_pIns.UpdateMusicVolume(1f);//音量设置

            story.Play();

            startButton.SetActiveRecursively(false);

            CreateThreeWeaponForTutorial();

            return true;
        }
        else if (tag == 1)
        {
            // resume background music
            AudioManager.m_pIns.SetMute(false);

            GameRunningData.m_pIns.lastSceen = "preload";

            GameRunningData.m_pIns.currentScene = LoadingScene;

            GameRunningData.m_pIns.LoadScene(LoadingScene, true);
        
            return true;
        }

        return false;
    }

    /// <summary>
    /// Runs at most once per LogoScene instance. It replaces the equipped list with exactly the
    /// three starter weapons and sets level 40 and fire, ice and wind skills to 6, 7 and 8.
    /// </summary>
    public void CreateThreeWeaponForTutorial()
    {
        if (isCreatedWeapon)
            return;

        isCreatedWeapon = true;

        // Starter weapons use keys 100000 to 100002, their index too, so the save keeps them apart
        // from weapons 0 to 2. Keys already in the package (a save from a prologue left midway) are
        // kept and equipped.
        int keyToUse = 100000;

        Weapon weapon = WeaponFactory.Instance().CreateWeapon("06156000000001");
        Weapon weapon1 = WeaponFactory.Instance().CreateWeapon("07256000000001");
        Weapon weapon3 = WeaponFactory.Instance().CreateWeapon("13356000000001");
        weapon.index = keyToUse;
        weapon1.index = keyToUse + 1;
        weapon3.index = keyToUse + 2;
    
        GameRunningData.m_pIns.package.currentEquips.Clear();

        if (!GameRunningData.m_pIns.package.weapons.ContainsKey(keyToUse))
        {
            GameRunningData.m_pIns.package.weapons.Add(keyToUse, weapon);
        }
        GameRunningData.m_pIns.package.currentEquips.Add(keyToUse);

        if(!GameRunningData.m_pIns.package.weapons.ContainsKey(keyToUse + 1))
        {
            GameRunningData.m_pIns.package.weapons.Add(keyToUse + 1, weapon1);
        }
        GameRunningData.m_pIns.package.currentEquips.Add(keyToUse + 1);

        if (!GameRunningData.m_pIns.package.weapons.ContainsKey(keyToUse + 2))
        {
            GameRunningData.m_pIns.package.weapons.Add(keyToUse + 2, weapon3);
        }
        GameRunningData.m_pIns.package.currentEquips.Add(keyToUse + 2);

        GameRunningData.m_pIns.userInfo.level = 40;
        GameRunningData.m_pIns.userInfo.fireSkill = 6;
        GameRunningData.m_pIns.userInfo.iceSkill = 7;
        GameRunningData.m_pIns.userInfo.windSkill = 8;
    }

    public void Invoke_retryLogin()
    {
        bLoading = true;
        // Resends the last failed credentials with third argument 0, where ChangeAccount passes 1.
        C2SManager.m_pIns.LoginWithName(nowName, nowpwd, 0, null, null);
    }
    public void Invoke_Regist()
    {
        // Set before the confirm dialog appears; OnRefuse clears it again, while SureRegist starts
        // auto-registration.
        bLoading = true;

        DialogManager.instance.Init(GlobalText.Login_SureRegist_Title, GlobalText.Login_SureRegist, SureRegist, OnRefuse);
    }

    void SureRegist()
    {
        C2SManager.m_pIns.AutoRegister();
    }
    void OnRefuse()
    {
        bLoading = false;
    }
    public void Invoke_Cancel()
    {
    }
}
