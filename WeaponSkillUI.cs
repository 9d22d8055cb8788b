/*
 * Runs one skill button: its active or passive look, mana-cost label, cooldown bar, ready glow and
 * a timed description panel. WeaponSkillManager sets the type, cost and name and starts the
 * cooldowns. The ready glow appears only when the skill is active, out of cooldown and affordable.
 */
using UnityEngine;
using System.Collections;
using EasyMotion2D;

public class WeaponSkillUI : MonoBehaviour
{
    public UIStateToggleBtn skillBtn;
    public UIProgressBar cd_progressBar;
    public SpriteText costMana;
    public GameObject Bling;
    [HideInInspector]
    public bool isCd = false;

    /// <summary>
    /// Mana cost from SetCostMana, compared with the fence's MP when a cooldown ends.
    /// </summary>
    int mp;

    int skillType;
    
    public GameObject SkillDescribe;
    public UIProgressBar des_progressBar;

    public GameObject ProgressBarBg;

    public SpriteText skillName;
    public SpriteText buffEffect;

    public Fence fence;

    public SpriteAnimation activeAnim;

    public GameObject SkillNameBg;
    public GameObject SkillNameBg2;

    public SpriteText skillNameRank;

    /// <summary>
    /// Makes the ready sound and animation play once per readiness; it is cleared when a cooldown
    /// starts or mana runs short.
    /// </summary>
    bool isActiveShow;

    void Awake()
    {
        cd_progressBar.Value = 0;

        reduceTime = 0;

        Bling.SetActive(false);

        DescibeInit();

        isActiveShow = false;
    }

    void DescibeInit()
    {
        des_progressBar.Value = 1;
    }

    public void SetSkillName(string _name)
    {
        // Text after '-' becomes the rank label: "A-B" shows A and B, and without '-' the rank is
        // blank.
        string[] Names = _name.Split('-');

        skillName.Text = Names[0];

        if (Names.Length >= 2)
        {
            skillNameRank.Text = Names[1];
        }
        else
        {
            skillNameRank.Text = string.Empty;
        }
    }
    public void SetUnLock()
    {
    }

    public void StartCd(float _cd)
    {
        Bling.GetComponent<Animation>().Stop();

        Bling.SetActive(false);

        StartCoroutine(CdProgress(_cd));
    }

    /// <summary>
    /// Seconds to skip in the running cooldown, used up on its next tick.
    /// </summary>
    float reduceTime = 0;

    IEnumerator CdProgress(float _cd)
    {
        isCd = true;

        isActiveShow = false;

        int i = 0;

        // Ticks every 0.05 s, so a cd of _cd seconds takes _cd*20 ticks. A cd of 10 runs 200
        // ticks, and ReduceCd(2) at tick 50 jumps to tick 90 with the bar at 0.45.
        while(i < _cd * 20)
        {
            if (reduceTime != 0)
            {
                i += (int)(reduceTime * 20);

                reduceTime = 0;
            }

            cd_progressBar.Value = 0.05f * i / _cd;

            yield return new WaitForSeconds(0.05f);

            i++;
        }

        reduceTime = 0;

        isCd = false;

        // Lights the button at once if mana already suffices when the cooldown ends.
        if (fence.m_MP >= mp)
        {
            SetManaEnough();
        }
    }

    /// <summary>
    /// Ignored outside a cooldown, so a reduction never carries into the next one.
    /// </summary>
    public void ReduceCd(float _time)
    {
        if (isCd)
        {
            reduceTime = _time;
        }
    }

    public void CheckSkill(int _type)
    {
        skillType = _type;

        // Type 0 is passive: it shows no cost label and no cooldown bar.
        if (_type == 0)
        {
            costMana.gameObject.SetActive(false);
            ProgressBarBg.SetActive(false);

            skillBtn.SetState(1);
        }
        else
        {
            ProgressBarBg.SetActive(true);

            skillBtn.SetState(0);
        }
    }

    public void SetManaEnough()
    {
        if (!isCd && skillType == 1)
        {
            Bling.SetActive(true);

            Bling.GetComponent<Animation>().Play();

            if (!isActiveShow)
            {
                isActiveShow = true;

                activeAnim.StopAll();

                activeAnim.Play("skillUIAnimation");

                SoundController.m_pIns.PlaySoundByNameSolo("CD");
            }            
        }
    }

    public void SetManaLack()
    {
        isActiveShow = false;

        Bling.SetActive(false);
    }

    public void SetPassvityMask()
    {
        skillBtn.SetState(2);

        SkillNameBg.SetActive(false);

        SkillNameBg2.SetActive(true);

        skillName.SetColor(Color.white);

        skillNameRank.SetColor(Color.white);
    }

    public void RemovePassvityMask()
    {
        skillBtn.SetState(1);

        SkillNameBg.SetActive(true);

        SkillNameBg2.SetActive(false);

        // Restores the yellow name colour (red 1, green 250/255, blue 0) that SetPassvityMask
        // replaced with white.
        skillName.SetColor(new Color(1, 250.0f / 255.0f, 0));

        skillNameRank.SetColor(new Color(1, 250.0f / 255.0f, 0));

    }

    public void SetCostMana(int _cost)
    {
        mp = _cost;

        costMana.Text = string.Empty + _cost;
    }

    public void SetIconState(int _state)
    {
        skillBtn.SetState(_state);
    }

    IEnumerator StartDesContinue(float _time)
    {
        float time = 0;
        
        while (time <= _time)
        {
            des_progressBar.Value = 1 - time / _time;
            
            // Waits about one frame per step while the bar drains from 1 to 0.
            yield return new WaitForSeconds(Time.deltaTime);
            
            time += Time.deltaTime;
        }

        transform.Translate(0, 100, 0);

        SkillDescribe.transform.Translate(0, -250, 0);
    }

    /// <summary>
    /// Moves the button down 100 and the panel up 250; StartDesContinue undoes both once _time has
    /// elapsed.
    /// </summary>
    public void ShowSkillDescribe(float _time,string _text)
    {
        transform.Translate(0, -100, 0);

        SkillDescribe.transform.Translate(0, 250, 0);

        buffEffect.Text = _text;
        
        StartCoroutine(StartDesContinue(_time));
    }
}
