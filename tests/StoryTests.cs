using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
	/// <summary>
	/// Steps through the plot dialog that PlotDialogManager runs: lines advanced by click, a branch
	/// choice, a story picked from the menu, and the guide that ends at the gem draw. Next clicks
	/// and waits, so each line has finished typing before an assert reads it. Shown looks for a
	/// named child of the PlotDialog clone to tell which background, portrait or branch box is on
	/// screen.
	/// </summary>
	static PlotDialogManager Plot { get { return PlotDialogManager.singleton; } }

	static bool Shown(string part) { return GameObject.Find("PlotDialog(Clone)/" + part) != null; }

	/// <summary>Taps the screen, then lets the next line type itself out.</summary>
	static void Next()
	{
		Host.Command("click");
		Host.Command("wait 2");
	}

	[Fact]
	public void NameEntryStoryStepsLineByLineAndItsEndOpensStageOne()
	{
		StartWith(1);
		// The tap calls AfterChangeUserName directly, which starts the story that follows name
		// entry without filling in a name.
		Host.Command("tap Story/GameTutorialManager AfterChangeUserName");
		Host.Command("wait 2");
		Assert.Equal("Captain", DialogViewController.singleton.text_CharacterName.Text);
		Assert.Equal("Gear up. Stage one starts now.", CharacterBehavior.singleton.text_Content.Text);
		Assert.True(Shown("Map_Gate") && Shown("Captain_Normal"));
		Next();
		Assert.Equal(6, Plot.curSingleDialogContentIndex);
		Assert.Equal("Ready.", CharacterBehavior.singleton.text_Content.Text);
		Next();
		// Its end index -2 closes the box and fires GoIntoBattleScene: stage 1-1.
		Assert.Equal("Battle", Application.loadedLevelName);
		Assert.Equal(1, Data.currentSubStage);
	}

	[Fact]
	public void BranchWaitsForItsChoiceWhichOpensTheLineAfterIt()
	{
		StartWith(1);
		// The chapter story is started by a direct call, not by a tap.
		GameTutorialManager.singleton.PlayTheChapterStoryA();
		Host.Command("wait 2");
		Next();
		Next();
		Assert.Equal(2, GameObject.Find("PlotDialog(Clone)/Branch").transform.childCount);
		Next();
		// The index stays at 2 after this click because the story waits for a choice before moving
		// on.
		Assert.Equal(2, Plot.curSingleDialogContentIndex);
		// Choosing option 2 jumps to entry 4 and removes the branch box.
		Host.Command("tap PlotDialog(Clone) Invoke_SelectBranch 2");
		Host.Command("wait 2");
		Assert.Equal(4, Plot.curSingleDialogContentIndex);
		Assert.False(Shown("Branch"));
		// Its end index -1 loads Loading, which at tutorial progress 1 goes on to a new Story scene.
		Next();
		Assert.Equal("Story", Application.loadedLevelName);
		// The newly loaded Story scene has no plot dialog object yet.
		Assert.Null(Plot.obj_PlotDialog);
	}

	[Fact]
	public void StoryPickedInTheMenuPlaysWhenTheStorySceneOpens()
	{
		StartWith(-1);
		// Both values are set before Story loads, so the scene plays that chapter on its first
		// step and clears the flag.
		Data.isNeedStoryPlot = true;
		Data.storyPlotID = "Chapter_Stage9";
		Application.LoadLevel("Story");
		// A single engine step is enough for the scene to start the chosen story.
		Engine.Step();
		Assert.Equal("Chapter_Stage9", Plot.curChapterKey);
		Assert.True(Shown("Map_Chemical"));
		Assert.False(Data.isNeedStoryPlot);
	}

	[Fact]
	public void GemDrawEndsTheGuideAndSavesProgressMinusOne()
	{
		// The save at progress 14 with 50 gems is set up so that opening the lottery plays the
		// Chapter_Stage5 guide.
		StartWith(14, save => Data.userInfo.gem = 50);
		Host.Command("tap Menu/UIMenuControl Invoke_LotteryPanel");
		Assert.Equal("Chapter_Stage5", Plot.curChapterKey);
		Host.Command("wait 2");
		Next();
		Host.Command("tap Menu/LotteryPanel Invoke_SelectGashaponWay 2");
		Host.Command("tap Menu/DialogManager Invoke_Confirm");
		Host.Command("tap Menu/LotteryPanel Invoke_StartClickBox");
		Host.Command("wait 2");
		Host.Command("tap Menu/LotteryPanel Invoke_WeaponPanel");
		// The record read back from the store already holds -1, and the gem total has gone from 50
		// to 0.
		Assert.Equal(-1, EntityTool.Profile2Entity<UserInfo>(string.Empty).tutorialProgress);
		Assert.Equal(0, Data.userInfo.gem);
	}
}
