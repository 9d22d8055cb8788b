/*
 * Runs tutorial and story steps, one public handler per step. Most handlers call
 * PlotDialogManager.InitCurDialogInfo with a chapter key and entry index, often followed by
 * UpdatePlotDialogPosition. Many set Time.timeScale to 0 or 1, so a handler that pauses needs a
 * later one that resumes. Some steps also shift the four skill UI objects, write tutorialProgress,
 * grant gems or hand over to the battle result manager. EndTutorial_Attack stores an animation
 * that ContinueBattleScene plays later.
 */
using UnityEngine;
using EasyMotion2D;

public class GameTutorialManager : MonoBehaviour
{
    public static GameTutorialManager singleton;

    private DetailTutorial curTutorialState;
    private DetailTutorial lastTutorialState;

    //用于暂存动画内容
    private SpriteAnimation animation;

    #region 场景名称
    /// <summary>
    /// These strings are passed to the scene loaders, so they must match the names of the scenes to
    /// load.
    /// </summary>
    private string LoadingSceneName = "Loading";
    private string BattleSceneName = "Battle";
    #endregion

    private void Awake()
    {
        singleton = this;

        // GameRunningData may be absent here, and curTutorialState then keeps its enum default.
        // Otherwise the stored int progress is cast to DetailTutorial.
        if (GameRunningData.m_pIns != null)
        {
            curTutorialState = (DetailTutorial)GameRunningData.m_pIns.userInfo.tutorialProgress;
        }
    }

