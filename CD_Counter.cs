/*
 * Runs one skill's cooldown and drives its progress bar, talking to the object tagged
 * SkillUIController through SendMessage names that end in the skill number 1 to 3. SetCD supplies
 * the duration, and CheckSkill, ReStartCD or Refresh start a countdown. Update lowers m_Counter
 * while Rotation is set and calls FinishCD at zero, which clears Rotation and sends the finish
 * message. Start and Update do nothing unless GameRunningData.m_pIns exists with isSkillCD_On set.
 */
using UnityEngine;

public class CD_Counter : MonoBehaviour {

    float CD_Time;
    public float m_Counter;
    public int SkillNumer;
    public bool Rotation;
    public UIProgressBar CounterSlider;
    public GameObject Shadow_02;
    
	void Start ()
    {
        if (GameRunningData.m_pIns == null || !GameRunningData.m_pIns.isSkillCD_On)
            return;
        
        // The large start value is pulled down to CD_Time by the clamp on the first counting
        // frame.
        m_Counter = 999999.00f;
        CounterSlider.Value = 1.0f;
	}
	
	
	void Update ()
    {
        if (GameRunningData.m_pIns == null || !GameRunningData.m_pIns.isSkillCD_On)
        {
            Debug.Log(":   dont work ");
            return;
        }
        
        if(Rotation)
        {
            m_Counter -= Time.deltaTime;
            // Clamping keeps m_Counter within 0..CD_Time, so the bar value stays between 0 and 1.
            if (m_Counter > CD_Time)
                m_Counter = CD_Time;
            if (m_Counter < 0)
                m_Counter = 0;
            // With CD_Time 5 and 2 seconds left, the bar shows (5-2)/5 = 0.6; CD_Time must be set
            // above zero through SetCD, since it is the divisor.
            CounterSlider.Value = (CD_Time - m_Counter) / CD_Time;
        }
        else
        {
            return;
        }
        // FinishCD fires once per countdown because Rotation is cleared before it is called.
        if (m_Counter <= 0 && Rotation == true)
        {
            Rotation = false;
            FinishCD();
        }
	}
    void CheckSkill()
    {
        if (Rotation == false)
        {
            GameObject SkillUIController = GameObject.FindWithTag("SkillUIController");
            // Only skill 1 starts a countdown here; skills 2 and 3 just send their create message
            // and leave Rotation false.
            if (SkillNumer == 1)
            {
                SkillUIController.SendMessage("CreateMagicCircle_01");
                Rotation = true;
                CounterSlider.Value = 0;
                m_Counter = CD_Time;
            }
            else if (SkillNumer == 2)
            {
                SkillUIController.SendMessage("CreateMagicCircle_02");
            }
            else if (SkillNumer == 3)
            {
                SkillUIController.SendMessage("CreateMagicCircle_03");
            }
        }
    }
    
    void ReStartCD()
    {
        // Ignored while a countdown runs, so repeated calls cannot restart it; Refresh restarts
        // regardless.
        if (Rotation == true)
            return;
        
        GameObject SkillUIController = GameObject.FindWithTag("SkillUIController");
        ShowShadow_02();
        Rotation = true;
        CounterSlider.Value = 0;
        m_Counter = CD_Time;
        if (SkillNumer == 1)
        {
            SkillUIController.SendMessage("CDRestart_01");
            Rotation = true;
            m_Counter = CD_Time;
            CounterSlider.Value = 0;
        }
        else if (SkillNumer == 2)
        {
            SkillUIController.SendMessage("CDRestart_02");
        }
        else if (SkillNumer == 3)
        {
            SkillUIController.SendMessage("CDRestart_03");
        }
    }
    void ShowShadow()
    {
    }
    void Refresh()
    {
        Rotation = true;
        m_Counter = CD_Time;
        CounterSlider.Value = 0;
        ShowShadow_02();
        GameObject SkillUIController = GameObject.FindWithTag("SkillUIController");
        if (SkillNumer == 1)
        {
            SkillUIController.SendMessage("CDRestart_01");
        }
        else if (SkillNumer == 2)
        {
            SkillUIController.SendMessage("CDRestart_02");
        }
        else if (SkillNumer == 3)
        {
            SkillUIController.SendMessage("CDRestart_03");
        }

    }

    void FinishCD()
    {
        Rotation = false;
        HideShadow_02();

        
        GameObject SkillUIController = GameObject.FindWithTag("SkillUIController");
        if (SkillNumer == 1)
        {
            SkillUIController.SendMessage("CDFinish_01");
        }
        else if (SkillNumer == 2)
        {
            SkillUIController.SendMessage("CDFinish_02");
        }
        else if (SkillNumer == 3)
        {
            SkillUIController.SendMessage("CDFinish_03");
        }
    }
    void ShowShadow_02()
    {
    }
    void HideShadow_02()
    {
    }
    /// <summary>
    /// Also refills the counter, so calling this mid-countdown restarts the full time.
    /// </summary>
    public void SetCD(float _cd)
    {
        CD_Time = _cd;
        m_Counter = CD_Time;
    }
}
