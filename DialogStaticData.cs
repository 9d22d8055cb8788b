using UnityEngine;
using System;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;

/// <summary>
/// Reads the story dialogue from Resources/Dialog/DialogStaticData: under the root, one Dialog element
/// per key, holding one Content element per line and one NPC element per portrait on that line.
/// </summary>
public class DialogStaticData
{
	static DialogStaticData m_pIns;

	private XmlDocument xmlDoc;
	private XmlNodeList dialogList;

	public DialogStaticData()
	{
		xmlDoc = new XmlDocument();
		TextAsset text = (TextAsset)Resources.Load("Dialog/DialogStaticData", typeof(TextAsset));
		xmlDoc.LoadXml(text.text);
		dialogList = xmlDoc.SelectSingleNode("DialogStaticData").ChildNodes;
	}

	public static DialogStaticData GetSingleton()
	{
		if (m_pIns == null)
		{
			m_pIns = new DialogStaticData();
		}
		return m_pIns;
	}

	/// <summary>
	/// Returns a new dictionary holding only the asked key's lines, keyed by their index; an unknown
	/// key gives an empty dictionary.
	/// </summary>
	public Dictionary<string, DialogInfo> GetDialogInfo(string _key)
	{
		Dictionary<string, DialogInfo> ret = new Dictionary<string, DialogInfo>();
		foreach (XmlNode node in dialogList)
		{
			if (typeof(XmlElement).Equals(node.GetType()) && "Dialog".Equals(node.Name) && _key.Equals(((XmlElement)node).GetAttribute("key")))
			{
				DialogInfo info = new DialogInfo();
				info.contentInfo = new Dictionary<int, DialogContent>();
				foreach (XmlNode contentNode in node.ChildNodes)
				{
					if (typeof(XmlElement).Equals(contentNode.GetType()) && "Content".Equals(contentNode.Name))
					{
						DialogContent content = ReadContent((XmlElement)contentNode);
						info.contentInfo.Add(int.Parse(content.contentID), content);
					}
				}
				ret.Add(_key, info);
			}
		}
		return ret;
	}

	/// <summary>
	/// index, next and text are always given; the other attributes may be left out for their usual
	/// value.
	/// </summary>
	private DialogContent ReadContent(XmlElement ele)
	{
		DialogContent content = new DialogContent();
		content.contentID = ele.GetAttribute("index");
		content.contentName = ele.GetAttribute("name");
		content.contentText_Row1 = ele.GetAttribute("text");
		content.contentText_Row2 = ele.GetAttribute("text2");
		content.contentTextSize = float.Parse(Attr(ele, "size", "20"), CultureInfo.InvariantCulture);
		content.contentNextTextIndex = int.Parse(ele.GetAttribute("next"));
		content.contentShowWay = (DialogContentShow_Type)Enum.Parse(typeof(DialogContentShow_Type), Attr(ele, "show", "ContentShow_Single"));
		content.dialogTriggerType = (DialogTriggerEvent_Type)Enum.Parse(typeof(DialogTriggerEvent_Type), Attr(ele, "trigger", "None"));
		content.mapBG = (DialogMapBG_Type)Enum.Parse(typeof(DialogMapBG_Type), Attr(ele, "map", "Map_None"));
		content.showNextDialog = bool.Parse(Attr(ele, "nextBtn", "true"));
		content.curLovelyFaceState = int.Parse(Attr(ele, "faceState", "0"));
		content.curLovelyFace = (DialogLovelyFace)Enum.Parse(typeof(DialogLovelyFace), Attr(ele, "face", "Face_None"));
		// A line with a branch attribute is a choice; its comma-separated labels become the buttons.
		content.isDialogBranch = ele.HasAttribute("branch");
		content.branchContent = ele.GetAttribute("branch");

		content.dialogBoxInfo = new DialogSelfInfo();
		content.dialogBoxInfo.isTouchScreen = bool.Parse(Attr(ele, "touch", "true"));
		content.dialogBoxInfo.screenShowShake = bool.Parse(Attr(ele, "shake", "false"));
		content.dialogBoxInfo.screenShowWhite = bool.Parse(Attr(ele, "white", "false"));
		content.dialogBoxInfo.dialogDisappearType = (DialogSelfAnim_Type)Enum.Parse(typeof(DialogSelfAnim_Type), Attr(ele, "disappear", "Anim_None"));

		content.npcInfo = new List<DialogNPCInfo>();
		foreach (XmlNode npcNode in ele.ChildNodes)
		{
			if (typeof(XmlElement).Equals(npcNode.GetType()) && "NPC".Equals(npcNode.Name))
			{
				XmlElement npcEle = (XmlElement)npcNode;
				DialogNPCInfo npc = new DialogNPCInfo();
				npc.npcName = npcEle.GetAttribute("name");
				npc.npcExpression = (DialogNPCExpression_Type)Enum.Parse(typeof(DialogNPCExpression_Type), Attr(npcEle, "expression", "Normal"));
				npc.npcPlace = (DialogNPCPlace_Type)Enum.Parse(typeof(DialogNPCPlace_Type), Attr(npcEle, "place", "Place_None"));
				npc.npcState = (DialogNPCState_Type)Enum.Parse(typeof(DialogNPCState_Type), Attr(npcEle, "state", "State_None"));
				npc.isShowNPC = bool.Parse(Attr(npcEle, "show", "true"));
				npc.npcBrightness = int.Parse(Attr(npcEle, "brightness", "1"));
				content.npcInfo.Add(npc);
			}
		}
		return content;
	}

	private string Attr(XmlElement ele, string name, string defaultValue)
	{
		return ele.HasAttribute(name) ? ele.GetAttribute(name) : defaultValue;
	}
}
