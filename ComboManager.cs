/*
 * Counts consecutive hits as a combo. The count is shown once it reaches the first combo
 * threshold, and gold is awarded whenever it lands exactly on a threshold. Each ComboAdd restarts
 * a timer, and Update ends the combo when no hit comes within nextTime, a window taken from the
 * threshold table; a shown combo is then hidden 1.5 s later. Counts and bonuses are stored only in
 * DataEncry-encoded form and read back through properties. Awarded gold adds up in
 * totalBonusCOins, which is sent to BonusManager, and the gold display hides after BounsShowTime.
 */
using UnityEngine;

public class ComboManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to this instance so other objects can reach it statically.
    /// </summary>
    public static ComboManager m_Ins;  //used to get COMBO NUM
    public SpriteText ComboNumber;  //Combo number
    public SpriteText BounsNumber;  //Combo bouns
    public GameObject Pic_BackGround;   //combo number shadow
    public GameObject Pic_Combo; 
    public GameObject Pic_Gold;   //gold icon

    private int Combo;  //real time Combo
    private int Bouns;  //real time bouns
    private float timer;
    private float finishTimer;
    private bool isComboFinish;
    public GameObject UIRoot_Combo;
	private int m_totalBonusCOins;
	
	/// <summary>
	/// Combo holds the encoded value; reads and writes go through this property.
	/// </summary>
	private int nCombo {
		get{
			return DataEncry.IntDecry(Combo);
		}

		set{
			Combo = DataEncry.IntEncry(value);
		}
	}

	private int nBouns {
		get{
			return DataEncry.IntDecry(Bouns);
		}
		
		set{
			Bouns = DataEncry.IntEncry(value);
		}
	}
	
	public int totalBonusCOins {
		get{
			return DataEncry.IntDecry(m_totalBonusCOins);
		}
		
		set{
			m_totalBonusCOins = DataEncry.IntEncry(value);
		}
	}

    // show bouns adding
    private float nextTime;
    public GameObject BonusManager;
    private float BounsShowCounter;
    public float BounsShowTime;

    void Awake()
    {
        m_Ins = this;
    }

    // Use this for initialization
    void Start()
    {
        Init();
    }

    //set default values
    void Init()
    {
        nCombo = 0;
        nBouns = 0;
        totalBonusCOins = 0;
        ComboNumber.Text = "";
        BounsNumber.Text = "";

        Pic_BackGround.SetActiveRecursively(false);
        Pic_Gold.SetActiveRecursively(false);
        Pic_Combo.SetActiveRecursively(false);

        timer = Time.time;
        isComboFinish = false;

		// The first threshold's window applies until a hit crosses a threshold.
		nextTime = CombatData.m_pIns.comboTime[0];
    }

    //Combo timer to finish Combo
    void Update()
    {
        if (GameRunningData.m_pIns.isGameOver)
            return;
        if (isComboFinish)
        {
            // A finished combo stays on screen for 1.5 s after ComboFinish.
            if (Time.time > finishTimer + 1.5f)
            {
                HideCombo();
            }
        }
        if (!isComboFinish)
        {
			// While no finished combo is shown, the combo ends once nextTime passes without a new
			// hit.
			if (Time.time > timer + nextTime)
            {
                ComboFinish();
            }
        }

        // hide bouns when its show time is over
        if (Pic_Gold.activeSelf || BounsNumber.Text != "")
        {
            // The gold display hides BounsShowTime seconds after the last bonus.
            if (Time.time > BounsShowCounter + BounsShowTime)
            {
                HideBouns();
            }
        }
    }

    void ShowCombo()
    {
        ComboNumber.Text = "" + nCombo;
        Pic_BackGround.SetActiveRecursively(true);
        Pic_Combo.SetActiveRecursively(true);
        UIRoot_Combo.animation.Play();
    }

    void HideCombo()
    {
        ComboNumber.Text = "";
        BounsNumber.Text = "";
        Pic_BackGround.SetActiveRecursively(false);
        Pic_Combo.SetActiveRecursively(false);
        Pic_Gold.SetActiveRecursively(false);
        isComboFinish = false;
    }

    public void ComboFinish()
    {
        // Chains below the first threshold end silently and their count is cleared.
        if (nCombo >= CombatData.m_pIns.comboPoint[0])
        {
            finishTimer = Time.time;
            isComboFinish = true;
            ShowCombo();
            SoundController.m_pIns.PlaySoundByName("SpendGold");
        }
        // The next hit after this starts the count over at 1.
        nCombo = 0;

    }

    public void ComboAdd()
    {
		nCombo ++;
        timer = Time.time;
        // Example with comboPoint {10, 20, 30}: hit 20 pays threshold 20's bonus and sets nextTime
        // to comboTime[1], and hit 25 sets it to comboTime[2]. Past 30, or below 10, nextTime is
        // left unchanged.
        if (nCombo >= CombatData.m_pIns.comboPoint[0])
        {
            ShowCombo();
            for (int i = 0; i < CombatData.m_pIns.comboPoint.Length; i++)
            {
                if (CombatData.m_pIns.comboPoint[i] == nCombo)
                {
                    BounsCoins();
                }
                if (CombatData.m_pIns.comboPoint[i] >= nCombo)
                {
                    nextTime = CombatData.m_pIns.comboTime[i];
                    return;
                }
            }
        }
    }
    void HideBouns()
    {
        Pic_Gold.SetActiveRecursively(false);
        BounsNumber.Text = "";
    }

    void BounsCoins()
    {
        // Finds the first threshold at or above the count, the same one ComboAdd matched exactly,
        // and pays its comboBonus.
        for (int i = 0; i < CombatData.m_pIns.comboPoint.Length; i++)
        {
            if (CombatData.m_pIns.comboPoint[i] >= nCombo)
            {
                nBouns = CombatData.m_pIns.comboBonus[i];
                BounsNumber.Text = "" + nBouns + "";
                BounsNumber.Text = "" + nBouns + "";

                totalBonusCOins += nBouns;
                // Sends the running total, not just this bonus, to BonusManager.
                BonusManager.SendMessage("SetBonus", totalBonusCOins);
                BounsShowCounter = Time.time;
                Pic_Gold.SetActiveRecursively(true);

                return;
            }
        }
    }
}
