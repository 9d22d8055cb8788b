/*
 * Builds a menu of choice buttons from a comma-separated string. When one is picked, it hides the
 * menu and continues the plot dialog at an entry offset by the choice number. Init destroys the
 * previous menu's buttons, stores the chapter key and base index, then creates one button per
 * option.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogBranchControl : MonoBehaviour
{
    public static DialogBranchControl singleton;

    public GameObject obj_BranchDialog;

    public GameObject pre_Button;

    private List<string> btnContent;

    private List<GameObject> obj_PreBtn;

    private string curChapterKey;

    private int curStageIndex;

    private void Awake()
    {
        singleton = this;
        this.obj_PreBtn = new List<GameObject>();
    }

    public void Init(string _branchContent, string _key, int _index)
    {
        this.Reset();
        string[] _branch = _branchContent.Split(',');
        this.btnContent = new List<string>(_branch);
        this.curChapterKey = _key;
        this.curStageIndex = _index;
        this.SetBranchDialogInfo();
    }

    private void SetBranchDialogInfo()
    {
        this.obj_BranchDialog.SetActiveRecursively(true);
        for (int i = 0; i < this.btnContent.Count; ++i)
        {
            GameObject _prefabBtn = (GameObject)Instantiate(this.pre_Button, new Vector3(0,0,0), Quaternion.identity);
            _prefabBtn.transform.parent = this.obj_BranchDialog.transform;
            // Buttons are placed 100 units apart starting at y 100, so options 0, 1 and 2 sit at
            // 100, 0 and -100.
            _prefabBtn.transform.localPosition = new Vector3(0, 100 - i * 100, 0);
            _prefabBtn.transform.GetChild(0).GetComponent<SpriteText>().Text = this.btnContent[i];

            UIButton _scriptBtn = _prefabBtn.GetComponent<UIButton>();
            _scriptBtn.scriptWithMethodToInvoke = this;
            // Options are numbered from 1 and passed as text, which Invoke_SelectBranch parses.
            _scriptBtn.methodWithParam = "Invoke_SelectBranch(" + (i + 1) + ")";
            this.obj_PreBtn.Add(_prefabBtn);
        }
    }

    private void Invoke_SelectBranch(string _index)
    {
        this.obj_BranchDialog.SetActiveRecursively(false);
        // The target index is the base plus the choice: with a base of 10, the second option
        // continues at entry 12.
        PlotDialogManager.singleton.InitCurDialogInfo(this.curChapterKey, this.curStageIndex + int.Parse(_index));
    }

    private void Reset()
    {
        int _count = this.obj_PreBtn.Count;
        for (int i = 0; i < _count; ++i)
        {
            Destroy(this.obj_PreBtn[i]);
        }
        this.obj_PreBtn.Clear();
    }
}
