using UnityEngine;

/// <summary>
/// The common message box: a title and a text with one button (OK) when no callback is given,
/// two (confirm, refuse) when one is, or three with their own labels. A pressed button closes
/// the box first and then calls its callback, which may open the box again.
/// </summary>
public class DialogManager : MonoBehaviour
{
	public static DialogManager instance;

	public GameObject obj_Dialog;
	public SpriteText text_Title;
	public SpriteText text_Content;

	//按钮组：确定 / 确定、取消 / 三个按钮
	public GameObject obj_OneBtn;
	public GameObject obj_TwoBtns;
	public GameObject obj_ThreeBtns;
	public SpriteText text_ConfirmBtn;
	public SpriteText text_MiddleBtn;
	public SpriteText text_RefuseBtn;

	private DialogConfirmCallback confirmCallback;
	private DialogMiddleCallBack middleCallback;
	private DialogRefuseCallback refuseCallback;

	void Awake()
	{
		instance = this;
	}

	public void Init(string _title, string _text, DialogConfirmCallback _confirm = null, DialogRefuseCallback _refuse = null)
	{
		Show(_title, _text, _confirm, null, _refuse);
		bool isAsking = _confirm != null || _refuse != null;
		obj_OneBtn.SetActive(!isAsking);
		obj_TwoBtns.SetActive(isAsking);
		obj_ThreeBtns.SetActive(false);
	}

	public void Init(string _title, string _text, string _confirmText, string _middleText, string _refuseText,
		DialogConfirmCallback _confirm, DialogMiddleCallBack _middle, DialogRefuseCallback _refuse)
	{
		Show(_title, _text, _confirm, _middle, _refuse);
		text_ConfirmBtn.Text = _confirmText;
		text_MiddleBtn.Text = _middleText;
		text_RefuseBtn.Text = _refuseText;
		obj_OneBtn.SetActive(false);
		obj_TwoBtns.SetActive(false);
		obj_ThreeBtns.SetActive(true);
	}

	public void Invoke_Confirm()
	{
		DialogConfirmCallback callback = confirmCallback;
		Close();
		if(callback != null)
			callback();
	}

	public void Invoke_Middle()
	{
		DialogMiddleCallBack callback = middleCallback;
		Close();
		if(callback != null)
			callback();
	}

	public void Invoke_Refuse()
	{
		DialogRefuseCallback callback = refuseCallback;
		Close();
		if(callback != null)
			callback();
	}

	private void Show(string _title, string _text, DialogConfirmCallback _confirm, DialogMiddleCallBack _middle, DialogRefuseCallback _refuse)
	{
		text_Title.Text = _title;
		text_Content.Text = _text;
		confirmCallback = _confirm;
		middleCallback = _middle;
		refuseCallback = _refuse;
		obj_Dialog.SetActive(true);
	}

	private void Close()
	{
		obj_Dialog.SetActive(false);
		confirmCallback = null;
		middleCallback = null;
		refuseCallback = null;
	}
}
