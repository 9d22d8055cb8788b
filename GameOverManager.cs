/*
 * Runs the defeat sequence. GameOver stops the music, spawns five explosions along the fence and
 * marks the game over; one second later AfterFenceBreak ends every live enemy and plays the failed
 * banner, with GameOverCallBack set to run when it ends. A player with tutorialProgress of 0 or
 * more then gets a tap prompt leading to RealEnd; otherwise a revive offer appears. Accepting goes
 * to BillingManager, possibly after a gem check and the shop. Success clears game over and
 * restores time, while failure or refusal opens an end confirmation. RealEnd logs the failure and
 * loads the Menu scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameOverManager : MonoBehaviour
{
    public GameObject Pic_Failed;
    public GameObject mask;
    public GameObject tipsPanel;
    public PackedSprite touchScreen;
    public Animation confirmPanel;
    public SpriteText describe;
    public SpriteText needGemNum;

    /// <summary>
    /// Set when the banner ends for players with tutorialProgress of 0 or more; Update then waits
    /// for a tap.
    /// </summary>
    private bool isGameover = false;

    void Start()
    {
        tipsPanel.SetActive(false);
        touchScreen.gameObject.SetActive(false);
        Pic_Failed.SetActive(false);
        mask.SetActive(false);
    }

    public void GameOver()
    {
        foreach (AudioSource audio in MusicController.m_pIns.audioSource)
        {
            audio.Stop();
        }
        for (int i = 0; i < 5; i++)
        {
            GameObject bomb = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.Effect_Bomb);
            // Five explosions 50 units left of the fence, at y = 240, 160, 80, 0 and -80.
            bomb.transform.position = new Vector3(Common.FENCE_X-50, 240 - 80 * i, 0);
        }
        GameRunningData.m_pIns.isGameOver = true;
        SoundController.m_pIns.PlaySoundByName("GameOver");
        // AfterFenceBreak runs one second later, in scaled time.
        Invoke("AfterFenceBreak", 1);
    }

    public void AfterFenceBreak()
    { 
        foreach (EnemyBase enemy in EnemyManager.m_pInstance.aliveEnemyList)
        {
            enemy.EnemyGameOver();
        }
        if(GameRunningData.m_pIns.userInfo.tutorialProgress >= 0)
        {
            tipsPanel.SetActive(false);
            Pic_Failed.transform.localPosition = new Vector3(0,0,-100);
        }
        Pic_Failed.SetActive(true);
        mask.SetActive(true);
        Pic_Failed.animation.Play();
        // Hands GameOverCallBack to any component on the banner that has SetOnEndCallBack.
        Pic_Failed.SendMessage("SetOnEndCallBack", new OnEndCallBack(GameOverCallBack));
    }

    public void GameOverCallBack()
    {
        if(GameRunningData.m_pIns.userInfo.tutorialProgress >= 0)
        {
            isGameover = true;
            touchScreen.gameObject.SetActive(true);
        }
        else
        {
            describe.Text = GlobalText.ResurgenceWithRMB;
            needGemNum.gameObject.SetActive(false);
            confirmPanel.gameObject.SetActive(true);
            confirmPanel.Play();
        }        
    }

    public void ConfirmCallBack()
    {
        confirmPanel.gameObject.SetActive(false);
        if(GameRunningData.m_pIns.isDebug)
        {
            // Only with isDebug set is the gem balance checked against the doubling cost;
            // otherwise Resurgence goes straight to billing.
            if(GameRunningData.m_pIns.userInfo.gem >= GetResurgenceNeedGem())
            {
                Resurgence();
            }
            else
            {
                DialogManager.instance.Init(string.Empty, GlobalText.Result_LackGem_Content, new DialogConfirmCallback(ShowShopPanel));
            }
        }
        else
        {
            Resurgence();
        }
        
    }

    public void RefuseCallBack()
    {
        confirmPanel.gameObject.SetActive(false);
        // Confirming shows the tips panel; refusing calls GameOverCallBack again, which reopens
        // the revive offer or the tap prompt.
        DialogManager.instance.Init(string.Empty, GlobalText.Result_ConfirmEnd, new DialogConfirmCallback(() => {tipsPanel.SetActive(true);}), new DialogRefuseCallback(GameOverCallBack)); 
    }

    void ShowShopPanel()
    {
        //off to jump to shop
        ShopController.instance.ShowShopPanel(1, new BuySuccessCallBack(Resurgence), new BuyFailedCallBack(GameOverCallBack));
    }

    public void Resurgence()
    {
        BillingManager.instance.Resurgence(new EventResult(ResurgenceSuccess), new EventResult(ResurgenceFailed));
        
    }
	
	public void ResurgenceSuccess(params string[] str)
	{
		Pic_Failed.SetActive(false);
        mask.SetActive(false);
        GameRunningData.m_pIns.isGameOver = false;
        // Resets Time.timeScale to 1 before the enemies are revived.
        Time.timeScale = 1;
        EnemyManager.m_pInstance.Resurgence();
		
        Dictionary<string, string> dicLog = new Dictionary<string, string>();
        dicLog.Add("StageLevel", "" + GameRunningData.m_pIns.currentSubStage);
        dicLog.Add("PlayerRank", "" + GameRunningData.m_pIns.userInfo.level);
        // Logs the stage, the player level, and the damage and id of the weapon at
        // curPriWeaponIndex under LevelReborn through both analytics agents.
        dicLog.Add("PlayerMainATK", "" + GameRunningData.m_pIns.package.weapons[GameRunningData.m_pIns.curPriWeaponIndex].damage);
        dicLog.Add("ItemID", "" + GameRunningData.m_pIns.package.weapons[GameRunningData.m_pIns.curPriWeaponIndex].id);
        FlurryAgent.logEvent("LevelReborn", dicLog);
        MobclickAgent.onEvent("LevelReborn", dicLog);
	}
	
	public void ResurgenceFailed(params string[] str)
	{
		RefuseCallBack();
	}

    public void RealEnd()
    {      
        BattleLogicManager.instance.ShowLoading();
        Dictionary<string, string> dicLog = new Dictionary<string, string>();
        dicLog.Add("StageLevel", "" + GameRunningData.m_pIns.currentSubStage);
        dicLog.Add("PlayerRank", "" + GameRunningData.m_pIns.userInfo.level);
        dicLog.Add("PlayerMainATK", "" + GameRunningData.m_pIns.package.weapons[GameRunningData.m_pIns.curPriWeaponIndex].damage);
        dicLog.Add("ItemID", "" + GameRunningData.m_pIns.package.weapons[GameRunningData.m_pIns.curPriWeaponIndex].id);
        FlurryAgent.logEvent("LevelFailed", dicLog);
        MobclickAgent.onEvent("LevelFailed", dicLog);
        GameRunningData.m_pIns.lastSceen = "battle";
        WeaponSkillManager.instance.EndBattle();

        GameRunningData.m_pIns.lastSceen = "Battle";
        GameRunningData.m_pIns.currentScene = "Menu";
        // Failure is logged and the battle ended before the Menu scene starts loading.
        LoadingTipsManager.singleton.StartLoadingNextScene("Menu");
    }
    
    #region GameOver Select
    //The invoke methods will be called when player has failed  stage and selected 
    
    public void Invoke_Lottry()
    {
        // Records the chosen option in GameOverSelect (1, 2 or 3) before RealEnd loads the menu.
        GameRunningData.m_pIns.GameOverSelect = 1;
        RealEnd();
    }

    public void Invoke_Strength()
    {
        GameRunningData.m_pIns.GameOverSelect = 2;
        RealEnd();
    }

    public void Invoke_Skip()
    {
        GameRunningData.m_pIns.GameOverSelect = 3;
        RealEnd();
    }
    #endregion

    void Update()
    {
        if(isGameover)
        {
            if(Input.GetMouseButtonDown(0))
            {
                RealEnd();
                // Cleared so that a tap ends the battle only once.
                isGameover = false;
            }
            // The alpha follows cos(0.0785 * frameCount), which repeats about every 80 frames.
            touchScreen.SetColor(new Color(1,1,1,Mathf.Cos(0.0785f * Time.frameCount)));
        }
    }

    public int GetResurgenceNeedGem()
    {
        // The cost doubles with each revive: reviveCount 0, 1 and 3 give 1, 2 and 8 gems.
        return (int)Mathf.Pow(2,GameRunningData.m_pIns.reviveCount);
    }
}
