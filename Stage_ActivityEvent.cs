/*
 * Drives the activity screen of the stage menu. It shows a daily slot tied to chapter 100 and up
 * to three time-limited chapters, taken from the chapterConfig entries whose type is 2.
 * WhetherOpenTHeActivity runs from Start and then every 60 seconds, rebuilding the shared lists of
 * running chapters and the countdown texts in limitTimeDic. DisplayActivityOfCurDay,
 * InitOneActivitySubstage and EventStage_LimitPlayerTime read that state, so they see whatever the
 * last refresh kept. DisplayFirstActivity picks the daily stage set from the weekday, with a
 * random set on Friday saved in PlayerPrefs, and SetStageCounts fills the substage rows of the
 * chapter that is opened.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Stage_ActivityEvent : MonoBehaviour {
    //----Staitc Param ----//
    public static Stage_ActivityEvent singleton;

    #region Script Relate Parameter
    #region GameObject Parameter
    [HideInInspector]
    public GameObject obj_StageParent, obj_EventParent;
    /// <summary>
    /// Slot roots of the activity list: index 0 holds the daily activity and the chapter-100 item,
    /// and indices 1 to 3 hold the running timed chapters; DisplayActivityOfCurDay hides the slots
    /// it cannot fill.
    /// </summary>
    public List<GameObject> obj_EventChapter;
    /// <summary>
    /// Buttons parallel to obj_EventChapter; each one gets a message string naming
    /// Invoke_StageEvent with the chapter id of its slot.
    /// </summary>
    public List<UIButton> Btn_Activity;
    /// <summary>
    /// The name, time and time-label text lists use the same slot numbers as obj_EventChapter.
    /// </summary>
    public List<SpriteText> text_EveryActivityName;
    public List<SpriteText> text_EveryActivityContent;
    public List<SpriteText> text_EveryActivityTime;
    public List<SpriteText> text_TimeBG;

    public GameObject obj_Map;
    /// <summary>
    /// Per-substage rows: obj_ActivitySubstages, Button_Substages, text_APs, text_MonsterLevels,
    /// monsterLevel and text_RemainStageTimes are all indexed by the stage's offset from the
    /// chapter's first stage id.
    /// </summary>
    public List<GameObject> obj_ActivitySubstages;
    public List<UIButton> Button_Substages;
    public List<SpriteText> text_APs;
    public List<SpriteText> text_Head;
    public List<SpriteText> text_MonsterLevels;
    public List<PackedSprite> monsterLevel;
    public List<SpriteText> text_RemainStageTimes;
    public GameObject obj_ActivityParent;
    public SpriteText text_ActivityContent;
    public SpriteText text_RemainTime;
    public GameObject obj_Reward_AP;
    public GameObject obj_Reward_Coin;
    public GameObject obj_Reward_Box;
    public GameObject obj_Reward_FriendPoint;
    /// <summary>
    /// Daily award notices indexed by (int)DayOfWeek, with Sunday at 0 through Saturday at 6, so
    /// each list needs seven entries.
    /// </summary>
    public List<GameObject> obj_DailyAwards;
    public List<GameObject> obj_DailyAwards_1;


    /// <summary>
    /// Instantiated for the chapter-100 item and must carry a UIMenu_ChapterActivity component.
    /// </summary>
    public GameObject smallActivityPrefab;
    #endregion

    #region None GameObject Parameter
    /// <summary>
    /// Ids of the type-2 chapters still running after the last refresh, in chapterConfig
    /// enumeration order; slot k+1 of the list shows entry k.
    /// </summary>
    private List<int> activityChapterID;
    private List<int> activityStageCounts;
    #endregion
    #endregion

    #region Custom Parameter
    /// <summary>
    /// Chapter info for the same running chapters, keyed by chapter id.
    /// </summary>
    private Dictionary<int, ChapterInfo> activityChapterInfo;
    /// <summary>
    /// Countdown text per key: 0 for the daily activity, otherwise a running chapter id. Chapters
    /// whose id starts with "2" get no entry.
    /// </summary>
    private Dictionary<int, string> limitTimeDic;
    /// <summary>
    /// Scratch list of chapters to prune; it is filled during a refresh and cleared at the end of
    /// it.
    /// </summary>
    private List<int> tempChapterNum;
    /// <summary>
    /// First daily stage id chosen by DisplayFirstActivity, for example 1011 on Monday; it stays 0
    /// until that method runs.
    /// </summary>
    private int curFirstStageID;
    /// <summary>
    /// Backgrounds of the chapter-100 items, hidden when the activity list is shown.
    /// </summary>
    private List<GameObject> obj_SmallActivityBG;
    //记录周五的状态
    private DateTime lastLoginTime;
    /// <summary>
    /// Reward text of the chosen daily set, shown by InitOneActivitySubstage for chapter 100.
    /// </summary>
    private string dailyRewardContent = string.Empty;
    private int fridayAward;
    /// <summary>
    /// Weekday whose reward set is in force; on Friday it holds the chosen weekday, not Friday.
    /// </summary>
    private DayOfWeek curAwardDay;
    #endregion

    //----Awake Function----//
    void Awake() {
        // Created in Awake so the collections exist before Start schedules the refresh and adds
        // the chapter-100 item.
        singleton = this;
        activityChapterID = new List<int>();
        activityChapterInfo = new Dictionary<int, ChapterInfo>();
        limitTimeDic = new Dictionary<int, string>();
        tempChapterNum = new List<int>();
        obj_SmallActivityBG = new List<GameObject>();
    }

    void Start() {
        // The refresh is called by name, so renaming the method silently stops it. It first runs
        // after 0.1 seconds and then every 60 seconds, which keeps the minute-level countdowns
        // current.
        InvokeRepeating("WhetherOpenTHeActivity", 0.1f, 60f);
        IsOpenningChapterActivity();
    }

    #region Self Script Function
    /// <summary>
    /// 第一章主活动
    /// </summary>
    private void IsOpenningChapterActivity() {
        // Chapter 100 gets its item only when it is configured and its end time is still ahead.
        if (GameRunningData.m_pIns.chapterConfig.ContainsKey(100)) {
            // Current time is the stored DailyTime moment advanced by the local time elapsed since
            // its local snapshot; if the snapshot was taken 10 minutes ago, 10 minutes are added.
            DateTime startTime = DailyTime.m_pIns.m_currentDateTime + DateTime.Now.Subtract(DailyTime.m_pIns.m_currentLocalDateTime);
            DateTime beginTime = Convert.ToDateTime(GameRunningData.m_pIns.chapterConfig[100].BeginTime);
            DateTime endTime = Convert.ToDateTime(GameRunningData.m_pIns.chapterConfig[100].EndTime);

            if (startTime.CompareTo(endTime) >= 0) {
                return;
            }

            UIMenu_ChapterActivity smallActivity = (Instantiate(smallActivityPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject).GetComponent<UIMenu_ChapterActivity>();

            // The new item is parented under slot 0 at local z -1.
            smallActivity.transform.parent = obj_EventChapter[0].transform;
            smallActivity.transform.localPosition = new Vector3(0f, 0f, -1f);

            smallActivity.Init(100);

            // Kept so DisplayActivityOfCurDay can hide this background later.
            obj_SmallActivityBG.Add(smallActivity.obj_BG);
        }
    }

    /// <summary>
    /// 根据时间判断出当前活动
    /// </summary>
    void WhetherOpenTHeActivity() {
        DateTime curTime = DateTime.Now; //实际时间（正常时间）

        // Both collections and the countdown map are rebuilt from scratch on each call, so a
        // chapter that has ended drops out at the next minute's refresh.
        activityChapterInfo.Clear();
        activityChapterID.Clear();
        limitTimeDic.Clear();

        //活动章节集合
        foreach (var item in GameRunningData.m_pIns.chapterConfig) {
            if (item.Value.type == 2) {
                activityChapterInfo.Add(item.Key, item.Value);
                activityChapterID.Add(item.Key);
            }
        }

        // Slot 0 is the daily activity, so running chapters fill text slots from 1 upward.
        // NumActivity only advances for chapters that are kept, which keeps text slot k aligned
        // with activityChapterID[k-1] after pruning.
        int NumActivity = 1;
        string displayRemainTime = string.Empty;
        foreach (var tempChapter in activityChapterInfo) {
            //章节活动开始时间与结束时间
            DateTime TempBeginTime = Convert.ToDateTime(tempChapter.Value.BeginTime);
            DateTime TempEndTime = Convert.ToDateTime(tempChapter.Value.EndTime);

            //如果章节活动还没开始
            if (TempBeginTime.CompareTo(curTime) > 0) {
                tempChapterNum.Add(tempChapter.Key);
                continue;
            } else if (curTime.CompareTo(TempEndTime) >= 0) {
                tempChapterNum.Add(tempChapter.Key);
                continue;
            }
            //章节活动正在进行中
            //显示剩余时间
            else {
                //章节活动2的剩余时间不需要显示
                if (tempChapter.Key.ToString().StartsWith("2")) {
                    text_EveryActivityTime[NumActivity].gameObject.SetActive(false);
                } else {
                    // Whole minutes left, shown in the largest unit that fits: 3180 minutes gives
                    // 3180 / 1440 = 2 days, 90 minutes gives 1 hour, and 45 minutes gives 45
                    // minutes.
                    int restMinutes = (int)TempEndTime.Subtract(curTime).TotalMinutes;
                    if (restMinutes >= 24 * 60) {
                        displayRemainTime = (restMinutes / (24 * 60)).ToString() + GlobalText.Chapter_Activity_Day;//天
                        text_EveryActivityTime[NumActivity].Text = displayRemainTime.ToString();
                    } else if (restMinutes >= 60) {
                        displayRemainTime = (restMinutes / 60).ToString() + GlobalText.Chapter_Activity_Hour;//小时
                        text_EveryActivityTime[NumActivity].Text = displayRemainTime.ToString();
                    } else {
                        if (restMinutes > 0) {
                            displayRemainTime = restMinutes.ToString() + GlobalText.Chapter_Activity_Min;//分钟
                            text_EveryActivityTime[NumActivity].Text = displayRemainTime.ToString();
                        }
                        else {
                            // Less than one minute left truncates to 0, so the chapter is pruned
                            // like an ended one and its slot is not advanced.
                            tempChapterNum.Add(tempChapter.Key);
                            continue;
                        }
                    }

                    text_TimeBG[NumActivity].Text = GlobalText.Activity_ConstantTime;
                    limitTimeDic.Add(tempChapter.Key, displayRemainTime);
                }

                // Chapter ids 200–299 and 300–399 get fixed names; other ids keep whatever name
                // text the slot already had.
                if (tempChapter.Value.chapterId >= 200 && tempChapter.Value.chapterId < 300) {
                    text_EveryActivityName[NumActivity].Text = GlobalText.Activity_SecondChapter_Name;
                } else if (tempChapter.Value.chapterId >= 300 && tempChapter.Value.chapterId < 400) {
                    text_EveryActivityName[NumActivity].Text = GlobalText.Activity_ThirdChapter_Name;
                }
                NumActivity++;
            }
        }

        //每日活动的剩余倒计时
        if (curTime.Hour < 23) {
            displayRemainTime = (23 - curTime.Hour).ToString() + GlobalText.Chapter_Activity_Hour;
            text_EveryActivityTime[0].Text = displayRemainTime.ToString();
        } else {
            displayRemainTime = (60 - curTime.Minute).ToString() + GlobalText.Chapter_Activity_Min;
            text_EveryActivityTime[0].Text = displayRemainTime.ToString();
        }

        text_TimeBG[0].Text = GlobalText.Activity_ConstantTime;
        // Key 0 is added again on every refresh; the Clear at the top is what prevents a
        // duplicate-key exception.
        limitTimeDic.Add(0, displayRemainTime);

        //去掉已过时章节活动
        foreach (var temp in tempChapterNum) {
            activityChapterInfo.Remove(temp);
            activityChapterID.Remove(temp);
        }
        tempChapterNum.Clear();
    }

    public void DisplayActivityOfCurDay() {
        // Refreshes first so the counts and ids below match the current time.
        WhetherOpenTHeActivity();
        DateTime curTime = DailyTime.m_pIns.m_currentDateTime + DateTime.Now.Subtract(DailyTime.m_pIns.m_currentLocalDateTime);

        // activityChapterID and this count both drop the chapters that are over or not started.
        int NumOfActivity = activityChapterInfo.Count;
        // Slot 0 is titled with the name of today's weekday.
        text_EveryActivityName[0].Text = GetWeekName(curTime.DayOfWeek);

        DisplayFirstActivity();
        // Slot 0 always opens chapter 100, which InitOneActivitySubstage handles as the daily
        // activity.
        Btn_Activity[0].methodWithParam = "Invoke_StageEvent(" + 100 + ")";

        // Slots beyond the number of running chapters are hidden; when more than three are
        // running, only the first three ids get buttons.
        switch (NumOfActivity) {
            case 0:
                obj_EventChapter[1].SetActive(false);
                obj_EventChapter[2].SetActive(false);
                obj_EventChapter[3].SetActive(false);
                break;
            case 1:
                Btn_Activity[1].methodWithParam = "Invoke_StageEvent(" + activityChapterID[0] + ")";
                obj_EventChapter[2].SetActive(false);
                obj_EventChapter[3].SetActive(false);
                break;
            case 2:
                Btn_Activity[1].methodWithParam = "Invoke_StageEvent(" + activityChapterID[0] + ")";
                Btn_Activity[2].methodWithParam = "Invoke_StageEvent(" + activityChapterID[1] + ")";
                obj_EventChapter[3].SetActive(false);
                break;
            default:
                Btn_Activity[1].methodWithParam = "Invoke_StageEvent(" + activityChapterID[0] + ")";
                Btn_Activity[2].methodWithParam = "Invoke_StageEvent(" + activityChapterID[1] + ")";
                Btn_Activity[3].methodWithParam = "Invoke_StageEvent(" + activityChapterID[2] + ")";
                break;
        }

        // Hides the chapter-100 item backgrounds added in IsOpenningChapterActivity.
        for (int i = 0; i < obj_SmallActivityBG.Count; ++i) {
            obj_SmallActivityBG[i].SetActive(false);
        }
    }

    /// <summary>
    /// 进入上级副本
    /// </summary>
    /// <param name="_chapter"></param>
    public void InitOneActivitySubstage(int _chapter) {
        // Chapter 100 is the daily activity: three stages starting at curFirstStageID, with all
        // reward icons cleared and only the weekday bonus icon shown.
        if (_chapter == 100) {
            obj_Reward_AP.SetActive(false);
            obj_Reward_Box.SetActive(false);
            obj_Reward_Coin.SetActive(false);
            obj_Reward_FriendPoint.SetActive(false);
            text_ActivityContent.Text = dailyRewardContent;
            // Needs a refresh to have run, which Start schedules after 0.1 seconds; before that,
            // the lookup of key 0 throws.
            text_RemainTime.Text = limitTimeDic[0];
            SetStageCounts(3, curFirstStageID, _chapter);

            //显示翻倍奖励
            DateTime curTime = DailyTime.m_pIns.m_currentDateTime + DateTime.Now.Subtract(DailyTime.m_pIns.m_currentLocalDateTime);
            // Thursday shows the friend-point icon and Saturday the coin icon; every other day
            // leaves all icons hidden.
            switch (curTime.DayOfWeek) {
                case DayOfWeek.Thursday: {
                        obj_Reward_FriendPoint.SetActive(true);
                        break;
                    }
                case DayOfWeek.Saturday: {
                        obj_Reward_Coin.SetActive(true);
                        break;
                    }
                case DayOfWeek.Sunday: {
                        break;
                    }
                default: {
                        break;
                    }
            }
        } else {
            // Other chapters number their stages from chapter * 10 + 1, so chapter 201 starts at
            // stage 2011.
            SetStageCounts(GameRunningData.m_pIns.stage_LocalInfoDic.Count, _chapter * 10 + 1, _chapter);

            if (_chapter.ToString().StartsWith("2")) {
                obj_ActivityParent.SetActive(false);
            } else {
                // The chapter must have survived the last refresh; otherwise both dictionary
                // lookups throw.
                SetSubActivityContent(activityChapterInfo[_chapter], limitTimeDic[_chapter]);
            }
        }
    }

    /// <summary>
    /// 每日周活动的副本关卡
    /// </summary>
    public void DisplayFirstActivity() {
        // Stage set by weekday: Monday 1011, Tuesday 1021, Wednesday 1031, Thursday 1041, Saturday
        // 1061, Sunday 1071, and on Friday one of the weekday sets.
        DateTime curTime = DateTime.Now;
        string rewardContent = string.Empty;

        curAwardDay = curTime.DayOfWeek;

        // Date of the last Friday pick, stored as text; the default parses to the minimum date.
        lastLoginTime = Convert.ToDateTime(PlayerPrefs.GetString("FridayAward", "01/01/0001"));
        // A pick stored on a day with the same day of month is reused, so reopening the screen on
        // Friday keeps one set; only the day of month is compared.
        if (curTime.DayOfWeek == DayOfWeek.Friday && lastLoginTime.Day == curTime.Day) {
            // Stored as the int of a DayOfWeek, where the default 1 is Monday. Values other than
            // Monday to Thursday leave curFirstStageID unchanged and the reward text empty.
            var useTemp = (DayOfWeek)PlayerPrefs.GetInt("GetAward", 1);
            if (useTemp == DayOfWeek.Monday) {
                curFirstStageID = 1011;
                rewardContent = GlobalText.Activity_Daily_MonDay;
            } else if (useTemp == DayOfWeek.Tuesday) {
                curFirstStageID = 1021;
                rewardContent = GlobalText.Activity_Daily_TueDay;
            } else if (useTemp == DayOfWeek.Wednesday) {
                curFirstStageID = 1031;
                rewardContent = GlobalText.Activity_Daily_WenDay;
            } else if (useTemp == DayOfWeek.Thursday) {
                curFirstStageID = 1041;
                rewardContent = GlobalText.Activity_Daily_ThuDay;
            }
            dailyRewardContent = rewardContent;
            curAwardDay = useTemp;
            return;
        }
        switch (curTime.DayOfWeek) {
            //每日活动掉落
            case DayOfWeek.Monday: {
                    curFirstStageID = 1011;
                    rewardContent = GlobalText.Activity_Daily_MonDay;
                    break;
                }
            case DayOfWeek.Tuesday: {
                    curFirstStageID = 1021;
                    rewardContent = GlobalText.Activity_Daily_TueDay;
                    break;
                }
            case DayOfWeek.Wednesday: {
                    curFirstStageID = 1031;
                    rewardContent = GlobalText.Activity_Daily_WenDay;
                    break;
                }
            case DayOfWeek.Thursday: {
                    curFirstStageID = 1041;
                    rewardContent = GlobalText.Activity_Daily_ThuDay;
                    break;
                }
            case DayOfWeek.Friday: {
                    // Seeded from the hash of a new Guid, so each call gets its own seed.
                    System.Random random = new System.Random(Guid.NewGuid().GetHashCode());
                    // The upper bound of Next is exclusive, so temp runs from 1011 to 1031: 8
                    // values pick Monday, 7 pick Tuesday and 6 pick Wednesday.
                    int temp = random.Next(1011, 1032);

                    if (temp <= 1018) {
                        curFirstStageID = 1011;
                        rewardContent = GlobalText.Activity_Daily_MonDay;
                        curAwardDay = DayOfWeek.Monday;
                    } else if (temp <= 1025) {
                        curFirstStageID = 1021;
                        rewardContent = GlobalText.Activity_Daily_TueDay;
                        curAwardDay = DayOfWeek.Tuesday;
                    } else if (temp <= 1033) {
                        curFirstStageID = 1031;
                        rewardContent = GlobalText.Activity_Daily_WenDay;
                        curAwardDay = DayOfWeek.Wednesday;
                    } else {
                        curFirstStageID = 1041;
                        rewardContent = GlobalText.Activity_Daily_ThuDay;
                        curAwardDay = DayOfWeek.Thursday;
                    }

                    // The date and the chosen weekday are saved so the Friday branch above reuses
                    // them on later calls.
                    PlayerPrefs.SetString("FridayAward", curTime.ToString());
                    PlayerPrefs.SetInt("GetAward", (int)curAwardDay);
                    break;
                }
            case DayOfWeek.Saturday: {
                    curFirstStageID = 1061;
                    rewardContent = GlobalText.Activity_Daily_SatDay;
                    break;
                }
            case DayOfWeek.Sunday: {
                    curFirstStageID = 1071;
                    rewardContent = GlobalText.Activity_Daily_SunDay;
                    break;
                }
        }
        dailyRewardContent = rewardContent;
    }

    //设置每日公告
    public void SetDailyNotice() {
        // Recomputes curAwardDay first; on Friday it becomes the stored or newly chosen weekday.
        DisplayFirstActivity();
        DateTime curTime = DateTime.Now;
        for (int i = 0; i < obj_DailyAwards.Count; i++) {
            obj_DailyAwards[i].SetActive(false);
        }
        // Only the entry for curAwardDay stays active, so on Friday the chosen weekday's notice is
        // shown.
        obj_DailyAwards[(int)curAwardDay].SetActive(true);
        for (int i = 0; i < obj_DailyAwards_1.Count; i++) {
            obj_DailyAwards_1[i].SetActive(false);
        }
        obj_DailyAwards_1[(int)curAwardDay].SetActive(true);
    }

    /// <summary>
    /// 部分活动副本数目不同的关卡排列
    /// </summary>
    /// <param name="_count"></param>
    /// <param name="_firstID"></param>
    /// <param name="_chapter"></param>
    void SetStageCounts(int _count, int _firstID, int _chapter) {
        // Rows from _count upward are hidden so only this chapter's stages show.
        for (int i = _count; i < obj_ActivitySubstages.Count; i++) {
            obj_ActivitySubstages[i].SetActive(false);
        }

        // With three stages the rows move to local y -20; other counts keep their current
        // positions.
        if (_count == 3) {
            for (int i = 0; i < _count; i++) {
                obj_ActivitySubstages[i].transform.localPosition = new Vector3(obj_ActivitySubstages[i].transform.localPosition.x, -20, obj_ActivitySubstages[i].transform.localPosition.z);
            }
        }

        for (int i = 0; i < _count; ++i) {
            // Row i shows stage _firstID + i; that id must exist in stage_LocalInfoDic or the
            // lookup below throws.
            text_APs[i].Text = MenuStageManager.instance.RealGetStageAP(_chapter, _firstID + i) + string.Empty;

            var preLoadconfig = GameRunningData.m_pIns.stage_LocalInfoDic[_firstID + i];
            text_MonsterLevels[i].Text = preLoadconfig.monsterLevel + string.Empty;
            monsterLevel[i].PlayAnim(preLoadconfig.enemyColor);
            Button_Substages[i].methodWithParam = "Invoke_StageSubEvent(" + (_firstID + i) + ")";

            //限时副本
            if (_chapter.ToString().StartsWith("2")
                && _chapter >= 200 && _chapter < 300) {
                int remainTimes;
                try {
                    if (GameRunningData.m_pIns.limitStageInfo.ContainsKey(_firstID + i)) {
                        remainTimes = (int)activityChapterInfo[_chapter].stageLimitTimes - GameRunningData.m_pIns.limitStageInfo[_firstID + i];
                    } else {
                        remainTimes = (int)activityChapterInfo[_chapter].stageLimitTimes;
                    }
                } catch {
                    remainTimes = 0;
                }

                if (remainTimes < 0) {
                    remainTimes = 0;
                }

                text_RemainStageTimes[i].gameObject.SetActive(true);
                text_RemainStageTimes[i].Text = remainTimes.ToString();
            } else {
                text_RemainStageTimes[i].gameObject.SetActive(false);
            }
            //显示副本剩余次数
        }
    }

    /// <summary>
    /// 设置活动内容
    /// </summary>
    void SetSubActivityContent(ChapterInfo _info, string _time) {
        // Clears the text and all reward icons, then the first multiplier that differs from 1
        // decides what is shown, in this order: AP, coin, drop, experience, rare monster, and
        // otherwise chapter 300's own text.
        text_RemainTime.Text = _time;
        text_ActivityContent.Text = string.Empty;
        obj_Reward_AP.SetActive(false);
        obj_Reward_Box.SetActive(false);
        obj_Reward_Coin.SetActive(false);
        obj_Reward_FriendPoint.SetActive(false);

        if (_info.APMultiple != 1f) {
            obj_Reward_AP.SetActive(true);
            text_ActivityContent.Text = GlobalText.Activity_Reward_AP;
        } else if (_info.CoinMultiple != 1f) {
            obj_Reward_Coin.SetActive(true);
            // The coin and experience cases reuse the Sunday and Saturday daily texts.
            text_ActivityContent.Text = GlobalText.Activity_Daily_SunDay;
        } else if (_info.DropMultiple != 1f) {
            obj_Reward_Box.SetActive(true);
            text_ActivityContent.Text = GlobalText.Activity_Reward_Box;
        } else if (_info.ExpMultiple != 1f) {
            text_ActivityContent.Text = GlobalText.Activity_Daily_SatDay;
        } else if (_info.RareShowMultiple != 1f) {
            text_ActivityContent.Text = GlobalText.Activity_Reward_Monster;
        } else if (_info.chapterId == 300) {
            text_ActivityContent.Text = GlobalText.Activity_ThirdChapter_Content;
        }
    }

    /// <summary>
    /// 获取每天的副本名称
    /// </summary>
    /// <param name="_weekDay"></param>
    /// <returns></returns>
    string GetWeekName(DayOfWeek _weekDay) {
        // Returns null only for a value outside the seven DayOfWeek members.
        switch (_weekDay) {
            case DayOfWeek.Sunday: {
                    return GlobalText.Activity_Daily_Sunday;
                }
            case DayOfWeek.Monday: {
                    return GlobalText.Activity_Daily_Monday;
                }
            case DayOfWeek.Tuesday: {
                    return GlobalText.Activity_Daily_Tuesday;
                }
            case DayOfWeek.Wednesday: {
                    return GlobalText.Activity_Daily_Wednesday;
                }
            case DayOfWeek.Thursday: {
                    return GlobalText.Activity_Daily_Thursday;
                }
            case DayOfWeek.Friday: {
                    return GlobalText.Activity_Daily_Friday;
                }
            case DayOfWeek.Saturday: {
                    return GlobalText.Activity_Daily_Saturday;
                }
        }
        return null;
    }

    public void SetEventMap() {
        // SetActiveRecursively also activates every child before the map moves under the stage
        // parent.
        obj_Map.SetActiveRecursively(true);
        obj_Map.transform.parent = obj_StageParent.transform;
    }

    public void HideEventMap() {
        // Only moves the map back under the event parent; it stays active.
        obj_Map.transform.parent = obj_EventParent.transform;
    }

    /// <summary>
    /// 活动副本的次数判断
    /// </summary>
    /// <param name="_chapter"></param>
    /// <param name="_stage"></param>
    /// <returns></returns>
    public bool EventStage_LimitPlayerTime(int _chapter, int _stage) {
        // Returns true and opens a tip dialog only when the stage has a recorded play count, the
        // chapter is running, its id is in 200–299 and no plays remain. For example, a limit of 3
        // with 3 plays gives 0 and blocks.
        try {
            if (GameRunningData.m_pIns.limitStageInfo.ContainsKey(_stage)
                && activityChapterInfo.ContainsKey(_chapter)
                && activityChapterInfo[_chapter].stageLimitTimes - GameRunningData.m_pIns.limitStageInfo[_stage] <= 0
                && _chapter >= 200 && _chapter < 300) {
                DialogManager.instance.Init(GlobalText.Reward_TipHead, GlobalText.Activity_SecondChapter_NotEnough, null);

                return true;
            }
        } catch {
            return false;
        }

        return false;
    }
    #endregion
}
