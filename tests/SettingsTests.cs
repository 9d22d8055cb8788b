/*
 * Checks the title's account form: confirming with empty fields shows LoginError and hides the
 * panel until the dialog is confirmed, while confirming with both fields typed closes the dialog
 * and starts the story.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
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

		// The type command puts text into the field at that path before the second confirm.
		Host.Command("type Preload/ChangeAccount/textField_ID player");
		Host.Command("type Preload/ChangeAccount/textField_Password secret");
		Host.Command("tap Preload/ChangeAccount Invoke_ConfirmAccount");
		Assert.False(dialog.activeSelf);
		Assert.True(LogoScene.instance.story.isPlaying);
	}

}
