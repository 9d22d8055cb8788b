/*
 * Shows a dialog line in a SpriteText box, either all at once or one character per step with a
 * "Text" sound. InitContentInfo resets state and stores the line. Update calls DisplayChatContent
 * each time its timer reaches chatColdTime, and DisplayChatContent passes characters to
 * AddTextContent, which shows the next button once the line is done. IsDiaplayTextEnding lets a
 * caller have the rest drawn in one step.
 */
using UnityEngine;

/// <summary>
/// 角色与NPC之间的对话框
/// </summary>
public class CharacterBehavior : MonoBehaviour
{
    public static CharacterBehavior singleton;

    /// <summary>
    /// 上一个显示的文本内容
    /// </summary>
    public string chatContent = string.Empty;

    /// <summary>
    /// 文字间隔的移动速度
    /// </summary>
    public float chatColdTime = 1f;
    /// <summary>
    /// 控制文字相对移动速度
    /// </summary>
    public float moveSpeed = 100f;

    public SpriteText text_Content;
    public GameObject obj_NextBtn;

    public bool isBeginningChat = false;
    public bool isDisplayEnding = false;

    private float limitTime_ShowText = 0f;
    private bool isNextBtnShow;
    private bool hasNextBtn;

    private UIButton scriptNextBtn;        //按钮脚本组件  
    /// <summary>
    /// Zero means InitContentInfo draws the whole line at once; any other value makes Update type
    /// it out.
    /// </summary>
    private int isWordByWord = 1;        //是否逐个显示文字
    /// <summary>
    /// Index of the next character of chatContent to draw; an escape pair advances it by two.
    /// </summary>
    private int charIndex;

    private void Awake()
    {
        singleton = this;

        if (obj_NextBtn != null)
        {
            scriptNextBtn = obj_NextBtn.GetComponent<UIButton>();
            obj_NextBtn.active = false;
        }
    }

    /// <summary>
    /// This overload always types the line and leaves hasNextBtn false, since Reset clears it.
    /// </summary>
    public void InitContentInfo(string _content)
    {
        this.Reset();
        this.isWordByWord = 1;
        this.isBeginningChat = true;
        this.chatContent = _content;
    }

    public void InitContentInfo(int _isWordByWord, string _content, bool _nextBtn)
    {
        this.Reset();
        this.isWordByWord = _isWordByWord;
        this.isBeginningChat = true;
        this.chatContent = _content;
        this.hasNextBtn = _nextBtn;

        // Immediate mode sets isDisplayEnding first so that DisplayChatContent takes its
        // whole-line branch instead of drawing one character.
        if (isWordByWord == 0)
        {
            this.isDisplayEnding = true;
            this.DisplayChatContent();
        }
    }

    private void Update()
    {
        if (isWordByWord != 0)
        {
            if (this.isBeginningChat == true)
            {
                // The timer grows by deltaTime times moveSpeed, so with the defaults 100 and 1 any
                // frame of 0.01 s or more triggers a step; at 60 fps, 0.0167 * 100 = 1.67 gives
                // one step per frame.
                limitTime_ShowText += Time.deltaTime * moveSpeed;
                if (limitTime_ShowText >= chatColdTime)
                {
                    limitTime_ShowText = 0f;
                    this.DisplayChatContent();
                }
            }
        }

        if (this.hasNextBtn)
        {
            if (this.isNextBtnShow && this.obj_NextBtn != null)
            {
                if (this.obj_NextBtn.active)
                {
                    // Alpha follows cos(Time.time * 6), so the button pulses with a period of
                    // 2π/6, about 1.05 s.
                    this.scriptNextBtn.SetColor(new Color(1f, 1f, 1f, Mathf.Cos(Time.time * 6)));
                }
            }
        }
    }

