// The host's scene table: the Story scene. The dialogue box (PlotDialog, made by PlotDialogManager
// from its prefab), the tutorial's dialog steps, and the loading map shown when the story opens the
// battle. After the prologue battle (tutorial progress 1) the scene waits on its name entry, whose
// button is GameTutorialManager.AfterChangeUserName (`tap Story/GameTutorialManager
// AfterChangeUserName`); a story picked in the menu starts by itself.
using UnityEngine;

public static partial class Scenes
{
	static void Story()
	{
		MainCamera();
		GameObject root = Obj("Story");
		Add<GameTutorialManager>(Obj("GameTutorialManager", root));
		// Fields the code makes on first use are kept empty (set here only to get no placeholder).
		PlotDialogManager plot = Add<PlotDialogManager>(Obj("PlotDialogManager", root), p =>
		{
			p.obj_PlotDialog = p.obj_PrefabDialog = PlotDialog();
			p.obj_LoadingMap = Obj("LoadingMap", root, false);
		});
		plot.obj_PlotDialog = null;
	}
}
