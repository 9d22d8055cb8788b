/*
 * Plain data holders for plot dialog entries. DialogInfo keys DialogContent objects by int, and
 * each DialogContent holds one entry's name, face, two text rows, size, next index, show and
 * trigger types, background, branch settings, box info and NPC list.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogInfo
{
    public Dictionary<int, DialogContent> contentInfo;
}

/// <summary>
/// 每一个Unity对话框内容
/// </summary>
public class DialogContent 
{
    public string contentID;
    public string contentName;
    public int curLovelyFaceState;
    public DialogLovelyFace curLovelyFace;
    public string contentText_Row1;
    public string contentText_Row2;
    public float contentTextSize;
    public int contentNextTextIndex;
    public DialogContentShow_Type contentShowWay;
    public DialogTriggerEvent_Type dialogTriggerType;
    public DialogMapBG_Type mapBG;
    public bool showNextDialog;
    public bool isDialogBranch;
    public string branchContent;
    public DialogSelfInfo dialogBoxInfo;
    public List<DialogNPCInfo> npcInfo;
}
