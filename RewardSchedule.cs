/*
 * Plain data holder pairing a reward with current and needed schedule counts, bGetted, and a
 * state.
 */
using UnityEngine;

public class RewardSchedule  {
    public RewardBase reward;
    public int curSchedule;
    public int needSchedule;
    public bool bGetted;
    public REWARD_STATE rewardState;
}
