using UnityEngine;

/// <summary>
/// Picks the menu's guide step from userInfo.tutorialProgress (DetailTutorial numbers while it
/// is not negative) and stageProgress, and starts it through GameTutorialManager (dialogs) and
/// UIMenu_Tutorial (highlights). In the menu the first guide runs: 6 friend-point lottery, 7 equip
/// a weapon, 8 to 11 the second and third stages (the third with a hired friend), 12
/// strengthening, 13 the fourth stage, 14 gem lottery, after which progress is -1. Then come the
/// evolution guide (-4 to -5, from level 4) and the weapon skill guide (-2 to -3, from level 5).
/// </summary>
public class MenuTutorialLogic : MonoBehaviour
{
	public static MenuTutorialLogic singleton;

	void Awake()
	{
		singleton = this;
	}

	/// <summary>
	/// On entering the stage map while progress is not negative. Returns whether a step started.
	/// </summary>
	public bool IsBeginningMenuTutorial()
	{
		int tutorial = GameRunningData.m_pIns.userInfo.tutorialProgress;
		if(tutorial <= 0)
			return false;

		if(tutorial == 6)
			GameTutorialManager.singleton.IntroduceFriendValue();
		else if(tutorial == 7)
			GameTutorialManager.singleton.EndFriendValue();
		else if(tutorial == 12)
			GameTutorialManager.singleton.BeginTutorial_Strength();
		else if(tutorial == 14)
			UIMenu_Tutorial.singleton.Lottery_BrightGashaponBtn();
		else if(GameRunningData.m_pIns.userInfo.stageProgress <= 3)
			UIMenu_Tutorial.singleton.Battle_BrightFirstChapterBtn();
		else
			UIMenu_Tutorial.singleton.Battle_BrightSecondChapterBtn();
		return true;
	}

	public bool IsBeginningWeaponSkillTutorial()
	{
		UserInfo user = GameRunningData.m_pIns.userInfo;
		return user.tutorialProgress == GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode
			|| (user.tutorialProgress == GameConstant.Tutorial_Evolution_EndTeachNode && user.level >= GameConstant.UnlockLevel_UpgradeSkill);
	}

	public bool IsBeginningEvolutionTutorial()
	{
		UserInfo user = GameRunningData.m_pIns.userInfo;
		return user.tutorialProgress == GameConstant.Tutorial_Evolution_BeginningTeachNode
			|| (user.tutorialProgress == GameConstant.NormalTutorial_TeachNode && user.level >= GameConstant.UnlockLevel_Evolution);
	}

	public void StartingFirstSkillStep()
	{
		SetProgress(GameConstant.Tutorial_UpgradeSkill_BeginningTeachNode);
		GameTutorialManager.singleton.UnlockUpgradeSkill();
	}

	public void StartingFirstEvolutionStep()
	{
		SetProgress(GameConstant.Tutorial_Evolution_BeginningTeachNode);
		GameTutorialManager.singleton.UnlockEvolution_Get();
	}

	//选择章节后指向本次要打的关卡（第4关是第2章第1关）
	public void Tutorial_AtChapterBtn()
	{
		if(GameRunningData.m_pIns.userInfo.tutorialProgress <= 0)
			return;

		switch(GameRunningData.m_pIns.userInfo.stageProgress)
		{
			case 1: UIMenu_Tutorial.singleton.Battle_BrightFirstStage(); break;
			case 2: UIMenu_Tutorial.singleton.Battle_BrightSecondStage(); break;
			case 3: UIMenu_Tutorial.singleton.Battle_BrightThirdStage(); break;
			case 4: UIMenu_Tutorial.singleton.Battle_BrightFouthStage(); break;
		}
	}

	/// <summary>
	/// After a stage is picked: the third and fourth stages go on to the hired friend (the first
	/// time, at progress 10, the friend guide's dialog comes first), the others close the guide.
	/// The guide hires from the lansquenets (LansquenetSystem, best first): at the third stage the
	/// special troop at the head of the list, whose gems IntroduceFriendAssit gives; at the fourth
	/// the free recruit, fourth in the list.
	/// </summary>
	public void Tutorial_AtSubstageBtn()
	{
		UserInfo user = GameRunningData.m_pIns.userInfo;
		if(user.tutorialProgress <= 0)
			return;

		if(user.stageProgress == 3 || user.stageProgress == 4)
			LansquenetSystem.CreateLansquenetInfo();

		if(user.stageProgress == 3)
		{
			if(user.tutorialProgress == 10)
				GameTutorialManager.singleton.IntroduceFriendAssit();
			else
				UIMenu_Tutorial.singleton.Bright_FriendWeapon();
		}
		else if(user.stageProgress == 4)
		{
			UIMenu_Tutorial.singleton.Bright_FriendWeapon_FourStage();
		}
		else if(user.stageProgress == 2)
		{
			UIMenu_Tutorial.singleton.CloseTutorial_Stage2();
		}
		else
		{
			UIMenu_Tutorial.singleton.CloseTutorial();
		}
	}

	//选好帮手后指向开始按钮
	public void Tutorial_AtConfirmBtn()
	{
		UserInfo user = GameRunningData.m_pIns.userInfo;
		if(user.tutorialProgress > 0 && (user.stageProgress == 3 || user.stageProgress == 4))
			UIMenu_Tutorial.singleton.Bright_StartGameBtn();
	}

	public void Tutorial_AtLotteryBtn()
	{
		int tutorial = GameRunningData.m_pIns.userInfo.tutorialProgress;
		if(tutorial == 6)
			UIMenu_Tutorial.singleton.LotteryFriendValue_BrightOneTimeBtn();
		else if(tutorial == 14)
			GameTutorialManager.singleton.IntroduceGemLottery();
	}

	/// <summary>
	/// The guided draw has shown its prize: the friend-point draw leads on to equipping (progress
	/// 7), the gem draw ends the first guide (progress -1, sent to the server).
	/// </summary>
	public void Tutorial_EndLottery()
	{
		int tutorial = GameRunningData.m_pIns.userInfo.tutorialProgress;
		if(tutorial == 6)
		{
			GameTutorialManager.singleton.EndFriendValue();
			ProfileManager.GetSingleton().SaveUserInfo();
		}
		else if(tutorial == 14)
		{
			GameTutorialManager.singleton.EndGemLOttery();
			SetProgress(GameConstant.NormalTutorial_TeachNode);
			GameRunningData.m_pIns.isEndGemTutorial = true;
			C2SManager.m_pIns.PostTeachingNode(GameConstant.NormalTutorial_TeachNode, (string[] strs) => { }, (string[] strs) => { });
		}
	}

	private void SetProgress(int _progress)
	{
		GameRunningData.m_pIns.userInfo.tutorialProgress = _progress;
		ProfileManager.GetSingleton().SaveUserInfo();
	}
}
