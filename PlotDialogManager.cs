/*
 * Loads a chapter of dialog entries by key, shows one entry at a time through the
 * DialogViewController on the plot dialog object, and follows each entry's next index.
 * InitCurDialogInfo fetches the chapter from DialogStaticData when its key is not cached, creates
 * the dialog from the prefab or reactivates it, and hands the entry over. Update turns any key
 * press into ClickToNextContent when the entry allows touch and is not a branch. The next index
 * then selects the outcome: 1 or more shows that entry, -1 loads the Loading scene, and -2 closes
 * the dialog and fires the entry's trigger event, which HandleTriggerEvent routes to the tutorial
 * managers.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlotDialogManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake; DialogViewController reaches this instance through it to change scene or hide
    /// the dialog.
    /// </summary>
    public static PlotDialogManager singleton;

// 对话预置体
    public GameObject obj_PrefabDialog;

    /// <summary>
    /// Created from obj_PrefabDialog on first use and reused afterwards; it carries the
    /// DialogViewController.
    /// </summary>
    public GameObject obj_PlotDialog;

//过场图
    public GameObject obj_LoadingMap;

    

    /// <summary>
    /// Scene loaded by ChangeCurScene.
    /// </summary>
    private string nextScene = "Loading";

    //database
    public Dictionary<string, DialogInfo> dialogInfoDic;
    /// <summary>
    /// Chapter taken from dialogInfoDic, whose contentInfo list is indexed by
    /// curSingleDialogContentIndex; dialogInfoDic itself holds only the set last returned by
    /// DialogStaticData.
    /// </summary>
    public DialogInfo curNodeDialogInfo;

    public DialogContent curSingleDialogContent;
    /// <summary>
    /// Index of the shown entry; -1 blocks input in Update, and after a click it holds the next
    /// index that was followed.
    /// </summary>
    public int curSingleDialogContentIndex;
    public string curChapterKey;

    public string DebugChapterName;

    private DialogViewController dialogViewController;



    /// <summary>
    /// Empty containers are created here so InitCurDialogInfo can call ContainsKey and Update can
    /// read Count before anything is loaded.
    /// </summary>
    void Awake () {
        singleton = this;
        dialogInfoDic = new Dictionary<string, DialogInfo>();
        curNodeDialogInfo = new DialogInfo();
        curSingleDialogContent = new DialogContent();
	}
	
	// Use this for initialization
	void Start () {
		// A story picked in the menu (MenuStageManager.GoToNextScene) plays as the Story scene opens.
		if (GameRunningData.m_pIns.isNeedStoryPlot)
		{
			// The flag is cleared before loading, so the request is consumed once.
			GameRunningData.m_pIns.isNeedStoryPlot = false;
			InitCurDialogInfo(GameRunningData.m_pIns.storyPlotID, GameRunningData.m_pIns.storyPlotIndex);
		}
	}
	
	// Update is called once per frame
	void Update () {
        // Conditions are evaluated left to right, so the dialog, loaded data and index -1 checks
        // run before contentInfo is indexed; a key press advances only when the entry's dialog box
        // accepts touch and the entry is not a branch.
        if (Input.anyKeyDown && obj_PlotDialog != null && obj_PlotDialog.active && dialogInfoDic.Count > 0 && curSingleDialogContentIndex != -1 &&
            curNodeDialogInfo.contentInfo[curSingleDialogContentIndex].dialogBoxInfo.isTouchScreen && !curNodeDialogInfo.contentInfo[curSingleDialogContentIndex].isDialogBranch)
        {
            ClickToNextContent();            
        }
	}

    public void InitCurDialogInfo(string _key, int _index)
    {

        // A key missing from the cache triggers a fresh load that replaces the whole dictionary;
        // an empty result logs and aborts before any state changes. The loaded dictionary must
        // contain _key, or the lookup below throws.
        if (!dialogInfoDic.ContainsKey(_key))
        {
            dialogInfoDic = null;

            dialogInfoDic = DialogStaticData.GetSingleton().GetDialogInfo(_key);
        }

        if (dialogInfoDic.Count < 1)
        {
            Debug.LogError("Key: " + _key + " is null!");
            return;
        }


        curNodeDialogInfo = dialogInfoDic[_key];

        curSingleDialogContentIndex = _index;

        curChapterKey = _key;

        if (curNodeDialogInfo.contentInfo == null)
        {
            Debug.LogError("Key: " + _key + " is null!");
            return;
        }

        curSingleDialogContent = curNodeDialogInfo.contentInfo[curSingleDialogContentIndex];

        // The dialog is instantiated at z = -20 the first time and only reactivated later; either
        // way its DialogViewController is fetched again and given the entry.
        if (obj_PlotDialog == null)
        {
            obj_PlotDialog = (GameObject)Instantiate(obj_PrefabDialog, new Vector3(0, 0, -20), Quaternion.identity);
        }
        else if (obj_PlotDialog.activeSelf == false)
        {
            obj_PlotDialog.SetActive(true);
        }

        dialogViewController = obj_PlotDialog.GetComponent<DialogViewController>();

        // Set before Init, because InitCurDialogContent reads the stored entry, key and index.
        dialogViewController.SetCurDialogContent(curSingleDialogContent, _key, _index);
        dialogViewController.InitCurDialogContent();

    }

    /// <summary>
    /// 当游戏分辨率改变时，对话位置脚本立刻更新
    /// </summary>
    public void UpdatePlotDialogPosition(Vector3 _pos)
    {
        // Does nothing before the dialog exists; otherwise moves it and re-runs ObjectAspect.Init
        // when that component is present.
        if (obj_PlotDialog == null)
        {
            return;
        }
        obj_PlotDialog.transform.localPosition = _pos;

        ObjectAspect _aspect = obj_PlotDialog.GetComponent<ObjectAspect>();
        if (_aspect != null)
        {
            _aspect.Init();
        }
    }

    private void GetNextDialogIndex()
    {
        
        // Follows the current entry's link; ClickToNextContent decides what the value means.
        curSingleDialogContentIndex = curSingleDialogContent.contentNextTextIndex;
    }


    public void ClickToNextContent()
    {
        // Shake stops on every click, even when the click is then ignored.
        dialogViewController.StopCameraShake();

        // Unless the entry shows all its text at once, a click while CharacterBehavior is still
        // displaying text is ignored and the index stays unchanged.
        if (curSingleDialogContent.contentShowWay != DialogContentShow_Type.ContentShoe_All && CharacterBehavior.singleton.IsDiaplayTextEnding() == false)
        {
            return;
        }

        GetNextDialogIndex();

        // Example: next index 3 shows contentInfo[3]; -1 changes scene; -2 closes the dialog; 0 or
        // any other value leaves the dialog as it is, with the index already overwritten.
        if (curSingleDialogContentIndex >= 1)
        {
            //按照下一个节点显示
            curSingleDialogContent = curNodeDialogInfo.contentInfo[curSingleDialogContentIndex];

            // Reset runs before the new entry is set, so the previous map, portraits and face are
            // moved aside before the new ones are placed.
            dialogViewController.Reset();

            dialogViewController.SetCurDialogContent(curSingleDialogContent, curChapterKey, curSingleDialogContentIndex);
            dialogViewController.InitCurDialogContent();

            return;
        }
        else if (curSingleDialogContentIndex == -1)
        {
            ChangeCurScene();
        }
        //特殊处理地一节世界地图上 ， 点击触发教学 关闭对话            
        else if (curSingleDialogContentIndex == -2)
        {
            CloseCurDialog();
        }
    }

    public void CloseCurDialog()
    {

        // curSingleDialogContent is still the entry whose next index was -2, so its trigger type
        // decides the event fired after the dialog and loading map are hidden.
        dialogViewController.Reset();

        if (obj_LoadingMap != null)
            obj_LoadingMap.SetActive(false);

        obj_PlotDialog.SetActive(false);

        if (curSingleDialogContent.dialogTriggerType != DialogTriggerEvent_Type.None)
        {
            HandleTriggerEvent(curSingleDialogContent.dialogTriggerType);
        }

    }

    public void ChangeCurScene()
    {
        // Audio is muted only when a loading map is assigned; a missing AudioManager instance
        // surfaces as NullReferenceException, which is logged so the scene load still runs.
        if (obj_LoadingMap != null)
        {
            try
            {
                AudioManager.m_pIns.SetMute(true);
            }
            catch (System.NullReferenceException)
            {
                Debug.LogError("AudioManager is null!");
            }
        }
        
		
		GameRunningData.m_pIns.LoadScene(nextScene,true);		
    }

    /// <summary>
    /// Routes an entry's trigger to tutorial and menu handlers; InputName, StartGame and
    /// StrengthBtn, like unlisted values, do nothing.
    /// </summary>
    public void HandleTriggerEvent(DialogTriggerEvent_Type _eventType)
    {
        Debug.Log(":  _eventType  " + _eventType);
        switch (_eventType)
        {
                // 2015 03/12 再玩事件
            case DialogTriggerEvent_Type.IntoStoryScene:
                {
                    GameTutorialManager.singleton.ChangeIntoStoryScene();
                    break;
                }
            case DialogTriggerEvent_Type.InputName:
                {
                    break;
                }
            case DialogTriggerEvent_Type.StartGame:
                {
                    break;
                }
                // 15/03/09 教学流程事件
            case DialogTriggerEvent_Type.Lottery_FriendValue:
                {
                    // Deactivates the object holding the current DialogViewController before
                    // brightening the gashapon button.
                    DialogViewController.singleton.gameObject.SetActive(false); 
                    UIMenu_Tutorial.singleton.Lottery_BrightGashaponBtn();
                    break;
                }
            case DialogTriggerEvent_Type.EquipBtn:
                {
                    UIMenu_Tutorial.singleton.BrightEquipBtn();
                    break;
                }
            case DialogTriggerEvent_Type.BattleBtn:
                {
                    UIMenu_Tutorial.singleton.BrightBattleBtn();
                    break;
                }
            case DialogTriggerEvent_Type.StartFriendAssit:
                {
                    UIMenu_Tutorial.singleton.Bright_FriendWeapon();
                    break;
                }
            // 15/03/10 教学流程事件 
            case DialogTriggerEvent_Type.StrengthBtn:
                {

                    break;
                }
            case DialogTriggerEvent_Type.Strength_BaseSelect:
                {
                    GameTutorialManager.singleton.Strength_IntroduceDilog_BaseSelect();
                    UIMenu_Tutorial.singleton.Strength_BrightBaseSelectBtn();
                    break;
                }
            case DialogTriggerEvent_Type.Strength_ItemSelect:
                {
                    UIMenu_Tutorial.singleton.Strength_BrightItemSelectBtn();
                    break;
                }
            case DialogTriggerEvent_Type.Lottery_Gem:
                {
                    UIMenu_Tutorial.singleton.LotteryGem_BrightOneTime();
                    break;
                }
            // 15/03/11 教学流程事件 
            case DialogTriggerEvent_Type.GoIntoBattleScene:
                {
                    GameTutorialManager.singleton.OpenBattleScene();
                    break;
                }
            case DialogTriggerEvent_Type.ClickScreenAnim:
                {
                    GameTutorialManager.singleton.Attack_PlayClickScreenAnim();
                    break;
                }
            case DialogTriggerEvent_Type.ContinueGame:
                {
                    GameTutorialManager.singleton.ContinueBattleScene();
                    break;

                }
            case DialogTriggerEvent_Type.AngryValue:
                {
                    GameTutorialManager.singleton.AngryValue_HandleUI();
                    break;

                }
            case DialogTriggerEvent_Type.Skill:
                {
                    GameTutorialManager.singleton.Skill_HandleUI();
                    break;
                }
            case DialogTriggerEvent_Type.Box:
                {
                    GameTutorialManager.singleton.EndTutorial_Box();
                    break;
                }
                // 15/03/12 教学流程事件 
            case DialogTriggerEvent_Type.AttributeRestrain:
                {
                    GameTutorialManager.singleton.EndTutorial_AttributeRestrain();
                    break;
                }
            case DialogTriggerEvent_Type.ChangeGun:
                {
                    GameTutorialManager.singleton.ChangeGun_BrightBtn();
                    break;
                }
            case DialogTriggerEvent_Type.GunTips:
                {
                    GameTutorialManager.singleton.EndTutorial_ChangeGun();
                    break;
                }
            case DialogTriggerEvent_Type.NextWave:
                {
                    GameTutorialManager.singleton.EndNextWaveEvent();
                    break;
                }
            case DialogTriggerEvent_Type.UpgradeLevelTip:
                {
                    GameTutorialManager.singleton.EndTutorial_UpgradeLevel();
                    break;
                }
                //15/03/28 升龙第九关失败剧情
            case DialogTriggerEvent_Type.NinthStageFail:
                {
                    GameTutorialManager.singleton.EndNinthStageFailStory();
                    break;
                }
                // 15/03/30  升龙第十二关失败剧情
            case DialogTriggerEvent_Type.WeaponSkill_TipProUP_First:
                {
                    UIMenu_Tutorial.singleton.Equip_WeaponSkill_ClickProUp();
                    break;
                }
            case DialogTriggerEvent_Type.WeaponSkill_TipProUP_Second:
                {
                    // Two calls in order: the menu tutorial step first, then the tutorial
                    // manager's starting button.
                    UIMenu_Tutorial.singleton.Equip_WeaponSkill_ClickBeginning();
                    GameTutorialManager.singleton.SkillUP_StartingBtn();
                    break;
                }
                // 15/04/03进化的教程
            case DialogTriggerEvent_Type.EvolutionTutorial_OneKeyBtn :
                {
                    // The plot dialog object is switched off before the one-key evolution step of
                    // the menu tutorial runs.
                    obj_PlotDialog.SetActive(false);
                    UIMenu_Tutorial.singleton.Equip_Evolution_OneKeyEvolution();
                    break;
                }
            case DialogTriggerEvent_Type.EvolutionTutorial_StartBtn :
                {
                    UIMenu_Tutorial.singleton.Equip_Evolution_Starting();
                    break;
                }
            case DialogTriggerEvent_Type.NuclearBomb_End:
                {
                    GameTutorialManager.singleton.NuclearBomb_End();
                    break;
                }
            default:
                {
                    break;
                }
        }
    }
}