    #region 新手剧情部分
    public void PlayTheFirstStoryBeforeZero()
    {
        // Time stays stopped until a handler that sets Time.timeScale to 1 runs.
        Time.timeScale = 0f;

        PlotDialogManager.singleton.InitCurDialogInfo("StartChapter_StoryA", 10);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));

        // Translate moves each of the four skill UI objects 200 units down in its own space.
        // StartTutorial_Skill moves back up only the slots whose weapon skill is set, and
        // StartTutorial_AttributeRestrain shifts them down again, so repeated down shifts add up.
        for (int a = 0; a < 4; a += 1)
        {
            WeaponSkillManager.instance.UISkills[a].transform.Translate(0f, -200f, 0f);
        }
    }

    /// <summary>
    /// 播放第一个新手引导章节的故事对话
    /// </summary>
    public void PlayTheChapterStoryA()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("StartChapter_StoryA", 0);

        // InitCurDialogInfo has already run at this point; the check guards only the reposition,
        // and a missing dialog object is logged as an error.
        if (PlotDialogManager.singleton.obj_PlotDialog != null)
        {
            //剧情对话处于当前屏幕的Z轴范围内
            PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));
        }
        else
        {
            Debug.LogError("Error");
        }
    }

    /// <summary>
    /// 切换另一个场景
    /// </summary>
    public void ChangeIntoStoryScene()
    {
        Debug.LogError("LoadingSceneName = " + this.LoadingSceneName);
        // Application.LoadLevel replaces the current scene, destroying its objects, this one
        // included, unless they are marked to persist.
        Application.LoadLevel(this.LoadingSceneName);
    }

    public void AfterChangeUserName()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("StartChapter_StoryA", 5);
    }

    public void OpenBattleScene()
    {
        // Stage and sub-stage are both set to 1 and the loading map is shown before LoadScene is
        // called.
        GameRunningData.m_pIns.currentStage = 1;
        GameRunningData.m_pIns.currentSubStage = 1;

        PlotDialogManager.singleton.obj_LoadingMap.SetActive(true);
        GameRunningData.m_pIns.LoadScene(this.BattleSceneName, true);
    }
    #endregion

    #region 第一章教学
    public void StartTutorial_Attack()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage1", 0);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));
    }

    //此处将时间 开始
    public void Attack_PlayClickScreenAnim()
    {
        Time.timeScale = 1f;
        Time.timeScale = 1f;
    }

    //此部分为攻击失败对话
    public void Attack_FailDialog()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage1", 1);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));
    }

    public void ContinueBattleScene()
    {
        Time.timeScale = 1f;

        // Time always resumes, but the music pause, the "Final Wave" sound and the animation run
        // only if EndTutorial_Attack has stored an animation first.
        if (animation != null)
        {
            MusicController.m_pIns.audioSource[0].Pause();
            SoundController.m_pIns.PlaySoundByName("Final Wave");
            animation.Play();
        }
    }
    //此处将时间 结束
    public void Attack_PressArrowAnim()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Must run before ContinueBattleScene for that method to play anything.
    /// </summary>
    public void EndTutorial_Attack(SpriteAnimation _animation)
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage1", 2);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));

        //暂存动画信息
        this.animation = _animation;
    }
    #endregion

    #region 第二章教学
    /// <summary>
    /// 第二章教学阶段，以心情值开始
    /// </summary>
    public void StartTutorial_AngryValue()
    {
        Time.timeScale = 0f;
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage2", 5);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));
    }

    public void AngryValue_HandleUI()
    {
        // Records progress 4 only in userInfo; no ProfileManager save follows, unlike in
        // IntroduceFriendAssit.
        Time.timeScale = 1f;

        GameRunningData.m_pIns.userInfo.tutorialProgress = 4;
    }

    public void EndTutorial_AngryValue()
    {
    }

    /// <summary>
    /// 第二章教学，以技能开始
    /// </summary>
    public void StartTutorial_Skill()
    {
        Time.timeScale = 0f;

        // Only slots with a weapon skill move back up by 200; empty slots keep the earlier
        // downward shift.
        for (int a = 0; a < 4; a += 1)
        {
            if (WeaponSkillManager.instance.weaponSkills[a] != null)
            {
                WeaponSkillManager.instance.UISkills[a].transform.Translate(0f, 200f, 0f);
            }
        }

        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage2", 6);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));
    }

    /// <summary>
    /// 唯一按钮
    /// </summary>
    public void Skill_HandleUI()
    {
        Ready2CastSkill();
    }

    public void Ready2CastSkill()
    {
        // Pauses time, writes the same progress value 4 as AngryValue_HandleUI and shows the
        // finger guide; EndTutorial_Skill resumes time.
        Time.timeScale = 0f;

        GameRunningData.m_pIns.userInfo.tutorialProgress = 4;

        UIBattle_Tutorial.instance.Tutorial_SkillFinger();
    }

    public void EndTutorial_Skill()
    {
        Time.timeScale = 1f;
    }

    public void StartTutorial_Box()
    {
        // Uses entry 4 of the Chapter_Stage1 key and a z of -60 rather than -50.
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage1", 4);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -60));
    }

    public void EndTutorial_Box()
    {
        // This and EndTutorial_ChangeGun both hand over to the same after-victory handler.
        BattleLogicManager.instance.m_ResultManager.HandlePlotAfterVictory();
    }
    #endregion

    #region 好友助力教学
    public void IntroduceFriendValue()
    {
        // The tutorial overlay is hidden before the next dialog call, as in the other menu-side
        // steps.
        UIMenu_Tutorial.singleton.obj_Tutorial.SetActive(false);
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage2", 0);    
    }

    public void EndFriendValue()
    {
        UIMenu_Tutorial.singleton.obj_Tutorial.SetActive(false);
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage2", 1);

        // Progress 7 is written after the dialog call, again without a profile save here.
        GameRunningData.m_pIns.userInfo.tutorialProgress = 7;
    }
    #endregion

    /// <summary>
    /// 装备武器引导
    /// </summary>
    public void EndTutorial_EquipWeapon()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage2", 2);    
    }

    #region 属性引导
    public void StartTutorial_AttributeRestrain()
    {
        // Repeats the pause and the downward skill shift of PlayTheFirstStoryBeforeZero, with
        // entry 3 of Chapter_Stage2.
        Time.timeScale = 0f;
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage2", 3);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));

        for (int a = 0; a < 4; a += 1)
        {
            WeaponSkillManager.instance.UISkills[a].transform.Translate(0f, -200f, 0f);
        }
    }

    public void EndTutorial_AttributeRestrain()
    {
    }

    public void StartTutorial_ChangeGun()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage2", 4);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));
    }

    public void ChangeGun_BrightBtn()
    {
        // Resumes time, records progress 9, then triggers the weapon change in the battle tutorial
        // UI.
        Time.timeScale = 1f;

        GameRunningData.m_pIns.userInfo.tutorialProgress = 9;

        UIBattle_Tutorial.instance.ChangeWeapon();
    }

    public void ChangeGun_PlayTips()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage2", 7);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));
    }

    public void EndTutorial_ChangeGun()
    {
        BattleLogicManager.instance.m_ResultManager.HandlePlotAfterVictory();
    }
    #endregion

    #region 第三章 进入商店和临时战友的引导
    public void IntroduceFriendAssit()
    {
        //先增加功能，再进行对话
        GameRunningData.m_pIns.userInfo.gem += GameConstant.Lansquenet_CostGems;
        UIMenuControl.singleton.RefreshUserInfoData();
        ProfileManager.GetSingleton().SaveUserInfo();

        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage3", 0);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));
    }

    public void TipNextWaveTutorial()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage3", 1);
    }

    public void EndNextWaveEvent()
    {
    }
    #endregion

    #region 第四章 强化引导
    public void EnterTutorial_UpgradeLevel()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage3", 3);
        // An x of -1000 with a z of -60, the same values UnlockNextWaveTips passes.
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(-1000, 0, -60));
    }

    public void EndTutorial_UpgradeLevel()
    {
        BattleLogicManager.instance.m_ResultManager.CloseLevelUpPanel();
    }

    public void BeginTutorial_Strength()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage4", 0);
    }

    /// <summary>
    /// 第四章 强化引导 对话2
    /// </summary>
    public void Strength_IntroduceDilog()
    {
        UIMenu_Tutorial.singleton.obj_Tutorial.SetActive(false);
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage4", 2);
    }

    /// <summary>
    /// 第四章 强化引导 对话3
    /// </summary>
    public void Strength_IntroduceDilog_BaseSelect()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage4", 3);
    }

    /// <summary>
    /// 第四章 强化引导 对话4
    /// </summary>
    public void Strength_IntroduceDilog_ItemSelect()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage4", 4);
    }


    /// <summary>
    /// 第四章 强化引导 对话5
    /// </summary>
    public void EndStrengthening()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage4", 5);
    }
    #endregion

    #region 第五章 宝石抽奖引导
    public void IntroduceGemLottery()
    {
        UIMenu_Tutorial.singleton.obj_Tutorial.SetActive(false);
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage5", 0);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));
    }

    public void EndGemLOttery()
    {
        // Unlike the other end steps, this opens no new entry; it hides the tutorial overlay and,
        // when present, the plot dialog itself.
        UIMenu_Tutorial.singleton.obj_Tutorial.SetActive(false);

        if (PlotDialogManager.singleton.obj_PlotDialog != null)
        {
            PlotDialogManager.singleton.obj_PlotDialog.SetActive(false);            
        }
    }

    public void BeginningNinthStageFail()
    {
        // Entry 1 of the Chapter_Stage9 key, passed a z of -100.
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage9", 1);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -100));
    }

    public void EndNinthStageFailStory()
    {
    }

    public void UnlockNextWaveTips()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage5", 1);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(-1000, 0, -60));
    }
    #endregion

    #region 第十章 剧情对话
    public void PlotStory_After_105_Success()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage105", 8);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));
    }
    #endregion


    #region 武器技能升级解锁
    public void UnlockUpgradeSkill()
    {
        // The skill-upgrade steps below use entries 0, 3, 4, 5, 7, 8, 9 and 10 of
        // UnlockWeaponSkillUp; only this first one repositions the dialog.
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponSkillUp", 0);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));
    }

    public void SkillUp_IntroduceSelectWeapon()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponSkillUp", 3);
    }

    public void SkillUp_IntroduceSelectItem()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponSkillUp", 4);
    }

    public void SkillUp_IntroduceProUp_First()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponSkillUp", 5);
    }

    public void SkillUP_IntroduceGemsBtn()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponSkillUp", 7);
        // After the entry 7 call, the menu tutorial's skill click guide is started.
        UIMenu_Tutorial.singleton.Equip_WeaponSkill_ClickProUp();
    }

    public void SkillUP_ProUP_Second()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponSkillUp", 8);
    }

    public void SkillUP_StartingBtn()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponSkillUp", 9);
    }

    public void SkillUp_EndTutorial()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponSkillUp", 10);
    }

    //关闭剧情对白
    public void ClosePlotStoryFrame()
    {
        // Only the dialog object's active state changes, so OpenPlotStoryFrame shows it again
        // without a new InitCurDialogInfo call.
        if (PlotDialogManager.singleton.obj_PlotDialog != null)
        {
            PlotDialogManager.singleton.obj_PlotDialog.SetActive(false);
        }
    }

    //开启剧情对白
    public void OpenPlotStoryFrame()
    {
        if (PlotDialogManager.singleton.obj_PlotDialog != null)
        {
            PlotDialogManager.singleton.obj_PlotDialog.SetActive(true);
        }
    }
    #endregion

    #region 武器进化解锁
    public void UnlockEvolution_Get()
    {
        // The evolution steps below use entries 0, 3, 4, 5, 7 and 8 of UnlockWeaponEvolution; only
        // this first one repositions the dialog.
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponEvolution", 0);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -50));
    }

    public void Evolution_SelectWeapon()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponEvolution", 3);
    }

    public void Evolution_Material()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponEvolution", 4);
    }

    public void Evolution_OneKey()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponEvolution", 5);
    }

    public void Evolution_Starting()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponEvolution", 7);
    }

    public void Evolution_End()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("UnlockWeaponEvolution", 8);
    }
    #endregion

    #region 黄金猎手核弹造成的剧情对白
    public void NuclearBomb_Starting()
    {
        PlotDialogManager.singleton.InitCurDialogInfo("Chapter_Stage5", 2);
        PlotDialogManager.singleton.UpdatePlotDialogPosition(new Vector3(0, 0, -60));
        // Here time stops after the dialog call; NuclearBomb_End resumes it.
        Time.timeScale = 0f;
    }

    public void NuclearBomb_End()
    {
        Time.timeScale = 1f;
    }
    #endregion
}
