/*
 * Runs a scripted dialog box. Dialog nodes are stored in a dictionary by key, and each node holds
 * a list of content entries linked by a next index. InitDialogPanel creates or reactivates the
 * panel, selects a node and entry, and applies that entry's background, name, face, NPC bodies and
 * text mode. Update then types the text one character at a time. Key presses or the next button
 * follow contentNextTextIndex until it reaches -1, which closes the panel and can flash a white
 * screen that Update hides after a delay.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIDialogManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so other code reaches the most recently awakened manager.
	/// </summary>
	public static UIDialogManager instance;
		
	public GameObject plotPanel;
	/// <summary>
	/// Filled by ShowCurPlotPanel from named children of the instantiated prefab; InitCurDialogData
	/// uses them, so the panel must be built first.
	/// </summary>
	GameObject big_DialogBG;
	GameObject general_DialogBG;
	GameObject cubes;
	GameObject whiteBG;
	GameObject blackMask;
	GameObject nextBtn;
	GameObject okBtn;
	GameObject cancelBtn;
	
	SpriteText dialog_NpcName;   //Name
	SpriteText dialog_Word1;     //Word Line 1
	SpriteText dialog_Word2;	 //Word Line 2
	GameObject curNPCFace;	     //NPC Face
	GameObject dialog_NPC_1;	 //NPC Body
	GameObject dialog_NPC_2;	 //NPC Body
	
	/// <summary>
	/// Holds NPC_1 and NPC_2 in that order; npcInfo[i] of a content entry drives npcObjList[i], so
	/// only two NPC entries map to bodies.
	/// </summary>
	List<GameObject> npcObjList = new List<GameObject>();
	/// <summary>
	/// True once row 1 has been fully typed; Update then types row 2 instead.
	/// </summary>
	bool isTextRow1ShowFinishing = false;
	
	/// <summary>
	/// Created empty in Awake; entries must be added before InitDialogPanel, because reading a
	/// missing key throws KeyNotFoundException.
	/// </summary>
	public Dictionary<string,DialogInfo> dialogInfoDic;
	
	public DialogInfo curNodeDialogInfo;
	public DialogContent curSingleDialogContent;
	/// <summary>
	/// Position in curNodeDialogInfo.contentInfo; -1 means the node has ended and stops key presses
	/// from advancing.
	/// </summary>
	public int curSingleDialogContentIndex = 0;

	private Camera camera;
	
	/// <summary>
	/// False while the typewriter effect runs; true when the text is complete, so a click advances
	/// instead of finishing the text.
	/// </summary>
	bool isContentTextShowEnding = true;
	public float whiteBG_WaitingTime = 1.5f;
	/// <summary>
	/// Seconds between typed characters; a row of n characters takes n+1 ticks, e.g. 5 characters
	/// at 0.05 take at least 0.3 seconds before row 2 starts.
	/// </summary>
	public float contentTextShowColdTime = 0.05f;
	private float limitTime_WhiteBG = 0;
	private float limitTime_ShowText = 0;
	/// <summary>
	/// Character position within the row being typed, shared by both rows and reset to 0 when a row
	/// finishes.
	/// </summary>
	private int index = 0;
	
	void Awake()
	{
		instance = this;
		dialogInfoDic = new Dictionary<string, DialogInfo> ();
		
		curNodeDialogInfo = new DialogInfo ();
		curSingleDialogContent = new DialogContent ();
		
	}
	
	
	// Use this for initialization
	void Start () {
		if (whiteBG!=null&&whiteBG.active) {
			whiteBG.active = false;
		}
	}

	void Update(){

		// Any key advances only when the current entry allows screen touch; the -1 check keeps the
		// contentInfo lookup in range after a node ends.
		if (Input.anyKeyDown) {

			if(plotPanel != null && plotPanel.active && curSingleDialogContentIndex != -1){
				if(curNodeDialogInfo.contentInfo[curSingleDialogContentIndex].dialogBoxInfo.isTouchScreen){
						ClickToNextContent();
				}
			}
		}

		// Counts how long the white screen from CloseCurDialog has been shown and hides it after
		// whiteBG_WaitingTime seconds.
		if(whiteBG != null && whiteBG.active)	{
			
			limitTime_WhiteBG += Time.deltaTime;
			
			if(limitTime_WhiteBG > whiteBG_WaitingTime)	{
				limitTime_WhiteBG = 0;
				whiteBG.active = false;
			}
		}
		if (plotPanel != null && plotPanel.active && !isContentTextShowEnding) {
						limitTime_ShowText += Time.deltaTime;

						// The timer resets on each tick, so at most one character is added per
						// frame, however much time has passed.
						if (limitTime_ShowText > contentTextShowColdTime) {
								limitTime_ShowText = 0;
							
								//Show Content Text
								if (!isTextRow1ShowFinishing) {
										ShowContentTextRow (1);
								} else if (isTextRow1ShowFinishing) {
										ShowContentTextRow (2);
								}
						}
				}
	}
	
	/// <summary>
	/// The tick after a row's last character only switches state: row 1 hands over to row 2, and
	/// row 2 ends the effect and shows the next button if the entry has showNextDialog.
	/// </summary>
	private void ShowContentTextRow(int row)	{
		
		string rowStr_1 = curSingleDialogContent.contentText_Row1;
		string rowStr_2 = curSingleDialogContent.contentText_Row2;
		if(row == 1)//show Text Row 1
		{
			//Content Text Over
			if(index >= rowStr_1.Length){
				index = 0;
				isTextRow1ShowFinishing = true;
				
			}else //Content Text Not Over
			{
				dialog_Word1.Text += rowStr_1[index];
				index += 1;
			}
			
		}else if(row == 2)//show Text Row 2
		{
			//Content Text Over
			if(index >= rowStr_2.Length){
				index = 0;
				isTextRow1ShowFinishing = false;
				isContentTextShowEnding = true;
				
				if(curSingleDialogContent.showNextDialog){
					nextBtn.active = true;
				}
			}else //Content Text Not Over
			{
				dialog_Word2.Text += rowStr_2[index];
				index += 1;
			}
		}
		
		
	}
	
	//Init Dialog Panel
	public void InitDialogPanel(string singleNode, int curIndex)
	{
		// The first call builds the panel and later calls reactivate it; the panel must exist
		// before InitCurDialogData touches its children.
		if (plotPanel == null) {
						ShowCurPlotPanel ();
				} else {
						plotPanel.SetActiveRecursively (true);
				}

		InitCurDialogInfo (singleNode, curIndex);
		
		InitCurDialogData(	);
	}
	
	//Show Current Plot Panel
	public void ShowCurPlotPanel()
	{
		//background Panel & box
		plotPanel = Instantiate(Resources.Load("Prefabs/PlotPanel"),new Vector3(0,0,-5),Quaternion.Euler(0,-0.1f,0)) as GameObject;
		// Children are found by name, so a child missing from the prefab makes these lines throw.
		big_DialogBG = plotPanel.transform.FindChild("Big_DialogBG").gameObject;
		general_DialogBG = plotPanel.transform.FindChild("General_DialogBG").gameObject;
		
		
		//init dialog pannel
		dialog_NpcName = general_DialogBG.transform.FindChild ("npcName").GetComponent<SpriteText> ();
		dialog_Word1 = general_DialogBG.transform.FindChild ("npcText_1").GetComponent<SpriteText> ();
		dialog_Word2 = general_DialogBG.transform.FindChild ("npcText_2").GetComponent<SpriteText> ();
		curNPCFace = general_DialogBG.transform.FindChild ("npcFace").gameObject;
	
		dialog_NPC_1 = general_DialogBG.transform.FindChild("NPC_1").gameObject;
		dialog_NPC_2 = general_DialogBG.transform.FindChild("NPC_2").gameObject;
		
		// InitDialogPanel calls this only while plotPanel is null, so through that path the list
		// gets its two entries once.
		npcObjList.Add(dialog_NPC_1);
		npcObjList.Add(dialog_NPC_2);


		blackMask = general_DialogBG.transform.FindChild ("BlackMask").gameObject;
		okBtn = general_DialogBG.transform.FindChild ("OkBtn").gameObject;
		cancelBtn = general_DialogBG.transform.FindChild ("CancekBtn").gameObject;
		nextBtn = general_DialogBG.transform.FindChild ("nextBtn").gameObject;
		
		camera = Camera.mainCamera;
	}
	
	//Init Current Dialog Data
	public void InitCurDialogData()
	{
		//can't close this label,after show white bg
		if (whiteBG != null && whiteBG.active) {
			whiteBG.active = false;
		}

		//Init Dialog BG 
		if(curSingleDialogContent.mapBG == DialogMapBG_Type.Map_None){
			big_DialogBG.active = false;
		}else
		{
			big_DialogBG.active = true;
		}

		//Init Dialog Text
		dialog_NpcName.Text = curSingleDialogContent.contentName;
		dialog_Word1.SetCharacterSize(curSingleDialogContent.contentTextSize);
		dialog_Word2.SetCharacterSize(curSingleDialogContent.contentTextSize);
		if(curSingleDialogContent.dialogBoxInfo.screenShowShake){
				Debug.Log(" Screen Shake!!!");
		}
		ShowNPCContentWay (curSingleDialogContent.contentShowWay);
		
		
		//Init NPC Face
		if(curSingleDialogContent.curLovelyFaceState == 1 )
		{
			curNPCFace.active = true;
			curNPCFace.renderer.material.shader = Shader.Find("Mobile/Particles/Alpha Blended");
			curNPCFace.renderer.material.mainTexture = ShowCurNPCFace(curSingleDialogContent.curLovelyFace);
		}else
		{
			curNPCFace.active = false;
		}
		
		//next button hide first
		nextBtn.active = false;
	
		
		//Init NPC Body
		int NPCCount = curSingleDialogContent.npcInfo.Count;
		if(NPCCount > 0)
		{
			for(int i = 0;i<NPCCount;i++){
				
				if(curSingleDialogContent.npcInfo[i].isShowNPC)
				{
					GameObject go = npcObjList[i].gameObject;
					go.active = true;
					
					// Brightness 0 tints the body dark grey; any other value draws it in full
					// colour.
					if(curSingleDialogContent.npcInfo[i].npcBrightness == 0){
						((SpriteRoot)go.GetComponent<PackedSprite>()).Color = new Color(0.25f,0.25f,0.25f,255);
					}else{
						((SpriteRoot)go.GetComponent<PackedSprite>()).Color = Color.white;
					}
					
					ShowNPCAppearAnim(curSingleDialogContent.npcInfo[i].npcState,go);
					ShowNPCExpression(curSingleDialogContent.npcInfo[i].npcExpression);
					
				}else
				{
					npcObjList[i].active = false;
				}
			}
		}else
		{
			// With no NPC entries, both bodies are hidden.
			foreach(GameObject obj in npcObjList){
				obj.active = false;
			}
		}
	}
	
	private void ShowNPCExpression(DialogNPCExpression_Type _expression){
		
	}
	
	//Init NPC Body Absent
	private void ShowNPCAppearAnim(DialogNPCState_Type _animState,GameObject obj)
	{
		switch(_animState){
			case DialogNPCState_Type.State_None:
				break;
			case DialogNPCState_Type.State_Shake:
				// Plays a clip named after the object, e.g. NPC_1_Shake for the first body.
				obj.animation.Play(obj.name+"_Shake");
				Debug.Log("NPC Face Shake!");
				break;
			default:break;
		}
	}
	
	//Init Lovely NPC Face TEXTURE
	private Texture ShowCurNPCFace (DialogLovelyFace _face)
	{
		Texture _tex = new Texture();
		return _tex;
		
	}
	
	//TextShow Type
	private void ShowNPCContentWay(DialogContentShow_Type _textShowType)
	{
		// Single clears both rows and starts the typewriter in Update; ContentShoe_All writes both
		// rows at once and marks the text as finished, so a click advances directly.
		switch(_textShowType)
		{
			case DialogContentShow_Type.ContentShow_Single:
			{
				//Init Current Text
				dialog_Word1.Text = string.Empty;
				dialog_Word2.Text = string.Empty;
				isContentTextShowEnding = false;
				
				break;
			}
			case DialogContentShow_Type.ContentShoe_All:
			{
				isContentTextShowEnding = true;
				//Init Current Text
				dialog_Word1.Text = string.Empty;
				dialog_Word2.Text = string.Empty;
				dialog_Word1.Text = curSingleDialogContent.contentText_Row1;
				dialog_Word2.Text = curSingleDialogContent.contentText_Row2;
				break;
			}
			default:break;
			
		}
	}
		
	#region tools
	//Init CurDialogInfo
	public void InitCurDialogInfo(string _keyDic, int _curIndex)
	{
		// Sets node, index and entry together, so Update, which reads the entry through the index,
		// agrees with the methods that read curSingleDialogContent.
		curNodeDialogInfo = dialogInfoDic [_keyDic];
		curSingleDialogContentIndex = _curIndex;
		curSingleDialogContent = curNodeDialogInfo.contentInfo [curSingleDialogContentIndex];
	}

	private void GetNextDialogIndex(){

		// Follows the link stored in the current entry rather than index + 1, so entries can
		// branch or skip; -1 ends the node.
		curSingleDialogContentIndex =  curSingleDialogContent.contentNextTextIndex;
	}

	#endregion
	
	//Click to Show Next Dialog Content
	//If return -1,will Close Current Dialog
	//	or Get Next Content
	public void ClickToNextContent()
	{
		
		//Content Text Show NO Over
		if (!isContentTextShowEnding)
		{
			limitTime_ShowText = 0;
			index = 0;
			isTextRow1ShowFinishing = false;
			isContentTextShowEnding = true;
			dialog_Word1.Text = curSingleDialogContent.contentText_Row1;
			dialog_Word2.Text = curSingleDialogContent.contentText_Row2;
			if(curSingleDialogContent.showNextDialog)
			{
				nextBtn.active = true;
			}
			return;
		}
		
		//Content Text Show is OVER
		
		//Play Current DialogBox Dead anim
		if(curSingleDialogContentIndex > 0 ){
			PlayCurDialogDisAppearAnim(curNodeDialogInfo.contentInfo[curSingleDialogContentIndex-1].dialogBoxInfo.dialogDisappearType);
		}

		//Get index of next dialog
		GetNextDialogIndex();

		// A valid next index loads and displays that entry; -1 closes the panel.
		if (curSingleDialogContentIndex != -1) {

						//Init Next Dialog Info
						curSingleDialogContent = curNodeDialogInfo.contentInfo [curSingleDialogContentIndex];

						InitCurDialogData ();
						//Play Next DialogBox Born anim
						PlayCurDialogAppearAnim (curNodeDialogInfo.contentInfo [curSingleDialogContentIndex].dialogBoxInfo.dialogDisappearType);

		} else {

						//Close Current Dialog
						CloseCurDialog ();
				
				}
	}
	
	//Trigger Event
	public void HandleTriggerEvent(DialogTriggerEvent_Type _eventType)
	{
		
	}
	
	
	//Play Current Dialog appear Animation
	public void PlayCurDialogAppearAnim(DialogSelfAnim_Type animType)
	{
		
	}
	
	//Play Current Dialog Dis-Appear Animation
	public void PlayCurDialogDisAppearAnim(DialogSelfAnim_Type animType)
	{
		
	}
	
	//Close Current Dialog
	public void CloseCurDialog()
	{
		// The white screen is created once and then reused; Update hides it after
		// whiteBG_WaitingTime.
		if (curSingleDialogContent.dialogBoxInfo.screenShowWhite) {
			if (whiteBG == null) {	
				whiteBG = Instantiate (Resources.Load ("Prefabs/WhiteBG"), new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
			}
				whiteBG.active = true;
				Debug.Log ("Screen White!");
		}
		
		// The index stays -1 after closing, so key presses do nothing until InitDialogPanel
		// selects an entry again.
		plotPanel.SetActiveRecursively (false);
	}

		
	//For Button Event
	public void Invoke_ClickToNextContent()
	{

		// The button works only on entries with showNextDialog set; touch advancing goes through
		// Update instead.
		if(!curSingleDialogContent.showNextDialog){
				return;
			}
		ClickToNextContent ();
	}
		
}
