/*
 * Account-switch panel that clears or checks the ID and password fields. Empty input is reported
 * through a dialog that reopens the panel, and valid input is sent to C2SManager to log in with
 * those credentials.
 */
using UnityEngine;

public class ChangeAccount : MonoBehaviour
{
    public static ChangeAccount singleton;

    public GameObject obj_AccountPanel;

    public UITextField textField_ID;

    public UITextField textField_Password;

    private bool isInputValid = false;

    void Awake()
    {
        singleton = this;
    }

    public void ClearUserInfo()
    {
        isInputValid = false;

        textField_ID.Text = string.Empty;
        textField_Password.Text = string.Empty;
    }

    /// <summary>
    /// If either field is empty, the input is marked invalid and LoginError is shown; the dialog's
    /// callback reactivates the panel.
    /// </summary>
    void CheckInputContent()
    {
        string id = textField_ID.Text;
        string pwd = textField_Password.Text;

        if (id == string.Empty || pwd == string.Empty)
        {
            isInputValid = false;

            DialogManager.instance.Init(string.Empty, GlobalText.LoginError, InputNameAgain);
        }
        else
        {
            isInputValid = true;
        }
    }

    void InputNameAgain()
    {
        obj_AccountPanel.SetActive(true);
    }

    void Invoke_CancalOperation()
    {
        SoundController.m_pIns.PlaySoundByName("Back");

        obj_AccountPanel.SetActive(false) ;
    }

    void Invoke_ConfirmAccount()
    {
        SoundController.m_pIns.PlaySoundByName("Select");

        CheckInputContent();

        if (isInputValid)
        {
            C2SManager.m_pIns.LoginWithName(textField_ID.Text,textField_Password.Text, 1, null, null);
        }

        // The panel is hidden even when input was invalid; the error dialog's InputNameAgain
        // brings it back.
        obj_AccountPanel.SetActive(false);
    }
}
