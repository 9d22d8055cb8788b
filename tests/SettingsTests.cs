using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	[Fact]
	public void VolumeSetIsReadBackAfterARestart()
	{
		Host.Start();
		GameConstant.SetVolume(0.2f, 0.7f);
		Engine.Reset();
		Host.Start();
		Assert.Equal(0.2f, AudioManager.m_pIns.musicVolume);
		Assert.Equal(0.7f, AudioManager.m_pIns.soundVolume);
		Assert.Equal(0.2f, MusicController.m_pIns.audioSource[0].volume);
	}

	[Fact]
	public void EmptyAccountFieldShowsTheErrorAndAFilledOneSignsIn()
	{
		Host.Start();
		GameObject dialog = DialogManager.instance.obj_Dialog;
		Host.Command("tap Preload/ChangeAccount Invoke_ConfirmAccount");
		Assert.True(dialog.activeSelf);
		Assert.Equal(GlobalText.LoginError, DialogManager.instance.text_Content.Text);
		Assert.False(ChangeAccount.singleton.obj_AccountPanel.activeSelf);
		Host.Command("tap Preload/DialogManager Invoke_Confirm");
		Assert.True(ChangeAccount.singleton.obj_AccountPanel.activeSelf);

		Host.Command("type Preload/ChangeAccount/textField_ID player");
		Host.Command("type Preload/ChangeAccount/textField_Password secret");
		Host.Command("tap Preload/ChangeAccount Invoke_ConfirmAccount");
		Assert.False(dialog.activeSelf);
		Assert.True(LogoScene.instance.story.isPlaying);
	}

	[Fact]
	public void MainLogicWritesTheFirstPlayDefaultsOnce()
	{
		Host.Start();
		new GameObject("MainLogic").AddComponent<MainLogic>();
		Engine.Step();
		Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon_00_Level"));

		PlayerPrefs.SetInt("Coins", 40);
		new GameObject("MainLogic").AddComponent<MainLogic>();
		Engine.Step();
		Assert.Equal(40, PlayerPrefs.GetInt("Coins"));
	}
}
