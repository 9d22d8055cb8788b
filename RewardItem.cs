/*
 * Fills and handles one row of a reward list. RewardController.CreateRewardItems calls InitTheItem
 * once per row, which adds the reward icon, fills the texts and the progress shown for the
 * schedule's state, and sets the button's parameterised method by category. A tap reaches
 * Invoke_GetReward, which forwards only COMPLETE schedules to
 * RewardController.singleton.HandleReceiveReward. The schedule stored by InitTheItem is the one
 * claimed.
 */
using UnityEngine;

public class RewardItem : MonoBehaviour
{
    #region 对象池

    public SpriteText text_Name;
    public SpriteText text_AwardDescript;
    public SpriteText text_TaskDescript;
    public SpriteText text_Progress;
    public PackedSprite progressBG_1;
    public SpriteText progressBG_2;
    public SpriteText completeTextBG;
    public UIButton btn_Item;
    public GameObject awardTypeParent;
    public GameObject pre_Gem;
    public GameObject pre_Coin;
    public GameObject pre_FriendPoint;
    public GameObject pre_EnergyCard;
    public GameObject pre_AP;
    public GameObject pre_Weapon;
    public GameObject obj_Frame;
    /// <summary>
    /// Null until InitTheItem runs; Invoke_GetReward reads it on every tap.
    /// </summary>
    private RewardSchedule rewardSchedule = null;
    #endregion

    #region API

    public void InitTheItem(RewardSchedule _schedule)
    {
        rewardSchedule = _schedule;
        SetItemAwardType(_schedule.reward.rewardType);
        SetItemDetailInfo(_schedule);
        SetTriggerEvent(_schedule.reward.bigAwardType);
    }

    #endregion

    #region Private Method

    /// <summary>
    /// Clones the icon prefab for the REWARD_TYPE under awardTypeParent at z -5 and shows the
    /// frame. _type must be one of the six listed cases, since temp is used right after the switch.
    /// </summary>
    private void SetItemAwardType(REWARD_TYPE _type)
    {
        GameObject temp = null;
        switch (_type)
        {
            case REWARD_TYPE.GEM:
                temp = Instantiate(pre_Gem) as GameObject;
                break;
            case REWARD_TYPE.COIN:
                temp = Instantiate(pre_Coin) as GameObject;
                break;
            case REWARD_TYPE.FRIENDVALUE:
                temp = Instantiate(pre_FriendPoint) as GameObject;
                break;
            case REWARD_TYPE.EnergyCard:
                temp = Instantiate(pre_EnergyCard) as GameObject;
                break;
            case REWARD_TYPE.Weapon:
                temp = Instantiate(pre_Weapon) as GameObject;
                break;
            case REWARD_TYPE.AP:
                temp = Instantiate(pre_AP) as GameObject;
                break;
        }
        temp.transform.parent = awardTypeParent.transform;
        temp.transform.localPosition = new Vector3(0f,0f,-5f);

        obj_Frame.SetActive(true);
    }

    private void SetItemDetailInfo(RewardSchedule _schedule)
    {
        // Version-update system rewards take their name and task text from the message fields; all
        // others use rewardName and taskDescript.
        if (_schedule.reward.getRewardType == GET_DATA_INFO_TYPE.SystemAward_UpdateVersion)
        {
            text_Name.Text = _schedule.reward.msgTitle;
            text_AwardDescript.Text = _schedule.reward.rewardContent;
            text_TaskDescript.Text = _schedule.reward.msgContent;
        }
        else
        {
            text_Name.Text = _schedule.reward.rewardName;
            text_AwardDescript.Text = _schedule.reward.rewardContent;
            text_TaskDescript.Text = _schedule.reward.taskDescript;
        }

        // COMPLETE rows show the button renderer and the claimed label and blank the progress.
        // CONTINUE rows hide the button renderer and show a percentage instead.
        if (_schedule.rewardState == REWARD_STATE.COMPLETE)
        {
            btn_Item.renderer.enabled = true;
            completeTextBG.Text = GlobalText.Award_HadGet;
            text_Progress.Text = string.Empty;
            progressBG_1.renderer.enabled = false;
            progressBG_2.Text = string.Empty;

        }
        else if (_schedule.rewardState == REWARD_STATE.CONTINUE)
        {
            completeTextBG.Text = string.Empty;
            btn_Item.renderer.enabled = false;
            progressBG_1.renderer.enabled = true;
            progressBG_2.Text = GlobalText.Award_Schedule;
            // Progress is a truncated percentage. Chapter achievements use (stageProgress - 1)
            // over GetLastChapterStages(needSchedule + 1), so stageProgress 11 against 20 gives
            // 50%. Others use curSchedule over needSchedule, so 3 of 8 gives 37%. Any exception in
            // the chapter path falls back to the general formula.
            try
            {
                if (_schedule.reward.getRewardType == GET_DATA_INFO_TYPE.AchievementAward_Chapter)
                {
                    text_Progress.Text = (int)(float.Parse((GameRunningData.m_pIns.userInfo.stageProgress-1).ToString()) / (GameConstant.GetLastChapterStages(_schedule.needSchedule + 1))  * 100) + "%";
                }
                else
                {
                    text_Progress.Text = (int)(float.Parse(_schedule.curSchedule.ToString()) / _schedule.needSchedule * 100) + "%";
                }
            }
            catch
            {
                text_Progress.Text = (int)(float.Parse(_schedule.curSchedule.ToString()) / _schedule.needSchedule * 100) + "%";
            }            
            // First-charge rows move the progress text to y -30, keeping its x and z.
            if (_schedule.reward.getRewardType == GET_DATA_INFO_TYPE.SystemAward_FirstCharge)
            {
                (text_Progress as SpriteText).gameObject.transform.localPosition = new Vector3((text_Progress as SpriteText).gameObject.transform.localPosition.x, -30f, (text_Progress as SpriteText).gameObject.transform.localPosition.z);
            }
        }
    }

    /// <summary>
    /// The parameter string names Invoke_GetReward with 1 for daily and 2 for the other three
    /// categories. That number becomes _type in HandleReceiveReward, where 1 selects the daily-task
    /// request.
    /// </summary>
    private void SetTriggerEvent(AwardInfoType _type)
    {
        switch (_type)
        {
            case AwardInfoType.Daily:
                btn_Item.methodWithParam = "Invoke_GetReward(1)";
                break;
            case AwardInfoType.Achievement:
            case AwardInfoType.Activity:
            case AwardInfoType.System:
                btn_Item.methodWithParam = "Invoke_GetReward(2)";
                break;
        }
    }

    #endregion

    #region Event Handler

    /// <summary>
    /// Ignores taps unless the schedule is COMPLETE, so in-progress rows claim nothing. _index must
    /// parse as an int, which the strings set in SetTriggerEvent do.
    /// </summary>
    private void Invoke_GetReward(string _index)
    {
        if (rewardSchedule.rewardState != REWARD_STATE.COMPLETE)
        {
            return;
        }
        SoundController.m_pIns.PlaySoundByName("Select");
        RewardController.singleton.HandleReceiveReward(rewardSchedule, int.Parse(_index));
    }

    #endregion
}
