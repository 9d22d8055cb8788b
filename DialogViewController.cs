/*
 * Draws one dialog entry on the plot dialog screen: the background map, the NPC portraits with
 * their place, brightness and shake state, the name plate, the small face image and an optional
 * branch menu, and it shakes the camera on request. Awake fills three name-keyed lookups from the
 * inspector lists, so each map, expression and face is found by its GameObject name. A caller
 * first passes the entry through SetCurDialogContent, then calls InitCurDialogContent to show it;
 * before the next entry, Reset moves the shown map, portraits and face to x = 1000. Text display
 * and branch choices are handed on to CharacterBehavior and DialogBranchControl.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogViewController : MonoBehaviour {

    /// <summary>
    /// Set in Awake to the latest instance, so other scripts reach the active dialog view through
    /// it.
    /// </summary>
    public static DialogViewController singleton;

// 头像
    public GameObject obj_HeadName;
    public SpriteText text_CharacterName;

//地图
    public List<GameObject> obj_Maps;

//角色
    public List<GameObject> obj_CharacterExpressions;

//角色脸谱
    public List<GameObject> obj_LovelyFaces;

// skip Button
    public GameObject obj_Skip;



    /// <summary>
    /// Entry being shown; replaced by SetCurDialogContent and read by every InitDialog_ step.
    /// </summary>
    public DialogContent curSingleDialogContent;
    

    private GameObject camera;
    private EffectBehavior cameraEffectBehavior;

    /// <summary>
    /// Lookups keyed by GameObject name, built once in Init; map and face keys are the ToString of
    /// the entry's enum values, and expression keys are npcName, an underscore, then the
    /// expression's ToString, so npcName N with expression E looks up "N_E".
    /// </summary>
    private Dictionary<string, GameObject> mapDic;
    private Dictionary<string, GameObject> totalExpressionDic;
    private Dictionary<string, GameObject> lovelyFacesDic;

    /// <summary>
    /// Each Init step keeps the object it showed before in the matching last field, so it can hide
    /// that one when the new key names a different object.
    /// </summary>
    private GameObject curMap;
    private GameObject curLovelyFace;
    private GameObject lastMap;
    private GameObject lastLovelyFace;
    /// <summary>
    /// Every portrait sprite looked up by InitDialog_Character is added here, and Reset walks this
    /// list to move each one aside and restore its white tint.
    /// </summary>
    private List<PackedSprite> curUsingCharactersList;
    private string curChapterKey;
    private int curStageIndex;


	/// <summary>
	/// Dictionaries and the list must exist before Init fills them; the camera lookup needs an
	/// object tagged MainCamera, and Update uses the shake behavior created here every frame.
	/// </summary>
	void Awake () {

        singleton = this;

        curSingleDialogContent = new DialogContent();

        mapDic = new Dictionary<string, GameObject>();
        totalExpressionDic = new Dictionary<string, GameObject>();
        lovelyFacesDic = new Dictionary<string, GameObject>();

        curUsingCharactersList = new List<PackedSprite>();

        Init();

        camera = GameObject.FindGameObjectWithTag("MainCamera");
        cameraEffectBehavior = new ShakeBehavior(camera, 0.7f, 0.1f, new Vector4(-10, 10, 10, -10));

    }

    void Start()
    {
    }

    /// <summary>
    /// Copies the three inspector lists into their dictionaries; Dictionary.Add throws if two
    /// objects in one list share a name, so names must be unique within each list.
    /// </summary>
    void Init()
    {
        //Map
        for (int i = 0; i < obj_Maps.Count; i++)
        {
            mapDic.Add(obj_Maps[i].name, obj_Maps[i]);
        }
        //Character
        for (int i = 0; i < obj_CharacterExpressions.Count; i++)
        {
            totalExpressionDic.Add(obj_CharacterExpressions[i].name, obj_CharacterExpressions[i]);
        }
        //LovelyFace
        for (int i = 0; i < obj_LovelyFaces.Count; i++)
        {
            lovelyFacesDic.Add(obj_LovelyFaces[i].name, obj_LovelyFaces[i]);
        }
        

    }


    void Update()
    {
        // Ticks the shake behavior every frame; starting and stopping it is done by
        // InitDialog_MapShake and StopCameraShake.
        cameraEffectBehavior.BehaviorLogic(); 
    }

    /// <summary>
    /// Stores the entry plus its chapter key and index; it must run before InitCurDialogContent,
    /// which reads them, and the key and index are passed on to the branch menu.
    /// </summary>
    public void SetCurDialogContent(DialogContent _content, string _key, int _index)
    {
        curSingleDialogContent = _content;
        curChapterKey = _key;
        curStageIndex = _index;
    }

    public void InitCurDialogContent()
    {
        // 2015/04/03 add skip Btn
        UserInfo userInfo = GameRunningData.m_pIns.userInfo;
        // The skip button is hidden while tutorialProgress is zero or more or equals either
        // beginning teach node, or while stageProgress is 6 or less; for example stageProgress 4
        // hides it whatever the tutorial state. This method never shows it again.
        if ((GameRunningData.m_pIns != null &&
            (userInfo.tutorialProgress >= 0 || userInfo.tutorialProgress == GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode
            || userInfo.tutorialProgress == GameConstant.Tutorial_Evolution_BeginningTeachNode)) ||
            userInfo.stageProgress <= 6)
        {
            obj_Skip.SetActive(false);
        }


        // Map first, then shake, then portraits; each reads curSingleDialogContent, so
        // SetCurDialogContent must have run.
        this.InitDialog_Map();
        this.InitDialog_MapShake();
        this.InitDialog_Character();
        
        if (obj_HeadName != null)
        {
            // The name plate is shown only when the entry has a non-empty speaker name; the name
            // text is still assigned either way.
            if (curSingleDialogContent.contentName.Length <= 0)
            {
                obj_HeadName.SetActive(false);
            }
            else
            {
                obj_HeadName.SetActive(true);
            }
        }
        text_CharacterName.Text = curSingleDialogContent.contentName;

        // Text display is delegated: the show-way enum goes as an int with the first text row and
        // showNextDialog, and PlotDialogManager later asks CharacterBehavior whether the display
        // has finished before advancing.
        CharacterBehavior.singleton.InitContentInfo((int)curSingleDialogContent.contentShowWay, curSingleDialogContent.contentText_Row1, curSingleDialogContent.showNextDialog);
        
        this.InitDialog_Face(curSingleDialogContent.curLovelyFace);

        if (curSingleDialogContent.isDialogBranch)
        {
            // Branch entries hand their options to DialogBranchControl with the chapter key and
            // index stored by SetCurDialogContent.
            DialogBranchControl.singleton.Init(curSingleDialogContent.branchContent, curChapterKey, curStageIndex);
        }

    }


    /// <summary>
    /// 初始化对白地图
    /// </summary>
    public void InitDialog_Map()
    {
        // The map key is the enum value's name, so it must equal a map GameObject's name.
        string curMapStr = curSingleDialogContent.mapBG.ToString();
        if (mapDic.ContainsKey(curMapStr))
        {
            // The previous map is hidden and parked at x = 1000 only when its name differs;
            // showing the same map twice just re-centres it.
            lastMap = curMap;

            curMap = mapDic[curMapStr];

            if (lastMap != null && lastMap.name != curMap.name)
            {
                lastMap.active = false;
                lastMap.transform.localPosition = new Vector3(1000, 0, lastMap.transform.localPosition.z);
            }
            

            curMap.transform.localPosition = new Vector3(0, 0, curMap.transform.localPosition.z);
            curMap.active = true;

            

        }
        else
        {
            // Unknown key: every map is switched off, and curMap keeps its old reference.
            foreach (GameObject _map in obj_Maps)
            {
                _map.SetActive(false);
            }

            Debug.Log("Cur Map is null!");
        }
    }


    /// <summary>
    /// 初始化屏幕是否震动
    /// </summary>
    private void InitDialog_MapShake()
    {
        // Shake starts from the camera's current local position; PlotDialogManager stops it on
        // each click through StopCameraShake.
        if (curSingleDialogContent.dialogBoxInfo.screenShowShake)
        {
            cameraEffectBehavior.TriggerBehavior(camera.transform.localPosition);
        }
    }


    public void StopCameraShake()
    {
        cameraEffectBehavior.StopBehavior();
    }


    
    /// <summary>
    /// 初始化暗部说客人物列表
    /// </summary>
    public void InitDialog_Character()
    {
        List<DialogNPCInfo> _NPCInfoList = new List<DialogNPCInfo>();
        _NPCInfoList = curSingleDialogContent.npcInfo;

        // Each NPC entry picks its sprite by key; an entry whose key is missing logs an error and
        // is skipped, while sprites not named in this entry keep whatever state they had.
        for (int i = 0; i < _NPCInfoList.Count; i++)
        {
            string curExpressionStr = _NPCInfoList[i].npcName + "_" + _NPCInfoList[i].npcExpression.ToString();

            if (totalExpressionDic.ContainsKey(curExpressionStr) && totalExpressionDic[curExpressionStr] != null)
            {
                PackedSprite _dialogCharacter = totalExpressionDic[curExpressionStr].GetComponent<PackedSprite>();
                // Recorded before the show check, so Reset also handles portraits hidden by this
                // entry.
                curUsingCharactersList.Add(_dialogCharacter);//Reset

                if (_NPCInfoList[i].isShowNPC)
                {
                    _dialogCharacter.gameObject.active = true;
                    // Brightness 0 darkens the portrait with a quarter-intensity grey tint; any
                    // other value shows it at full white.
                    if (_NPCInfoList[i].npcBrightness == 0)
                    {
                        _dialogCharacter.SetColor(new Color(0.25f, 0.25f, 0.25f));
                    }
                    else
                    {
                        _dialogCharacter.SetColor(Color.white);
                        
                    }
                    // Place and behavior are applied only to shown portraits.
                    SetCharacterPlace(_dialogCharacter.gameObject, _NPCInfoList[i].npcPlace);
                    SetCharacterBehavior(_dialogCharacter.gameObject, _NPCInfoList[i].npcState);
                }
                else
                {
                    _dialogCharacter.gameObject.active = false;
                }
                
            }
            else
            {
                Debug.LogError("The Character don't exist!");

            }
        }

    }

    /// <summary>
    /// Left, middle and right give x = -240, 0 and 230 at y = 47, keeping z; Place_None and
    /// unlisted values leave the position unchanged.
    /// </summary>
    private void SetCharacterPlace(GameObject _obj ,DialogNPCPlace_Type _place)
    {
        switch (_place)
        {
            case DialogNPCPlace_Type.Place_Left:
                {
                    _obj.transform.localPosition = new Vector3(-240, 47, _obj.transform.localPosition.z);
                    break;
                }
            case DialogNPCPlace_Type.Place_Middle:
                {
                    _obj.transform.localPosition = new Vector3(0, 47, _obj.transform.localPosition.z);
                    break;
                }
            case DialogNPCPlace_Type.Place_Right:
                {
                    _obj.transform.localPosition = new Vector3(230, 47, _obj.transform.localPosition.z);
                    break;
                }
            case DialogNPCPlace_Type.Place_None:
                {
                    break;
                }
            default:
                {
                    break;
                }
        }
    }


    /// <summary>
    /// State_Shake needs a RoleExpressionController on the portrait object; other states do
    /// nothing.
    /// </summary>
    private void SetCharacterBehavior(GameObject _obj, DialogNPCState_Type _state)
    {
        switch (_state)
        {
            case DialogNPCState_Type.State_None:
                {
                    break;
                }
            case DialogNPCState_Type.State_Shake:
                {
                    _obj.GetComponent<RoleExpressionController>().ShakePic();
                    break;
                }
            default:
                {
                    break;
                }
        }

    }

    /// <summary>
    /// State 1 shows the face named by the enum at (325, -180, -1) and hides a different previous
    /// face, while a key with no face leaves things as they were; any other state hides
    /// lastLovelyFace, the face replaced by the last switch.
    /// </summary>
    private void InitDialog_Face(DialogLovelyFace _face)
    {
        // 0:close 1: open

        if (curSingleDialogContent.curLovelyFaceState == 1)
        {
            if (lovelyFacesDic.ContainsKey(_face.ToString()))
            {
                lastLovelyFace = curLovelyFace;

                curLovelyFace = lovelyFacesDic[_face.ToString()];

                if (lastLovelyFace != null && lastLovelyFace.name != curLovelyFace.name)
                {
                    lastLovelyFace.active = false;
                    lastLovelyFace.transform.localPosition = new Vector3(1000, 0, -1);
                }


                curLovelyFace.transform.localPosition = new Vector3(325, -180, -1);
                curLovelyFace.active = true;

            }
        }
        else
        {
            if (lastLovelyFace != null)
            {
                lastLovelyFace.active = false;
                lastLovelyFace.transform.localPosition = new Vector3(1000, 0, -1);
            }
        }
    }

    /// <summary>
    /// Moves the current map, every recorded portrait and the current face to x = 1000 and restores
    /// white tint on portraits; active flags are not touched, so the next InitCurDialogContent only
    /// has to reposition them.
    /// </summary>
    public void Reset()
    {
        curMap.transform.localPosition = new Vector3(1000, 0, 10);

        foreach (PackedSprite _role in curUsingCharactersList)
        {
            _role.gameObject.transform.localPosition = new Vector3(1000, _role.transform.localPosition.y, _role.transform.localPosition.z);
            _role.color = new Color(1, 1, 1);
        }

        if (curLovelyFace != null)
        {
            curLovelyFace.transform.localPosition = new Vector3(1000, 0, 0);
        }

    }

	/// <summary>
	/// After a click sound: at the ninth-stage-fail progress the tutorial manager ends that story,
	/// at SuccessStage_105 the dialog is hidden and the box tutorial ends, and any other progress
	/// loads the next scene through PlotDialogManager.
	/// </summary>
	void Invoke_SkipPlot()
	{
		SoundController.m_pIns.PlaySoundByName("Select");
        // 略过时，特判特殊剧情的判读
        if (GameRunningData.m_pIns.userInfo.stageProgress == GameConstant.NinthStageFail)
        {
            GameTutorialManager.singleton.EndNinthStageFailStory();
        }
        // 略过时 ， 特别处理到第一章结束
        else if (GameRunningData.m_pIns.userInfo.stageProgress == GameConstant.SuccessStage_105)
        {
            PlotDialogManager.singleton.obj_PlotDialog.SetActive(false);
            GameTutorialManager.singleton.EndTutorial_Box();
        }
        else
        {
            PlotDialogManager.singleton.ChangeCurScene();
        }
	}
}
