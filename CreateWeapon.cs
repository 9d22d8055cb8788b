/*
 * Runs a weapon-picker screen: currentIndex wraps over 0 to 12, colour and star cycles are limited
 * per index, and each change is mirrored on the toggle buttons before the label is rewritten.
 */
using UnityEngine; using System.Collections; public class CreateWeapon : MonoBehaviour {
	
	private int currentIndex;
	private int color;
	private int star;

	private Weapon weapon;

    public UIStateToggleBtn colorBtn;
    public UIStateToggleBtn starBtn;

    public SpriteText text;

    public GameObject weaponSprite;

	// Use this for initialization
	void Start () 
	{
		currentIndex = 0;
		color = 1;
		star = 3;
		colorBtn.PlayAnim(1);

		Createweapon();
		text.Text = string.Empty;
	}
	
	private void Next()
	{
		if(currentIndex >= 12)
		{
			currentIndex = 0;
		}
		else
			currentIndex+=1;
		
		check();
		Createweapon();
	}
	
    // 切換上一個創建的武器
	void Pre()
	{	
		if(currentIndex <= 0)
		{
			currentIndex = 12;
		}
		else
			currentIndex-=1;

		check();
		Createweapon();
	}
	
    // 調整武器數星數
    void ChangeStar()
	{
		// Index 3 is pinned; indices 0 and 11 cycle stars 1 to 3, index 12 cycles 2 to 4, all
		// others 3 to 5, with the button frame being star minus one.
		if(currentIndex == 3)
		{
			starBtn.PlayAnim(4);
			star = 4;
			return;
		}
		
        // 平位數
        if (currentIndex == 0 || currentIndex == 11)
        {	
			
           if(star >= 3)
			{
				starBtn.PlayAnim(0);
				star = 1;
			}
			else
			{
				star+=1;
				starBtn.PlayAnim(star-1);
				// Reads the star back from the button frame so the two stay in step; at index 12,
				// star 3 becomes 4 on frame 3.
				star = starBtn.CurAnimIndex + 1;
			}
		}
        else if(currentIndex == 12)// 高位數
		{
			if(star >= 4)
			{
				starBtn.PlayAnim(1);
				star = 2;
			}
			else
			{
				star+=1;
				starBtn.PlayAnim(star-1);
				star = starBtn.CurAnimIndex + 1;
			}
		}
		else
        {
			if(star >= 5)
			{
				starBtn.PlayAnim(2);
				star = 3;
			}
			else
			{
				star+=1;
				starBtn.PlayAnim(star-1);
				star = starBtn.CurAnimIndex + 1;
			}
		}

		Createweapon();
		
	}
	
    // 切換武器顏色 
    void ChangeColor()
	{
		if(currentIndex == 3)
		{
			colorBtn.PlayAnim(0);
			color = 0;
			return;
		}
		
		// Colour cycles 1, 2, 3 and back to 1; 0, shown as white, is reserved for index 3.
		if(color == 3)
		{
			colorBtn.PlayAnim(1);
			color = 1;
		}
		else
		{
			colorBtn.PlayAnim(color+=1);
			color = colorBtn.CurAnimIndex;
		}
		
		Debug.Log(color);
		
		Createweapon();
	}
	
    // 檢查 
    private void check()
	{
		
		// Moving onto index 3 forces white and five stars; on any other index white is replaced by
		// red and stars reset to 3.
		if(currentIndex == 3)
		{
			colorBtn.PlayAnim(0);
			starBtn.PlayAnim(4);
			
			color = 0;
			star = 5;
			return;
		}
		else
		{
			if(color == 0)
			{
				colorBtn.PlayAnim(1);
				color = 1;
			}
			starBtn.PlayAnim(2);
			star = 3;
		}
	}

    /// <summary>
    /// 創立武器
    /// </summary>
    private void Createweapon()
	{
		
		string x = (currentIndex >= 10)? string.Empty + currentIndex : ("0"+currentIndex);
		
		string y = x + color  + star;
		
		
		string colorStr  = string.Empty;
		
		switch(color)
		{
		case 0:
			colorStr = "白"; 
			break;
		case 1:
			colorStr = "紅";
			break;
		case 2:
			colorStr = "藍";	
			break;
		case 3:
			colorStr = "緑";	
			break;
		default:
			colorStr = "白";
			break;
		}

        // The label reads weapon, the colour name and the word for colour, then the star count and
        // the word for star.
        text.Text = "武器 ：" + colorStr + "色" + star + "星";

	}

    void CreatWp()
	{
		try
		{
				// Shows a success dialog; if that call throws, the message is logged and a failure
				// dialog is shown instead.
				DialogManager.instance.Init(string.Empty,"創建成功",null);
		}
		catch(System.Exception e)
		{
			Debug.Log(e.Message);

			 DialogManager.instance.Init(string.Empty,"創建失敗",null);
		}
	}
}