    /// <summary>
    /// 显示剧情对话内容
    /// </summary>
    public void DisplayChatContent()
    {
        if (this.chatContent.Length >= 1)
        {
            if (charIndex < chatContent.Length)        //文本剩余部分大于0
            {
                // The whole-line branch rewrites the text from empty, so characters already typed
                // are not doubled, and it plays the sound once.
                if (this.isDisplayEnding)
                {
                    text_Content.Text = string.Empty;
                    int i = 0;
                    while (i < this.chatContent.Length)
                    {
                        // The pair check reads i + 1, so it runs only before the last character,
                        // and a trailing backslash is added as it is. For example, a, \, n, b
                        // gives a, newline, b.
                        if (i < chatContent.Length - 1)
                        {
                            if ((chatContent[i] == '\\') && (chatContent[i + 1] == 'n'))
                            {
                                this.AddTextContent('\n');
                                i = i + 2;
                            }
                            else if ((chatContent[i] == '\\') && (chatContent[i + 1] == 't'))
                            {
                                this.AddTextContent('\t');
                                i = i + 2;
                            }
                            else
                            {
                                this.AddTextContent(chatContent[i]);
                                ++i;
                            }
                        }
                        else
                        {
                            this.AddTextContent(chatContent[i]);
                            ++i;
                        }
                    }

                    this.isBeginningChat = false;
                    SoundController.m_pIns.PlaySoundByNameSolo("Text");
                    return;
                }


                // A backslash followed by n or t becomes one newline or tab, uses up two
                // characters and plays no sound.
                if (charIndex < chatContent.Length - 1)
                {
                    if ((chatContent[this.charIndex] == '\\') && (chatContent[this.charIndex + 1] == 'n'))
                    {
                        this.AddTextContent('\n');
                        charIndex = charIndex + 2;
                        return;
                    }
                    else if ((chatContent[this.charIndex] == '\\') && (chatContent[this.charIndex + 1] == 't'))
                    {
                        this.AddTextContent('\t');
                        charIndex = charIndex + 2;
                        return;
                    }
                }

                // The post-increment runs before AddTextContent, so on the last character
                // AddTextContent sees charIndex equal to the length and can show the button.
                this.AddTextContent(chatContent[this.charIndex++]);
                SoundController.m_pIns.PlaySoundByNameSolo("Text");
            }
            else
            {
                this.isBeginningChat = false;
            }
        }
        else
        {
            this.isBeginningChat = false;
        }
    }

    /// <summary>
    /// 一个辅助函数，向文本框中新增内容，并处理基本的排版问题
    /// </summary>
    private void AddTextContent(char _char)
    {
        this.text_Content.Text += _char;

        // Past two display lines the box is emptied, the character just added included, and typing
        // continues on an empty box.
        if (this.text_Content.GetDisplayLineCount() > 2)
        {
            this.text_Content.Text = string.Empty;
        }

        if (this.hasNextBtn)
        {
            // In whole-line mode this holds on every character; in typed mode it holds only once
            // charIndex has reached the end.
            if (this.isDisplayEnding || charIndex >= chatContent.Length)
            {
                this.isNextBtnShow = true;
                this.obj_NextBtn.active = true;
            }
        }
    }

    /// <summary>
    /// 结束逐个字显示的功能
    /// </summary>
    public bool IsDiaplayTextEnding()
    {
        // Returns true when nothing is left to type. Otherwise it sets isDisplayEnding and returns
        // false, so the next Update draws the remainder at once. A first tap mid-line finishes the
        // line, and a second returns true.
        if (this.isWordByWord == 0)
        {
            return true;
        }

        if (isDisplayEnding)
        {
            return true;
        }

        if (charIndex >= chatContent.Length)
        {
            return true;
        }

        this.isDisplayEnding = true;
        return false;
    }

    /// <summary>
    /// 恢复初始化并关闭剧情对话框
    /// </summary>
    public void Reset()
    {
        // text_Content and obj_NextBtn are used here without a null check, so both must be
        // assigned.
        this.text_Content.Text = string.Empty;
        this.chatContent = string.Empty;
        this.charIndex = 0;
        this.limitTime_ShowText = 0f;

        this.isBeginningChat = false;
        this.isDisplayEnding = false;
        this.isNextBtnShow = false;
        this.hasNextBtn = false;
        this.obj_NextBtn.active = false;
    }
}
